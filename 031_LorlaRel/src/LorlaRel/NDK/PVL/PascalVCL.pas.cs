/*
 * Wraps a set of form controls whose real work is done by a platform object, plus an icon list and
 * a wizard page built on a panel. Each platform-backed control's doCreate asks the context's
 * oPlatform to CreateObject with a kind name such as "Panel" and keeps the result in oPlatform.
 * Reads and writes then pass from a public property to a protected fget_ or fset_ method and on to
 * that object, cast to the matching IGIS_ interface; explicit interface members route back through
 * the same methods. The panel and group box lazily build a child DRAROVEL_PvlContext for their
 * contents and free it in doDestroy. Each control class has a nested MetaClass singleton that
 * reports its type and can construct an instance from a context.
 */
namespace LorlaRel.NDK.PVL
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using LorlaRel.RTL;
	
	/// <summary>
	/// Keeps an ordered list of prepared symbols reached by index; unlike the other controls here
	/// it creates no platform object, and its doCreate and SetFocus do nothing.
	/// </summary>
	public class DRAROVEL_PvlIconsList :DRAROVEL_PvlControl
	{
		/// <summary>
		/// Produces the entries stored in symbols through Prepare; created in initControl and freed
		/// in doDestroy.
		/// </summary>
		internal DRAROVEL_SymbolList symbolList;
		/// <summary>
		/// Holds what Prepare returned, in Add order, so an entry's position is the index that Add
		/// handed back.
		/// </summary>
		internal LorlaRel.RTL.TObjectList<object>            symbols;
	
		/// <summary>
		/// Backs the Icon indexer: returns null instead of throwing when _index is below zero or at
		/// or past symbols.Count.
		/// </summary>
		internal DRAROVEL_SymbolAbstract getIcon(
			int _index
		) {
			DRAROVEL_SymbolAbstract result = null;
	
			if( _index < 0 ) return result;
			// For example, with three entries an index of 3 returns null here, while 2 goes on to
			// the list.
			if( _index >= this.symbols.Count ) return result;
	
			// The "as" cast also gives null when the stored entry is not a DRAROVEL_SymbolAbstract, so
			// a null result does not always mean the index was out of range.
			result = symbols[ _index ] as DRAROVEL_SymbolAbstract;
			return result ;
		
		}
	
		/// <summary>
		/// Left empty, so this class never asks the context for a platform object and never sets
		/// oPlatform.
		/// </summary>
		protected internal override void doCreate(
			DRAROVEL_PvlContext _context
		) {
		}
		/// <summary>
		/// The base initialisation runs first, then both lists are created; Add and getIcon need
		/// them, so they must not be called before this has run.
		/// </summary>
		protected internal override void initControl() {
			base.initControl();
			this.symbolList = new DRAROVEL_SymbolList();
			this.symbols = new LorlaRel.RTL.TObjectList<object>(false);
		}
		protected internal override void doDestroy() {
			object __disp;
			 // FreeObject takes a ref object, so each field is copied into __disp, freed, and
			 // whatever FreeObject leaves in __disp is cast back into the field.
			 __disp = this.symbolList; LorlaRel.RTL.__Global.FreeObject(ref __disp); this.symbolList = (DRAROVEL_SymbolList)__disp;
			 __disp = this.symbols; LorlaRel.RTL.__Global.FreeObject(ref __disp); this.symbols = (LorlaRel.RTL.TObjectList<object>)__disp;
			// This class's own lists are released before the base class tears itself down.
			base.doDestroy();
		}
		
		/// <summary>
		/// Prepares _path through symbolList and appends the result; the return value is the new
		/// entry's index, so the first call gives 0 and the third gives 2.
		/// </summary>
		public virtual  int Add(
			string _path
		) {
			int Result;

			symbols.Add(symbolList.Prepare( _path ) );
			
			Result = symbols.Count - 1;
			
			return Result;
		}
		
		/// <summary>
		/// Empty override, so asking this control for focus does nothing.
		/// </summary>
		public override void SetFocus() {
		}
		
		/// <summary>
		/// IndexerName sets the name that other .NET languages see for this indexer to Icon instead
		/// of the default Item; lookups go through getIcon and its range checks.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Icon")]
		public DRAROVEL_SymbolAbstract this[int _index] { get {
			return getIcon(  _index ); } }

		public DRAROVEL_PvlIconsList(DRAROVEL_PvlContext _context) : base(_context) { }
		
		/// <summary>
		/// Returns the shared singleton instead of a new object, so every instance of this class
		/// reports the same MetaClass.
		/// </summary>
		public override DRAROVEL_PvlControl.MetaClass GetMetaClass() {
			return DRAROVEL_PvlIconsList.MetaClass.Instance;
		}
		
		public class MetaClass : DRAROVEL_PvlControl.MetaClass
		{
			/// <summary>
			/// Set once by the static constructor before the class is first used, so it is never
			/// null when read.
			/// </summary>
			public static readonly MetaClass Instance;
			
			static MetaClass() {
				Instance = new DRAROVEL_PvlIconsList.MetaClass() ;
				
			}
			protected internal MetaClass() : base() {}
			public override System.Type ActualType() { return typeof(DRAROVEL_PvlIconsList); }
			/// <summary>
			/// The @ prefix lets the C# keyword new serve as the method name; the instance comes
			/// back typed as object and the caller must cast it.
			/// </summary>
			public object @new(  DRAROVEL_PvlContext _context ) {
				return new DRAROVEL_PvlIconsList(
					 _context
				);
			}
		}
	}
}
namespace LorlaRel.NDK.PVL
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	using LorlaRel.RTL;
	
	/// <summary>
	/// Forwards scrolling, border and child management to a platform object created under the kind
	/// name "Panel", and gives the controls placed inside it their own context.
	/// </summary>
	public class DRAROVEL_PvlPanel :DRAROVEL_PvlControl,  IGIS_PvlPanel
	{
	
		/// <summary>
		/// Clears any child context before asking the parent context's oPlatform for the native
		/// counterpart; fget_Context builds the child context later, on demand.
		/// </summary>
		protected internal override void doCreate(
			DRAROVEL_PvlContext  _context
		) {
			this.oChildContext = null ;
			this.oPlatform = _context.oPlatform.CreateObject( this, "Panel" ) ;
		}
		protected internal override void doDestroy() {
			object __disp;
			 // Frees the child context that fget_Context may have created, through a ref object
			 // local, then lets the base class finish.
			 __disp = this.oChildContext; LorlaRel.RTL.__Global.FreeObject(ref __disp); this.oChildContext = (DRAROVEL_PvlContext)__disp;
			base.doDestroy();
		}
		
		/// <summary>
		/// new hides the base member of the same name; the cast throws InvalidCastException if
		/// oPlatform does not implement IGIS_PvlPanel, and yields null while oPlatform is null.
		/// </summary>
		internal new virtual IGIS_PvlPanel okCd(                 ) {
			return (IGIS_PvlPanel)this.oPlatform;
		}
			
		/// <summary>
		/// Every property and child-management call below goes through this cast.
		/// </summary>
		internal new virtual IGIS_PvlPanel PlatformControl { get {
			return this.okCd();
		} }

		/// <summary>
		/// The first call creates a context owned by this panel, with the base class's context as
		/// its parent, and caches it; later calls return that same object until doDestroy frees it.
		/// </summary>
		protected internal override DRAROVEL_PvlContext fget_Context(
			
		) {
			if( this.oChildContext == null ) this.oChildContext = new DRAROVEL_PvlContext( this, base.fget_Context() ) ;
			return this.oChildContext;
		}
		
		protected internal bool fget_Scrollable(                  ) {
			bool result;

			result = this.PlatformControl.fget_Scrollable(                );
			return result;
		}
		/// <summary>
		/// Explicit interface members route back through the protected methods, so a caller holding
		/// IGIS_PvlPanel reaches the same platform calls as one using the Scrollable property.
		/// </summary>
		bool IGIS_PvlPanel.fget_Scrollable() {
			return this.fget_Scrollable();
		}
		protected internal void fset_Scrollable(
			bool _value
		) {
			this.PlatformControl.fset_Scrollable(
				 _value
			);
		}
		void IGIS_PvlPanel.fset_Scrollable(
			bool _value
		) {
			this.fset_Scrollable(
				 _value
			);
		}
		protected internal bool fget_Border(            ) {
			bool result;

			result = this.PlatformControl.fget_Border(  );
			return result;
		}
		bool IGIS_PvlPanel.fget_Border() {
			return this.fget_Border();
		}
		protected internal void fset_Border(
			bool _value
		) {
			this.PlatformControl.fset_Border(
				 _value
			);
		}
		void IGIS_PvlPanel.fset_Border(
			bool _value
		) {
			this.fset_Border(
				 _value
			);
		}
		
		/// <summary>
		/// No id is passed on here; use the two-argument overload when the component must be found
		/// again through GetById.
		/// </summary>
		public void AddComponent(
			DRAROVEL_PvlControl _component
		) {
			this.PlatformControl.AddComponent(
				 _component
			);
		}
		
		/// <summary>
		/// The _id given here is the key that GetById, and the GetComponentById method of
		/// DRAROVEL_PvlPage, use to find the component later.
		/// </summary>
		public void AddComponent(
			DRAROVEL_PvlControl _component,
			string _id
		) {
			this.PlatformControl.AddComponent(
				 _component,
				 _id
			);
		}
		
		/// <summary>
		/// Clearing is done entirely by the platform object; this class keeps no list of children
		/// of its own.
		/// </summary>
		public void RemoveAllComponents(
			
		) {
			this.PlatformControl.RemoveAllComponents(
				
			);
		}
		
		/// <summary>
		/// The lookup happens in the platform object, so what comes back for an unknown id is
		/// decided there.
		/// </summary>
		public DRAROVEL_PvlControl GetById(
			string _id
		) {
			DRAROVEL_PvlControl result;

			result = this.PlatformControl.GetById(
				 _id
			);
			return result;
		}
		
		/// <summary>
		/// Reads and writes go straight to the platform object, so no value is cached in this
		/// class.
		/// </summary>
		public bool Scrollable { get {
			return fget_Scrollable(
				
			);
		    }
		    set {
			fset_Scrollable(
				 value
			);
		    } }
		public bool Border { get {
			return fget_Border(
				
			);
		    }
		    set {
			fset_Border(
				 value
			);
		    } }
		public DRAROVEL_PvlPanel(DRAROVEL_PvlContext _context) : base(_context) { }
		
		public override DRAROVEL_PvlControl.MetaClass GetMetaClass() {
			return DRAROVEL_PvlPanel.MetaClass.Instance;
		}
		
		public class MetaClass : DRAROVEL_PvlControl.MetaClass
		{
			public static readonly MetaClass Instance;
			
			static MetaClass() {
				Instance = new DRAROVEL_PvlPanel.MetaClass() ;
				
			}
			protected internal MetaClass() : base() {}
			public override System.Type ActualType() { return typeof(DRAROVEL_PvlPanel); }
			public object @new(  DRAROVEL_PvlContext _context ) {
				return new DRAROVEL_PvlPanel(
					 _context
				);
			}
		}
	}
}
namespace LorlaRel.NDK.PVL
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	
	using LorlaRel.RTL;
	
	/// <summary>
	/// One page of a wizard-style sequence. Each page owns one DRAROVEL_PvlPanel, and its position and
	/// size read and write that panel directly. The Next and Previous links are set independently
	/// of each other.
	/// </summary>
	public class DRAROVEL_PvlPage
	{
		/// <summary>
		/// Called by Activate after the panel is shown; may be null, in which case nothing is
		/// called.
		/// </summary>
		internal DRAROVEL_PvlEvent         onEnter;
		/// <summary>
		/// Called by Deactivate after the panel is hidden; may be null.
		/// </summary>
		internal DRAROVEL_PvlEvent         onExit;
		/// <summary>
		/// Created in the constructor and replaceable through Page; every position and size
		/// accessor reads whichever panel is stored here at the time.
		/// </summary>
		internal DRAROVEL_PvlPanel         panel;
		/// <summary>
		/// Only stored and returned; nothing in this class derives or checks it.
		/// </summary>
		internal int         pageNumber;
		/// <summary>
		/// The context the panel was built with.
		/// </summary>
		internal DRAROVEL_PvlContext         context;
		/// <summary>
		/// Null until assigned through Next.
		/// </summary>
		internal DRAROVEL_PvlPage         next;
		/// <summary>
		/// Null until assigned through Previous.
		/// </summary>
		internal DRAROVEL_PvlPage         previous;
		
		/// <summary>
		/// The panel is built with the same context passed in, so AddComponent can be used as soon
		/// as the page exists.
		/// </summary>
		public DRAROVEL_PvlPage(           DRAROVEL_PvlContext _context
		) {
			context = _context;
			this.panel = new DRAROVEL_PvlPanel (context) ;
		}
		
		public void AddComponent(
			DRAROVEL_PvlControl _component,
			string _id
		) {
			panel.AddComponent(
				 _component,
				 _id
			);
		}
		
		public DRAROVEL_PvlControl GetComponentById(
			string _id
		) {
			DRAROVEL_PvlControl result;

			result = panel.GetById(
				 _id
			);
			return result;
		}
		
		/// <summary>
		/// Shows the panel first and only then calls onEnter, so a handler sees the page already
		/// visible; with no handler set, the page is simply shown.
		/// </summary>
		public void Activate(
			object _sender
		) {
			panel.Visible = true;

			if( this.onEnter != null )
				 this.onEnter( _sender );
		}
		
		/// <summary>
		/// Hides the panel before calling onExit, and passes _sender to the handler unchanged.
		/// </summary>
		public void Deactivate(
			object _sender
		) {
			panel.Visible = false;

			if( this.onExit != null )
				 this.onExit( _sender );
		}
		
		/// <summary>
		/// These accessors store nothing themselves; each one reads or writes the same member on
		/// the current panel.
		/// </summary>
		internal int getWidth(                  ) {
			int result;

			result = this.panel.Width;
			return result;
		}
		internal void setWidth(
			int _value
		) {
			this.panel.Width = _value;
		}
		
		internal int getHeight(                  ) {
			int result;

			result = this.panel.Height;
			return result;
		}
		internal void setHeight(
			int _value
		) {
			this.panel.Height = _value;
		}
		
		internal int getLeft(                  ) {
			int result;

			result = this.panel.Left;
			return result;
		}
		internal void setLeft(
			int _value
		) {
			this.panel.Left = _value;
		}
		
		internal int getTop(                  ) {
			int result;

			result = this.panel.Top;
			return result;
		}
		internal void setTop(
			int _value
		) {
			this.panel.Top = _value;
		}
		
		/// <summary>
		/// A null _value clears the link.
		/// </summary>
		internal void setNext(
			DRAROVEL_PvlPage _value
		) {
			this.next = _value;

		}
		internal void setPrevious(
			DRAROVEL_PvlPage _value
		) {
			this.previous = _value;

		}
		
		public int PageNumber { get {
			return this.pageNumber;
		    }
		    set {
			this.pageNumber = value;

		    } }
		/// <summary>
		/// Replacing the panel moves neither its components nor its position; later reads of Width,
		/// Top and the rest come from the new panel.
		/// </summary>
		public DRAROVEL_PvlPanel Page { get {
			return this.panel;
		    }
		    set {
			this.panel = value;

		    } }
		public int Height { get {
			return this.getHeight();
		    }
		    set {
			this.setHeight( value );
		    } }
		public int Width { get {
			return this.getWidth();
		    }
		    set {
			this.setWidth( value );
		    } }
		public int Top { get {
			return this.getTop();
		    }
		    set {
			this.setTop( value );
		    } }
		public int Left { get {
			return this.getLeft();
		    }
		    set {
			this.setLeft( value );
		    } }
		public DRAROVEL_PvlPage Next { get {
			return this.next;
		    }
		    set {
			this.setNext( value );
		    } }
		public DRAROVEL_PvlPage Previous { get {
			return this.previous;
		    }
		    set {
			this.setPrevious( value );
		    } }
		/// <summary>
		/// Assigning replaces any handler set before, so one handler is kept at a time.
		/// </summary>
		public DRAROVEL_PvlEvent OnEnter { get {
			return this.onEnter;
		    }
		    set {
			this.onEnter= value;

		    } }
		public DRAROVEL_PvlEvent OnExit { get {
			return this.onExit;
		    }
		    set {
			this.onExit= value;

		    } }
		

	}
}
namespace LorlaRel.NDK.PVL
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Imaging;
	using LorlaRel.RTL;
	
	/// <summary>
	/// Shows a caption, bitmap and colours through a platform object created under the kind name
	/// "PreviewPanel"; font, border and colour settings are read from and written to that object,
	/// not stored here.
	/// </summary>
	public class DRAROVEL_PvlPreviewPanel :DRAROVEL_PvlControl,  IGIS_PvlPreviewPanel
	{
	
		protected internal override void doCreate(
			DRAROVEL_PvlContext  _context
		) {
			// Unlike the panel and group box, this control keeps no child context.
			this.oPlatform = _context.oPlatform.CreateObject( this, "PreviewPanel" );
		}
		
		internal new virtual IGIS_PvlPreviewPanel okCd(                 ) {
			return (IGIS_PvlPreviewPanel)this.oPlatform;
		}
			
		internal new virtual IGIS_PvlPreviewPanel PlatformControl { get {
			return this.okCd();
		} }
		/// <summary>
		/// Base initialisation runs first; setting Caption then goes through PlatformControl, so
		/// the platform object from doCreate must already exist or the call fails on a null
		/// reference.
		/// </summary>
		protected internal override void initControl() {
			base.initControl();
			this.Caption = "DRAROVEL_PvlPreviewPanel" ;
		}
		
		/// <summary>
		/// Overrides the base IsStyled by asking the platform object.
		/// </summary>
		protected internal override bool fget_IsStyled(                ) {
			bool result;

			result = this.PlatformControl.fget_IsStyled(              );
			return result;
		}
		protected internal string fget_Caption(            ) {
			string result;

			result = this.PlatformControl.fget_Caption(  );
			return result;
		}
		string IGIS_PvlPreviewPanel.fget_Caption() {
			return this.fget_Caption();
		}
		protected internal void fset_Caption(
			string _value
		) {
			this.PlatformControl.fset_Caption(
				 _value
			);
		}
		void IGIS_PvlPreviewPanel.fset_Caption(
			string _value
		) {
			this.fset_Caption(
				 _value
			);
		}
		protected internal int fget_FontSize(            ) {
			int result;

			result = this.PlatformControl.fget_FontSize(  );
			return result;
		}
		int IGIS_PvlPreviewPanel.fget_FontSize() {
			return this.fget_FontSize();
		}
		protected internal void fset_FontSize(
			int _value
		) {
			this.PlatformControl.fset_FontSize(
				 _value
			);
		}
		void IGIS_PvlPreviewPanel.fset_FontSize(
			int _value
		) {
			this.fset_FontSize(
				 _value
			);
		}
		protected internal DRAROVEL_FontStyle fget_FontStyle(            ) {
			DRAROVEL_FontStyle result;

			result = this.PlatformControl.fget_FontStyle(  );
			return result;
		}
		DRAROVEL_FontStyle IGIS_PvlPreviewPanel.fget_FontStyle() {
			return this.fget_FontStyle();
		}
		protected internal void fset_FontStyle(
			DRAROVEL_FontStyle _value
		) {
			this.PlatformControl.fset_FontStyle(
				 _value
			);
		}
		void IGIS_PvlPreviewPanel.fset_FontStyle(
			DRAROVEL_FontStyle _value
		) {
			this.fset_FontStyle(
				 _value
			);
		}
		protected internal string fget_FontFamily(            ) {
			string result;

			result = this.PlatformControl.fget_FontFamily(  );
			return result;
		}
		string IGIS_PvlPreviewPanel.fget_FontFamily() {
			return this.fget_FontFamily();
		}
		protected internal void fset_FontFamily(
			string _value
		) {
			this.PlatformControl.fset_FontFamily(
				 _value
			);
		}
		void IGIS_PvlPreviewPanel.fset_FontFamily(
			string _value
		) {
			this.fset_FontFamily(
				 _value
			);
		}
		protected internal bool fget_Border(            ) {
			bool result;

			result = this.PlatformControl.fget_Border(  );
			return result;
		}
		bool IGIS_PvlPreviewPanel.fget_Border() {
			return this.fget_Border();
		}
		protected internal void fset_Border(
			bool _value
		) {
			this.PlatformControl.fset_Border(
				 _value
			);
		}
		void IGIS_PvlPreviewPanel.fset_Border(
			bool _value
		) {
			this.fset_Border(
				 _value
			);
		}
		/// <summary>
		/// The bitmap object is handed to and from the platform object as is; this class does not
		/// keep one.
		/// </summary>
		protected internal DRAROVEL_Bitmap fget_Bitmap(            ) {
			DRAROVEL_Bitmap result;

			result = this.PlatformControl.fget_Bitmap(  );
			return result;
		}
		DRAROVEL_Bitmap IGIS_PvlPreviewPanel.fget_Bitmap() {
			return this.fget_Bitmap();
		}
		protected internal void fset_Bitmap(
			DRAROVEL_Bitmap _value
		) {
			this.PlatformControl.fset_Bitmap(
				 _value
			);
		}
		void IGIS_PvlPreviewPanel.fset_Bitmap(
			DRAROVEL_Bitmap _value
		) {
			this.fset_Bitmap(
				 _value
			);
		}
		protected internal DRAROVEL_Color fget_Color(            ) {
			DRAROVEL_Color result;

			result = this.PlatformControl.fget_Color(  );
			return result;
		}
		DRAROVEL_Color IGIS_PvlPreviewPanel.fget_Color() {
			return this.fget_Color();
		}
		protected internal void fset_Color(
			DRAROVEL_Color _value
		) {
			this.PlatformControl.fset_Color(
				 _value
			);
		}
		void IGIS_PvlPreviewPanel.fset_Color(
			DRAROVEL_Color _value
		) {
			this.fset_Color(
				 _value
			);
		}
		/// <summary>
		/// Read-only: only a getter exists, here and on the public StyledAreaColor property.
		/// </summary>
		protected internal DRAROVEL_Color fget_StyledAreaColor(            ) {
			DRAROVEL_Color result;

			result = this.PlatformControl.fget_StyledAreaColor(  );
			return result;
		}
		DRAROVEL_Color IGIS_PvlPreviewPanel.fget_StyledAreaColor() {
			return this.fget_StyledAreaColor();
		}
		
		/// <summary>
		/// Asks the platform object to redraw; no state in this class changes.
		/// </summary>
		public void Invalidate(
			
		) {
			this.PlatformControl.Invalidate(
				
			);
		}
		
		public bool Border { get {
			return fget_Border(
				
			);
		    }
		    set {
			fset_Border(
				 value
			);
		    } }
		public string Caption { get {
			return fget_Caption(
				
			);
		    }
		    set {
			fset_Caption(
				 value
			);
		    } }
		public DRAROVEL_FontStyle FontStyle { get {
			return fget_FontStyle(
				
			);
		    }
		    set {
			fset_FontStyle(
				 value
			);
		    } }
		public int FontSize { get {
			return fget_FontSize(
				
			);
		    }
		    set {
			fset_FontSize(
				 value
			);
		    } }
		public string FontFamily { get {
			return fget_FontFamily(
				
			);
		    }
		    set {
			fset_FontFamily(
				 value
			);
		    } }
		public DRAROVEL_Bitmap Bitmap { get {
			return fget_Bitmap(
				
			);
		    }
		    set {
			fset_Bitmap(
				 value
			);
		    } }
		public DRAROVEL_Color Color { get {
			return fget_Color(
				
			);
		    }
		    set {
			fset_Color(
				 value
			);
		    } }
		public DRAROVEL_Color StyledAreaColor { get {
			return fget_StyledAreaColor(
				
			);
		    } }
		public DRAROVEL_PvlPreviewPanel(DRAROVEL_PvlContext _context) : base(_context) { }
		
		public override DRAROVEL_PvlControl.MetaClass GetMetaClass() {
			return DRAROVEL_PvlPreviewPanel.MetaClass.Instance;
		}
		
		public class MetaClass : DRAROVEL_PvlControl.MetaClass
		{
			public static readonly MetaClass Instance;
			
			static MetaClass() {
				Instance = new DRAROVEL_PvlPreviewPanel.MetaClass() ;
				
			}
			protected internal MetaClass() : base() {}
			public override System.Type ActualType() { return typeof(DRAROVEL_PvlPreviewPanel); }
			public object @new(  DRAROVEL_PvlContext _context ) {
				return new DRAROVEL_PvlPreviewPanel(
					 _context
				);
			}
		}
	}
}
namespace LorlaRel.NDK.PVL
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	
	using LorlaRel.RTL;
	
	/// <summary>
	/// Captioned container backed by a platform object made under the kind name "GroupBox"; like
	/// the panel it builds a context for its contents, but with larger vertical spacing.
	/// </summary>
	public class DRAROVEL_PvlGroupBox :DRAROVEL_PvlControl,  IGIS_PvlGroupBox
	{
	
		protected internal override void doCreate(
			DRAROVEL_PvlContext  _context
		) {
			this.oChildContext = null ;
			this.oPlatform = _context.oPlatform.CreateObject( this, "GroupBox" ) ;
		}
		protected internal override void doDestroy() {
			object __disp;
			 // Frees the child context that fget_Context may have created.
			 __disp = this.oChildContext; LorlaRel.RTL.__Global.FreeObject(ref __disp); this.oChildContext = (DRAROVEL_PvlContext)__disp;
			base.doDestroy();
		}
		
		internal new virtual IGIS_PvlGroupBox okCd(                 ) {
			return (IGIS_PvlGroupBox)this.oPlatform;
		}
			
		internal new virtual IGIS_PvlGroupBox PlatformControl { get {
			return this.okCd();
		} }

		/// <summary>
		/// Built once, on first use: the parent comes from the base fget_Context, VMargin is twice
		/// this control's own context VMargin passed through RoundS and cast to int, and HMargin is
		/// copied, so a VMargin of 5 becomes 10 inside the box.
		/// </summary>
		protected internal override DRAROVEL_PvlContext fget_Context(
			
		) {
			if( this.oChildContext == null ) {
				this.oChildContext = new DRAROVEL_PvlContext( this, base.fget_Context()  ) ;
				this.oChildContext.VMargin = (int)(LorlaRel.RTL.__Global.RoundS( 2 * this.oContext.VMargin ));
				// Margins are copied only when the child context is first built; later changes to
				// oContext margins do not reach it.
				this.oChildContext.HMargin = this.oContext.HMargin;
			}
			return this.oChildContext;
		}
		
		protected internal string fget_Caption(            ) {
			string result;

			result = this.PlatformControl.fget_Caption(  );
			return result;
		}
		string IGIS_PvlGroupBox.fget_Caption() {
			return this.fget_Caption();
		}
		protected internal void fset_Caption(
			string _value
		) {
			this.PlatformControl.fset_Caption(
				 _value
			);
		}
		void IGIS_PvlGroupBox.fset_Caption(
			string _value
		) {
			this.fset_Caption(
				 _value
			);
		}
		public string Caption { get {
			return fget_Caption(
				
			);
		    }
		    set {
			fset_Caption(
				 value
			);
		    } }
		public DRAROVEL_PvlGroupBox(DRAROVEL_PvlContext _context) : base(_context) { }
		
		public override DRAROVEL_PvlControl.MetaClass GetMetaClass() {
			return DRAROVEL_PvlGroupBox.MetaClass.Instance;
		}
		
		public class MetaClass : DRAROVEL_PvlControl.MetaClass
		{
			public static readonly MetaClass Instance;
			
			static MetaClass() {
				Instance = new DRAROVEL_PvlGroupBox.MetaClass() ;
				
			}
			protected internal MetaClass() : base() {}
			public override System.Type ActualType() { return typeof(DRAROVEL_PvlGroupBox); }
			public object @new(  DRAROVEL_PvlContext _context ) {
				return new DRAROVEL_PvlGroupBox(
					 _context
				);
			}
		}
	}
}
namespace LorlaRel.NDK.PVL
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	
	using LorlaRel.RTL;
	
	/// <summary>
	/// String list control backed by a platform object made under the kind name "ListBox"; items,
	/// current index, multi-selection and click handler all live on that object.
	/// </summary>
	public class DRAROVEL_PvlListBox :DRAROVEL_PvlControl,  IGIS_PvlListBox
	{
	
		protected internal override void doCreate(
			DRAROVEL_PvlContext  _context
		) {
			this.oPlatform = _context.oPlatform.CreateObject( this, "ListBox" );
		}
		
		internal new virtual IGIS_PvlListBox okCd(                 ) {
			return (IGIS_PvlListBox)this.oPlatform;
		}
			
		internal new virtual IGIS_PvlListBox PlatformControl { get {
			return this.okCd();
		} }
		
		protected internal TList<string>            fget_ItemList(                  ) {
			TList<string>            result;

			result = this.PlatformControl.fget_ItemList(                );
			return result;
		}
		TList<string>            IGIS_PvlListBox.fget_ItemList() {
			return this.fget_ItemList();
		}
		protected internal int fget_ItemsCount(                 ) {
			int result;

			result = this.PlatformControl.fget_ItemsCount(               );
			return result;
		}
		int IGIS_PvlListBox.fget_ItemsCount() {
			return this.fget_ItemsCount();
		}
		/// <summary>
		/// Any range rules for _idx belong to the platform object; nothing is checked here.
		/// </summary>
		protected internal string fget_Item(
			int _idx
		) {
			string result;

			result = this.PlatformControl.fget_Item(
				 _idx
			);
			return result;
		}
		string IGIS_PvlListBox.fget_Item(
			int _idx
		) {
			return this.fget_Item(
				 _idx
			);
		}
		protected internal int fget_ItemIndex(                  ) {
			int result;

			result = this.PlatformControl.fget_ItemIndex(                );
			return result;
		}
		int IGIS_PvlListBox.fget_ItemIndex() {
			return this.fget_ItemIndex();
		}
		protected internal void fset_ItemIndex(
			int _value
		) {
			this.PlatformControl.fset_ItemIndex(
				 _value
			);
		}
		void IGIS_PvlListBox.fset_ItemIndex(
			int _value
		) {
			this.fset_ItemIndex(
				 _value
			);
		}
		protected internal TList<string>            fget_SelectedItems(                  ) {
			TList<string>            result;

			result = this.PlatformControl.fget_SelectedItems(                );
			return result;
		}
		TList<string>            IGIS_PvlListBox.fget_SelectedItems() {
			return this.fget_SelectedItems();
		}
		/// <summary>
		/// Per-row selection flag; index checking is left to the platform object.
		/// </summary>
		protected internal bool fget_Selected(
			int _index
		) {
			bool result;

			result = this.PlatformControl.fget_Selected(
				 _index
			);
			return result;
		}
		bool IGIS_PvlListBox.fget_Selected(
			int _index
		) {
			return this.fget_Selected(
				 _index
			);
		}
		protected internal void fset_Selected(
			int _index,
			bool _value
		) {
			this.PlatformControl.fset_Selected(
				 _index,
				 _value
			);
		}
		void IGIS_PvlListBox.fset_Selected(
			int _index,
			bool _value
		) {
			this.fset_Selected(
				 _index,
				 _value
			);
		}
		protected internal bool fget_Multiselect(                  ) {
			bool result;

			result = this.PlatformControl.fget_Multiselect(                );
			return result;
		}
		bool IGIS_PvlListBox.fget_Multiselect() {
			return this.fget_Multiselect();
		}
		protected internal void fset_Multiselect(
			bool _value
		) {
			this.PlatformControl.fset_Multiselect(
				 _value
			);
		}
		void IGIS_PvlListBox.fset_Multiselect(
			bool _value
		) {
			this.fset_Multiselect(
				 _value
			);
		}
		/// <summary>
		/// The handler is kept on the platform object, so reading OnClick returns whatever that
		/// object holds.
		/// </summary>
		protected internal DRAROVEL_PvlEvent            fget_OnClick(                  ) {
			DRAROVEL_PvlEvent            result;

			result = this.PlatformControl.fget_OnClick(                );
			return result;
		}
		DRAROVEL_PvlEvent            IGIS_PvlListBox.fget_OnClick() {
			return this.fget_OnClick();
		}
		protected internal void fset_OnClick(
			DRAROVEL_PvlEvent            _value
		) {
			this.PlatformControl.fset_OnClick(
				 _value
			);
		}
		void IGIS_PvlListBox.fset_OnClick(
			DRAROVEL_PvlEvent            _value
		) {
			this.fset_OnClick(
				 _value
			);
		}
		
		/// <summary>
		/// BeginUpdate and EndUpdate go straight to the platform object; this class does no
		/// counting of its own, so pairing them is left to the caller and the platform object.
		/// </summary>
		public void BeginUpdate(
			
		) {
			this.PlatformControl.BeginUpdate(
				
			);
		}
		
		public void EndUpdate(
			
		) {
			this.PlatformControl.EndUpdate(
				
			);
		}
		
		public void ItemsClear(
			
		) {
			this.PlatformControl.ItemsClear(
				
			);
		}
		
		/// <summary>
		/// Appends through the platform object; ItemsCount and ItemList read the result back from
		/// there.
		/// </summary>
		public void ItemsAdd(
			string _item
		) {
			this.PlatformControl.ItemsAdd(
				 _item
			);
		}
		
		/// <summary>
		/// Read-only property; items change only through ItemsAdd and ItemsClear.
		/// </summary>
		public TList<string>            ItemList { get {
			return fget_ItemList(
				
			);
		    }
		    }
		public int ItemsCount { get {
			return fget_ItemsCount(
				
			);
		    }
		    }
		public bool Multiselect { get {
			return fget_Multiselect(
				
			);
		    }
		    set {
			fset_Multiselect(
				 value
			);
		    } }
		/// <summary>
		/// Named Selected for other .NET languages, this indexer gets or sets a row's selection
		/// flag, not its text; text is read with get_Item.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Selected")]
		public bool this[int _index] {
			get {
				return fget_Selected(
				      _index
				);
			}
			set {
				fset_Selected(
				      _index,
				      value
				);
			}
		}
		
		public TList<string>            SelectedItems { get {
			return fget_SelectedItems(
				
			);
		    }
		    }
		/// <summary>
		/// A plain method for item text, since the indexer is taken by the selection flag.
		/// </summary>
		public string get_Item(
			int _idx
		) {
			return fget_Item(
				 _idx
			);
		}
		public int ItemIndex { get {
			return fget_ItemIndex(
				
			);
		    }
		    set {
			fset_ItemIndex(
				 value
			);
		    } }
		public DRAROVEL_PvlEvent OnClick { get {
			return fget_OnClick(
				
			);
		    }
		    set {
			fset_OnClick(
				 value
			);
		    } }
		public DRAROVEL_PvlListBox(DRAROVEL_PvlContext _context) : base(_context) { }
		
		public override DRAROVEL_PvlControl.MetaClass GetMetaClass() {
			return DRAROVEL_PvlListBox.MetaClass.Instance;
		}
		
		public class MetaClass : DRAROVEL_PvlControl.MetaClass
		{
			public static readonly MetaClass Instance;
			
			static MetaClass() {
				Instance = new DRAROVEL_PvlListBox.MetaClass() ;
				
			}
			protected internal MetaClass() : base() {}
			public override System.Type ActualType() { return typeof(DRAROVEL_PvlListBox); }
			public object @new(  DRAROVEL_PvlContext _context ) {
				return new DRAROVEL_PvlListBox(
					 _context
				);
			}
		}
	}
}
namespace LorlaRel.NDK.PVL
{
	using System;
	using System.Windows.Forms;
	using LorlaRel.RTL;
	
