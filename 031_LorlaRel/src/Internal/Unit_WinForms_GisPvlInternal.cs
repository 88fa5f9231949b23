/*
 * Holds the WinForms window behind a PVL modal wizard and the base adapter that maps PVL control
 * properties onto a WinForms Control. DRAROVEL_ModalWizard builds gisModalWizardINTERNAL. Its
 * initComponent then sets up the form, measures DPI and drives the wizard's Do* setup calls in a
 * fixed order. Key presses and the Shown event are routed back to the wizard's buttons and hooks,
 * and a counted WM_SETREDRAW lock batches repaints. PvlControlWinForms implements IGIS_PvlControl
 * explicitly, forwarding to overridable methods that read or write nativeObject as a Control and
 * convert positions and sizes between logical units and pixels with the context's PPIFix.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.NDK.PVL;


namespace Internal {
	// INTERNALS

	//////////////////////////////////////////////////////////////////////////

	internal class gisModalWizardINTERNAL : PvlFormWindowBase
	{
		/// <summary>
		/// Records the new DPI in Ppi, lets a subclass react through doDpiChanged, then takes one
		/// redraw lock; OnSizeChanged below gives one back.
		/// </summary>
		internal void OnDpiChanged( object sender, int oldtControlDpi, int newDpi )
		{
			Ppi = newDpi ;
			doDpiChanged() ;
			gisLockWindow() ;
		}
		/// <summary>
		/// Releases one redraw lock and then runs doClientSizeChanged; if this brings the count to
		/// zero, redraw is turned back on and the window refreshed before the hook runs.
		/// </summary>
		internal void OnSizeChanged( object sender, int barWidth, int barHight )
		{
			gisUnlockWindow() ;
			doClientSizeChanged() ;
		}

		/// <summary>
		///   Lock window update.
		/// </summary>
		internal void gisLockWindow()
		{
			// A hidden window is neither locked nor counted, so calls made before the form is
			// shown leave RedrawLockCount unchanged.
			if ( !this.Visible ) return ;

			// Only the first of nested locks sends WM_SETREDRAW with wParam 0, which stops the
			// window from repainting; later locks just add to the count.
			if ( RedrawLockCount == 0 )
				LorlaRel.RTL.__Global.SendMessage( this.Handle, LorlaRel.RTL.__Global.WM_SETREDRAW, 0, 0 ) ;

			RedrawLockCount = RedrawLockCount + 1;

		}

		/// <summary>
		///   Unlock window update.
		/// </summary>
		internal void gisUnlockWindow()
		{
			if ( !this.Visible ) return ;

			// Example: two locks give a count of 2; the first unlock drops it to 1 and returns,
			// the second reaches 0 and turns redraw back on.
			RedrawLockCount = RedrawLockCount - 1 ;

			if( RedrawLockCount > 0 )
				return ;

			// WM_SETREDRAW with wParam 1 allows painting again, but changes made while it was off
			// are not drawn until the Refresh that follows.
			LorlaRel.RTL.__Global.SendMessage( this.Handle, LorlaRel.RTL.__Global.WM_SETREDRAW, 1, 0 ) ;
			this.Refresh() ;
			// Resetting to 0 also pulls the count back up when an unlock came with no lock before
			// it and the decrement gave -1.
			RedrawLockCount = 0 ;
		}

		/// <summary>
		///   Called on DPI changed.
		/// </summary>
		virtual protected internal void doDpiChanged(
			)
		{
		}

		/// <summary>
		///   Called on display resolution changed.
		/// </summary>
		virtual protected internal void doClientSizeChanged(
			)
		{
		}

		/// <summary>
		/// KeyPreview is set in initComponent, so this runs before the focused control sees the key
		/// and turns Escape, Enter and F1 into clicks on the wizard's Cancel, OK and Help buttons.
		/// </summary>
		override protected void OnKeyDown( KeyEventArgs _e )
		{
			base.OnKeyDown( _e ) ;

			if ( _e.KeyCode == Keys.Escape )
			{
				// Escape with a dropped-down combo box is left to close the list, so the wizard is
				// not cancelled.
				if ( ( this.ActiveControl is ComboBox ) &&
					 ( this.ActiveControl as ComboBox ).DroppedDown
				)
					return ;

				(this.PvlForm as DRAROVEL_PvlInternalFormAbstract ).btnCancel.OnClick( this ) ;
			}
			else if ( _e.KeyCode == Keys.Enter )
			{
				// A multiline text box keeps Enter for a new line.
				if ( ( this.ActiveControl is TextBox ) &&
					 (this.ActiveControl as TextBox).Multiline )
					return ;

				// An open combo list is closed first, then OK is clicked as usual. In
				// DRAROVEL_ModalWizard OK starts hidden, and its click only sets DialogResult
				// while the button is visible.
				if ( ( this.ActiveControl is ComboBox ) &&
					 ( this.ActiveControl as ComboBox ).DroppedDown
				)
					(this.ActiveControl as ComboBox).DroppedDown = false ;

				(this.PvlForm as DRAROVEL_PvlInternalFormAbstract ).btnOK.OnClick( this);
			}
			else if ( _e.KeyCode == Keys.F1 )
			{
				(this.PvlForm as DRAROVEL_PvlInternalFormAbstract ).btnHelp.OnClick(this);
			}

		}

		/// <summary>
		/// Runs after the base Shown handling: the wizard first sets focus and runs its show logic
		/// in DoShowForm, then places the bottom button row again against the current client size.
		/// </summary>
		override protected void OnShown( System.EventArgs _e )
		{
			base.OnShown( _e ) ;
			(this.PvlForm as DRAROVEL_PvlModalWizard).DoShowForm() ;
			(this.PvlForm as DRAROVEL_PvlModalWizard).DoPlaceButtons() ;
		}

		public gisModalWizardINTERNAL( DRAROVEL_PvlGenericFormAbstract _parent, DRAROVEL_PvlGenericFormAbstract _self, Control _owner )
		: this( _parent, _self, _owner, false ) {}

		/// <summary>
		/// Links both ways: the form keeps its PVL owner in PvlForm and becomes that owner's
		/// Content. Layout and DPI setup wait until initComponent.
		/// </summary>
		public gisModalWizardINTERNAL( DRAROVEL_PvlGenericFormAbstract _parent, DRAROVEL_PvlGenericFormAbstract _self, Control _owner, bool _sizeable )
		{
			this.OwnerControl = _owner;
			this.PvlForm = _parent ;
			_parent.Content = this;
		}

		public void initComponent( bool bSizeable )
		{
			// Starts the redraw lock count at zero before any lock can be taken.
			RedrawLockCount = 0;

			// SuspendLayout with ResumeLayout(false) below applies the property changes without a
			// layout pass for each one.
			this.SuspendLayout();
			this.Left = 0;
			this.Top = 0;
			// A starting size in pixels, set before the wizard's setup calls run.
			this.Size = new Size( 320, 240 );

			this.DoubleBuffered = true ;

			this.ForeColor = System.Drawing.SystemColors.WindowText;
			// Lets OnKeyDown see keys before the focused control does.
			this.KeyPreview = true;
			this.StartPosition = FormStartPosition.CenterScreen;
			if ( bSizeable )
				this.FormBorderStyle = FormBorderStyle.Sizable ;
			else
				this.FormBorderStyle = FormBorderStyle.FixedSingle ;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false ;
			this.Icon = null ;
			// Right-to-left layout follows the flag from _rsbidi; the wizard's fget_RightToLeft
			// reads it back from this form.
			if ( LorlaRel.NDK.__Global._rsbidi() )
				this.RightToLeft = RightToLeft.Yes ;
			else
				this.RightToLeft = RightToLeft.No ;

			this.ResumeLayout( false );
			Graphics g = this.CreateGraphics() ;
			// DpiX is a float; it is turned into text and parsed as an integer.
			Ppi = int.Parse( g.DpiX.ToString() );
			g.Dispose();
			// PpiFix scales logical units to pixels against 96 DPI; at 144 DPI it is 1.5, so a
			// logical width of 100 becomes 150 pixels. It is set before the setup calls below,
			// which size and place controls through PPIFix. Those calls depend on their order:
			// DoInitContext creates the context the buttons are built in, DoPlaceButtons needs the
			// buttons, and DoInitPages sizes the page area from btnNext.Top.
			PpiFix = (float)( Ppi / 96d ) ;

			(this.PvlForm as DRAROVEL_PvlModalWizard).DoInitForm() ;
			(this.PvlForm as DRAROVEL_PvlModalWizard).DoInitContext() ;
			(this.PvlForm as DRAROVEL_PvlModalWizard).DoInitButtons() ;
			(this.PvlForm as DRAROVEL_PvlModalWizard).DoPlaceButtons() ;
			(this.PvlForm as DRAROVEL_PvlModalWizard).DoInitPages() ;
			(this.PvlForm as DRAROVEL_PvlModalWizard).DoInitControls() ;

			// Set only after every setup step has returned, so an exception in one of them leaves
			// it false.
			IsInitialized = true ;
		}

		/// <summary>
		/// Virtual so a subclass can return its own MetaClass.
		/// </summary>
		virtual public gisModalWizardINTERNAL.MetaClass GetMetaClass() {
			return MetaClass.Instance;
		}

		/// <summary>
		/// Describes gisModalWizardINTERNAL as an object: a shared instance that converts to its
		/// Type and can construct new forms.
		/// </summary>
		public class MetaClass
		{
			/// <summary>
			///   A singleton instance.
			/// </summary>
			public static readonly MetaClass Instance ;

			protected internal MetaClass() {
			}

			/// <summary>
			/// The static constructor builds the single Instance once, before first use.
			/// </summary>
			static MetaClass() {
				Instance = new MetaClass();
			}

			virtual public Type ActualType() {
				return typeof( gisModalWizardINTERNAL );
			}

			/// <summary>
			/// Lets a MetaClass be passed where a Type is expected, resolving through the virtual
			/// ActualType.
			/// </summary>
			public static implicit operator Type( MetaClass aInst) {
				return aInst.ActualType();
			}

			public object @new(DRAROVEL_PvlGenericFormAbstract _parent, DRAROVEL_PvlGenericFormAbstract _self, Control _owner) {
				return new gisModalWizardINTERNAL(_parent, _self, _owner);
			}

			public virtual object @new(DRAROVEL_PvlGenericFormAbstract _parent, DRAROVEL_PvlGenericFormAbstract _self, Control _owner, bool _sizeable) {
				return new gisModalWizardINTERNAL(_parent, _self, _owner, _sizeable);
			}
		}
	}

	//////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// Base control implementing IGIS_PvlControl interface.
	/// </summary>
	internal abstract class PvlControlWinForms : PvlNativeWinForms, LorlaRel.NDK.PVL.IGIS_PvlControl
	{
		/// <inheritdoc/>
		protected internal new abstract void doCreate(LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context);

		/// <summary>
		/// doCreate is abstract and is called from this base constructor, so the override runs
		/// before any derived constructor body and cannot rely on fields set there. Only afterwards
		/// is the control added to the WinForms context's component.
		/// </summary>
		public PvlControlWinForms( LorlaRel.NDK.PVL.DRAROVEL_PvlContext _context ) : base( _context )
		{
			doCreate( _context ) ;

			(_context.Platform as WinFormsContext).component.AddItem( this ) ;
		}

		/// <inheritdoc/>
		override protected internal void doDestroy()
		{
			(master as LorlaRel.NDK.PVL.DRAROVEL_PvlControl).Platform = null;
		  // Clears the master control's Platform link before the base teardown runs.
		  base.doDestroy() ;
		}

		virtual public void DoRedraw()
		{

		}

		/// <summary>
		/// Explicit interface members like this one forward to the protected or virtual method of
		/// the same name, so a subclass changes behaviour by overriding that method.
		/// </summary>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.DoRedraw()
		{
			this.DoRedraw() ;
		}

		/// <summary>
		/// Makes this control's native Control the parent of the given object, so _value must be a
		/// Control.
		/// </summary>
		protected internal new void gisSetParent( object _value )
		{
			(_value as Control ).Parent = nativeObject as Control ;
		}

		/// <inheritdoc/>
		virtual protected internal new object fget_NativeControl()
		{
			return nativeObject ;
		}

		/// <inheritdoc/>
		object LorlaRel.NDK.PVL.IGIS_PvlControl.fget_NativeControl()
		{
			return this.fget_NativeControl() ;
		}

		/// <inheritdoc/>
		virtual protected internal bool fget_IsStyled()
		{
			return true ;
		}

		/// <inheritdoc/>
		bool LorlaRel.NDK.PVL.IGIS_PvlControl.fget_IsStyled()
		{
			return this.fget_IsStyled() ;
		}

		/// <inheritdoc/>
		protected internal int fget_Anchors()
		{
			int result ;

			result = default(Int32) ;

			// Each AnchorStyles bit is tested on its own and mapped to the matching
			// DRAROVEL_PvlAnchor bit; for example Top plus Left gives the PVL Left and Top bits,
			// and no anchors gives 0.
			if ( ( (int)( ( nativeObject as Control ).Anchor ) & (int)( AnchorStyles.Right )
			) != 0 )
				result |= (int)( LorlaRel.NDK.PVL.DRAROVEL_PvlAnchor.Right ) ;

			if ( ( (int)( ( nativeObject as Control ).Anchor ) & (int)( AnchorStyles.Left )
			) != 0 )
				result |= (int)( LorlaRel.NDK.PVL.DRAROVEL_PvlAnchor.Left ) ;

			if ( ((int)( ( nativeObject as Control ).Anchor ) & (int)( AnchorStyles.Top )
			) != 0 )
				result |= (int)( LorlaRel.NDK.PVL.DRAROVEL_PvlAnchor.Top ) ;

			if ( ((int)( ( nativeObject as Control ).Anchor ) & (int)( AnchorStyles.Bottom )
			) != 0 )
				result |= (int)( LorlaRel.NDK.PVL.DRAROVEL_PvlAnchor.Bottom ) ;

			return result ;
		}

		/// <inheritdoc/>
		int LorlaRel.NDK.PVL.IGIS_PvlControl.fget_Anchors()
		{
			return this.fget_Anchors() ;
		}

		/// <inheritdoc/>
		protected internal void fset_Anchors( int _value )
		{
			// Starts from AnchorStyles.None, so PVL bits other than these four are dropped and a
			// value of 0 leaves the control unanchored.
			AnchorStyles anch = default(AnchorStyles) ;

			if ( ( _value & (int)( LorlaRel.NDK.PVL.DRAROVEL_PvlAnchor.Right ) ) != 0 )
				anch = anch | AnchorStyles.Right ;

			if ( ( _value & (int)( LorlaRel.NDK.PVL.DRAROVEL_PvlAnchor.Left ) ) != 0 )
				anch = anch | AnchorStyles.Left ;

			if ( ( _value & (int)( LorlaRel.NDK.PVL.DRAROVEL_PvlAnchor.Top ) ) != 0 )
				anch = anch | AnchorStyles.Top ;

			if ( ( _value & (int)( LorlaRel.NDK.PVL.DRAROVEL_PvlAnchor.Bottom ) ) != 0 )
				anch = anch | AnchorStyles.Bottom ;

			(nativeObject as Control).Anchor = anch ;
		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_Anchors( int _value )
		{
			this.fset_Anchors( _value ) ;
		}

		/// <inheritdoc/>
		protected internal LorlaRel.NDK.PVL.DRAROVEL_PvlAlign fget_Align()
		{
			LorlaRel.NDK.PVL.DRAROVEL_PvlAlign result =
			 LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.None ;
			// The cases are WinForms DockStyle numbers: None 0, Top 1, Bottom 2, Left 3, Right 4,
			// Fill 5, with Fill reported as Client.
			switch ( (int)( (nativeObject as Control).Dock ) )
			{
				case 0:
					result = LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.None ;
					break;
				case 5:
					result = LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Client ;
					break;
				case 1:
					result = LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Top ;
					break;
				case 3:
					result = LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Left ;
					break;
				case 4:
					result = LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Right ;
					break;
				case 2:
					result = LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Bottom ;
					break;
				default:
					// Any other Dock value is reset to None on the control and reported as None.
					this.fset_Align( LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.None ) ;
					result = LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.None ;
					break;
			}

			return result ;
		}

		/// <inheritdoc/>
		LorlaRel.NDK.PVL.DRAROVEL_PvlAlign LorlaRel.NDK.PVL.IGIS_PvlControl.fget_Align()
		{
			return this.fget_Align() ;
		}

		/// <inheritdoc/>
		protected internal void fset_Align( LorlaRel.NDK.PVL.DRAROVEL_PvlAlign _value )
		{
			// A value outside these six cases leaves Dock as it is.
			switch ( _value )
			{
				case LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.None:
					(nativeObject as Control).Dock = DockStyle.None;
					break;
				case LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Client:
					(nativeObject as Control).Dock = DockStyle.Fill;
					break;
				case LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Top:
					(nativeObject as Control).Dock = DockStyle.Top;
					break;
				case LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Left:
					(nativeObject as Control).Dock = DockStyle.Left;
					break;
				case LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Right:
					(nativeObject as Control).Dock = DockStyle.Right;
					break;
				case LorlaRel.NDK.PVL.DRAROVEL_PvlAlign.Bottom:
					(nativeObject as Control).Dock = DockStyle.Bottom;
					break;
			}

		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_Align( LorlaRel.NDK.PVL.DRAROVEL_PvlAlign _value )
		{
			this.fset_Align( _value ) ;
		}

		/// <inheritdoc/>
		protected internal Boolean fget_Enabled()
		{
			return (nativeObject as Control).Enabled ;
		}

		/// <inheritdoc/>
		Boolean LorlaRel.NDK.PVL.IGIS_PvlControl.fget_Enabled()
		{
			return this.fget_Enabled() ;
		}

		/// <inheritdoc/>
		protected internal void fset_Enabled( Boolean _value )
		{
			(nativeObject as Control).Enabled = _value ;
		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_Enabled( Boolean _value )
		{
			this.fset_Enabled( _value ) ;
		}

		/// <inheritdoc/>
		protected internal Int32 fget_Width()
		{
			// The PVL side keeps sizes and positions in logical units: the getter divides pixels
			// by PPIFix and rounds with RoundS, and the setter multiplies. At PPIFix 1.5 a pixel
			// width of 150 reads as 100, and setting 100 writes 150.
			return (int)LorlaRel.RTL.__Global.RoundS(
					(double)(nativeObject as Control).Width / context.PPIFix
			);
		}

		/// <inheritdoc/>
		Int32 LorlaRel.NDK.PVL.IGIS_PvlControl.fget_Width()
		{
			return this.fget_Width() ;
		}

		/// <inheritdoc/>
		protected internal void fset_Width( Int32 _value )
		{
			(nativeObject as Control).Width = (int)LorlaRel.RTL.__Global.RoundS( _value * context.PPIFix );
		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_Width( Int32 _value )
		{
			this.fset_Width( _value ) ;
		}

		/// <inheritdoc/>
		protected internal Int32 fget_Height()
		{
			return (int)LorlaRel.RTL.__Global.RoundS(
					(double)(nativeObject as Control).Height / context.PPIFix
			   );
		}

		/// <inheritdoc/>
		Int32 LorlaRel.NDK.PVL.IGIS_PvlControl.fget_Height()
		{
			return this.fget_Height() ;
		}

		/// <inheritdoc/>
		virtual protected internal void fset_Height( Int32 _value )
		{
			(nativeObject as Control).Height = (int)LorlaRel.RTL.__Global.RoundS( _value * context.PPIFix );
		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_Height( Int32 _value )
		{
			this.fset_Height( _value ) ;
		}

		/// <inheritdoc/>

		protected internal Int32 fget_Left()
		{
			// Left and Top use the same logical-to-pixel scaling as Width and Height, measured in
			// the parent's client area.
			return (int)LorlaRel.RTL.__Global.RoundS(
					(double)(nativeObject as Control).Left / context.PPIFix
			);
		}

		/// <inheritdoc/>
		Int32 LorlaRel.NDK.PVL.IGIS_PvlControl.fget_Left()
		{
			return this.fget_Left() ;
		}

		/// <inheritdoc/>
		protected internal void fset_Left( Int32 _value )
		{
			(nativeObject as Control).Left = ( int )LorlaRel.RTL.__Global.RoundS( _value * context.PPIFix ) ;
		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_Left( Int32 _value )
		{
			this.fset_Left( _value ) ;
		}

		/// <inheritdoc/>
		protected internal Int32 fget_Top()
		{
			return (int)LorlaRel.RTL.__Global.RoundS(
					(double)( nativeObject as Control ).Top / context.PPIFix
			) ;
		}

		/// <inheritdoc/>
		Int32 LorlaRel.NDK.PVL.IGIS_PvlControl.fget_Top()
		{
			return this.fget_Top() ;
		}

		/// <inheritdoc/>
		protected internal void fset_Top( Int32 _value )
		{
			(nativeObject as Control).Top = ( int )LorlaRel.RTL.__Global.RoundS( _value * context.PPIFix ) ;
		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_Top( Int32 _value )
		{
			this.fset_Top( _value ) ;
		}

		/// <inheritdoc/>
		protected internal Int32 fget_TabOrder()
		{
			// The native tab index is not read; 0 is always reported, and fset_TabOrder below
			// stores nothing.
			return 0 ;
		}

		/// <inheritdoc/>
		Int32 LorlaRel.NDK.PVL.IGIS_PvlControl.fget_TabOrder()
		{
			return this.fget_TabOrder() ;
		}

		/// <inheritdoc/>
		protected internal void fset_TabOrder( Int32 _value )
		{
		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_TabOrder( Int32 _value )
		{
			this.fset_TabOrder( _value ) ;
		}

		/// <inheritdoc/>
		protected internal Boolean fget_Visible()
		{
			return (nativeObject as Control).Visible ;
		}

		/// <inheritdoc/>
		Boolean LorlaRel.NDK.PVL.IGIS_PvlControl.fget_Visible()
		{
			return this.fget_Visible() ;
		}

		/// <inheritdoc/>
		protected internal void fset_Visible( Boolean _value )
		{
			(nativeObject as Control).Visible = _value ;
		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_Visible( Boolean _value )
		{
			this.fset_Visible( _value ) ;
		}

		/// <inheritdoc/>
		protected internal String fget_Hint()
		{
			// Hints are not kept: the getter always returns an empty string and the setter
			// discards its value.
			return "";
		}

		/// <inheritdoc/>
		String LorlaRel.NDK.PVL.IGIS_PvlControl.fget_Hint()
		{
			return this.fget_Hint() ;
		}

		/// <inheritdoc/>
		protected internal void fset_Hint( String _value )
		{
		}

		/// <inheritdoc/>
		void LorlaRel.NDK.PVL.IGIS_PvlControl.fset_Hint( String _value )
		{
			this.fset_Hint( _value ) ;
		}

		/// <inheritdoc/>
		virtual public void SetFocus()
		{
		}

		/// <inheritdoc/>
		public override PvlNativeWinForms.MetaClass GetMetaClass(){
			return MetaClass.Instance ;
		}

		/// <summary>
		/// Metadata for the abstract base; it reports the type but cannot build one.
		/// </summary>
		public new class MetaClass : PvlNativeWinForms.MetaClass
		{
			/// <summary>
			///   A singleton instance.
			/// </summary>
			public static readonly MetaClass Instance ;

			protected internal MetaClass() {
			}

			static MetaClass() {
				Instance = new MetaClass();
			}

			/// <inheritdoc/>
			public override Type ActualType(){
				return typeof( PvlControlWinForms ) ;
			}
			public override object @new(DRAROVEL_PvlContext _context){
				// An abstract class cannot be constructed, so the factory throws.
				throw new Exception("abstract method") ;
			}
		}
	}

}