	/// <summary>
	/// Same item-list surface as the list box, but created under the kind name "SVGList"; its
	/// explicit members are written against IGIS_PvlListBox, which this class must therefore
	/// implement, through IGIS_PvlSVGList or its base.
	/// </summary>
	public class DRAROVEL_PvlSVGList :DRAROVEL_PvlControl,  IGIS_PvlSVGList
	{
	
		protected internal override void doCreate(
			DRAROVEL_PvlContext  _context
		) {
			this.oPlatform = _context.oPlatform.CreateObject( this, "SVGList" );
		}
		
		internal new virtual IGIS_PvlSVGList okCd(                 ) {
			return (IGIS_PvlSVGList)this.oPlatform;
		}
			
		internal new virtual IGIS_PvlSVGList PlatformControl { get {
			return this.okCd();
		} }
		
		protected internal TList<string>            fget_ItemList(                  ) {
			TList<string>            result;

			result = this.PlatformControl.fget_ItemList(                );
			return result;
		}
		/// <summary>
		/// Explicit IGIS_PvlListBox members route back through the protected methods, so interface
		/// and public callers reach the same platform calls.
		/// </summary>
		TList<string>            IGIS_PvlListBox.fget_ItemList() {
			return this.fget_ItemList();
		}
		protected internal int fget_ItemsCount(                 ) {
			int result;

			result = this.PlatformControl.fget_ItemsCount(               );
			return result;
		}
		int IGIS_PvlListBox.fget_ItemsCount() {
			return this.fget_ItemsCount();
		}
		protected internal string fget_Item(
			int _idx
		) {
			string result;

			result = this.PlatformControl.fget_Item(
				 _idx
			);
			return result;
		}
		string IGIS_PvlListBox.fget_Item(
			int _idx
		) {
			return this.fget_Item(
				 _idx
			);
		}
		protected internal TList<string>            fget_SelectedItems(                  ) {
			TList<string>            result;

			result = this.PlatformControl.fget_SelectedItems(                );
			return result;
		}
		TList<string>            IGIS_PvlListBox.fget_SelectedItems() {
			return this.fget_SelectedItems();
		}
		protected internal bool fget_Selected(
			int _index
		) {
			bool result;

			result = this.PlatformControl.fget_Selected(
				 _index
			);
			return result;
		}
		bool IGIS_PvlListBox.fget_Selected(
			int _index
		) {
			return this.fget_Selected(
				 _index
			);
		}
		protected internal void fset_Selected(
			int _index,
			bool _value
		) {
			this.PlatformControl.fset_Selected(
				 _index,
				 _value
			);
		}
		void IGIS_PvlListBox.fset_Selected(
			int _index,
			bool _value
		) {
			this.fset_Selected(
				 _index,
				 _value
			);
		}
		protected internal bool fget_Multiselect(                  ) {
			bool result;

			result = this.PlatformControl.fget_Multiselect(                );
			return result;
		}
		bool IGIS_PvlListBox.fget_Multiselect() {
			return this.fget_Multiselect();
		}
		protected internal void fset_Multiselect(
			bool _value
		) {
			this.PlatformControl.fset_Multiselect(
				 _value
			);
		}
		void IGIS_PvlListBox.fset_Multiselect(
			bool _value
		) {
			this.fset_Multiselect(
				 _value
			);
		}
		protected internal int fget_ItemIndex(                  ) {
			int result;

			result = this.PlatformControl.fget_ItemIndex(                );
			return result;
		}
		int IGIS_PvlListBox.fget_ItemIndex() {
			return this.fget_ItemIndex();
		}
		protected internal void fset_ItemIndex(
			int _value
		) {
			this.PlatformControl.fset_ItemIndex(
				 _value
			);
		}
		void IGIS_PvlListBox.fset_ItemIndex(
			int _value
		) {
			this.fset_ItemIndex(
				 _value
			);
		}
		protected internal DRAROVEL_PvlEvent            fget_OnClick(                  ) {
			DRAROVEL_PvlEvent            result;

			result = this.PlatformControl.fget_OnClick(                );
			return result;
		}
		DRAROVEL_PvlEvent            IGIS_PvlListBox.fget_OnClick() {
			return this.fget_OnClick();
		}
		protected internal void fset_OnClick(
			DRAROVEL_PvlEvent            _value
		) {
			this.PlatformControl.fset_OnClick(
				 _value
			);
		}
		void IGIS_PvlListBox.fset_OnClick(
			DRAROVEL_PvlEvent            _value
		) {
			this.fset_OnClick(
				 _value
			);
		}
		
		/// <summary>
		/// No public Multiselect or SelectedItems property exists here; those values are reached
		/// through the protected methods or the interface.
		/// </summary>
		public TList<string>            ItemList { get {
			return fget_ItemList(
				
			);
		    }
		    }
		public int ItemsCount { get {
			return fget_ItemsCount(
				
			);
		    }
		    }
		/// <summary>
		/// Unlike in DRAROVEL_PvlListBox, this indexer returns the item text and is read-only. The
		/// selected flag is reached only through the fget_Selected and fset_Selected methods.
		/// </summary>
		public string this[int _idx] {
			get {
				return fget_Item(
				      _idx
				);
			}
		}
		
		public int ItemIndex { get {
			return fget_ItemIndex(
				
			);
		    }
		    set {
			fset_ItemIndex(
				 value
			);
		    } }
		public DRAROVEL_PvlEvent OnClick { get {
			return fget_OnClick(
				
			);
		    }
		    set {
			fset_OnClick(
				 value
			);
		    } }
		
		/// <summary>
		/// Update bracketing, clearing and adding behave as on the list box, all carried out by the
		/// platform object.
		/// </summary>
		public void BeginUpdate(
			
		) {
			this.PlatformControl.BeginUpdate(
				
			);
		}
		
		public void EndUpdate(
			
		) {
			this.PlatformControl.EndUpdate(
				
			);
		}
		
		public void ItemsClear(
			
		) {
			this.PlatformControl.ItemsClear(
				
			);
		}
		
		public void ItemsAdd(
			string _item
		) {
			this.PlatformControl.ItemsAdd(
				 _item
			);
		}
		public DRAROVEL_PvlSVGList(DRAROVEL_PvlContext _context) : base(_context) { }
		
		public override DRAROVEL_PvlControl.MetaClass GetMetaClass() {
			return DRAROVEL_PvlSVGList.MetaClass.Instance;
		}
		
		public class MetaClass : DRAROVEL_PvlControl.MetaClass
		{
			public static readonly MetaClass Instance;
			
			static MetaClass() {
				Instance = new DRAROVEL_PvlSVGList.MetaClass() ;
				
			}
			protected internal MetaClass() : base() {}
			public override System.Type ActualType() { return typeof(DRAROVEL_PvlSVGList); }
			public object @new(  DRAROVEL_PvlContext _context ) {
				return new DRAROVEL_PvlSVGList(
					 _context
				);
			}
		}
	}
}
