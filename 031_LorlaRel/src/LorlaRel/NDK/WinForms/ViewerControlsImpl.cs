/*
 * Two drop-down lists for picking symbol sizes and rotation angles, each handing item storage to a
 * combo-box helper and plugging three callbacks into it. Most items carry a caption plus a value
 * built by ConstructParamAsText from three parts, for example "SIZE", "8pt" and "". The callbacks
 * split such values back with SplitParamAsText. The value callback turns a raw value into an item
 * by its type token, and the custom callback asks the public CustomEvent subscribers for a new
 * value and classifies it the same way. The render callback draws each row, while Fill methods
 * bracket their SetItem calls with BeginFill and EndFill.
 */
namespace LorlaRel.NDK.WinForms
{
	using global::System;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Drawing;
	using global::System.Windows;
	using global::System.Windows.Forms;
	using global::System.Runtime.InteropServices;
	using global::LorlaRel.RTL;
	
	/// <summary>
	///   <para>
	///   Size ComboBox.
	///   </para>
	/// </summary>
	[ToolboxItem(false)]
	public class DRAROVEL_SizeComboBox : global::System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Created in the constructor and wired to the three fh_ callbacks; every Fill method and
		/// Value go through it.
		/// </summary>
		internal DRAROVEL_ComboBoxHelper helper ;
		/// <summary>
		/// Backing store for the public CustomEvent; it may hold several combined handlers, and
		/// fh_CustomEvent invokes them all.
		/// </summary>
		internal DRAROVEL_ComboBoxHelperCustomEvent customEvent ;
		
		#region helpers

		/// <summary>
		/// Maps a raw value to an item by its first split part: SIZE gives an 's' item at Lru,
		/// RENDERER an 'r' item at Top and FIELD an 'f' item at Lru, each using the value as both
		/// caption and value. Any other type, or an exception while splitting or preparing, yields
		/// "".
		/// </summary>
		internal string fh_ValueEvent( Object _sender, DRAROVEL_ComboBoxHelperValueEventArgs _e )
		{
			string t = null ;
			string c = null ;
			string v = null ;

			try {
				LorlaRel.NDK.__Global.SplitParamAsText( _e.Value, ref t, ref c, ref v ) ;
				if( t == "SIZE" ) {
					return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					  false, 's', DRAROVEL_ComboBoxHelperPosition.Lru, _e.Value, _e.Value ) ;
				}
				else if( t == "RENDERER" ) {
					return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					  false, 'r', DRAROVEL_ComboBoxHelperPosition.Top, _e.Value, _e.Value ) ;
				}
				else if( t == "FIELD" ) {
					return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					  false, 'f', DRAROVEL_ComboBoxHelperPosition.Lru, _e.Value, _e.Value ) ;
				}
				else {
					return "" ;
				}
			}
			catch {
				return "" ;
			}
		}

		/// <summary>
		/// Invoked by the helper for custom entries. With no subscriber it returns null, which is
		/// distinct from the "" returned when a subscriber answers with a type other than SIZE or
		/// FIELD. Unlike fh_ValueEvent there is no try/catch, so exceptions from the subscriber or
		/// from splitting reach the helper.
		/// </summary>
		internal string fh_CustomEvent( Object _sender, DRAROVEL_ComboBoxHelperCustomEventArgs _e )
		{
			string result ;
			string u = null ;
			string c = null ;
			string v = null ;
			if( customEvent != null ) {
				// With several subscribers the combined delegate runs them all, and result is the
				// last one's return value.
				result = customEvent( this, _e ) ;
				// The answer is classified by its type token; for example, a result of type FIELD
				// becomes an 'f' item, which fh_RenderEvent shows as c * v.
				LorlaRel.NDK.__Global.SplitParamAsText( result, ref u, ref c, ref v ) ;
				if( u == "SIZE" ) {
					return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Lru, result, result ) ;
				}
				else if( u == "FIELD" ) {
					return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 'f', DRAROVEL_ComboBoxHelperPosition.Lru, result, result ) ;
				}
				else {
					return "" ;
				}
			}
			return null ;
		}

		/// <summary>
		/// Draws one row: it clears the row with the back colour, then picks the text by the item
		/// class. 'f' items show the second and third split parts joined by " * ", and 'r' and 'C'
		/// items show the caption. All others show the second part, or the type token when that
		/// part is empty.
		/// </summary>
		internal void fh_RenderEvent( Object _sender, DRAROVEL_ComboBoxHelperRenderEventArgs _e )
		{
			StringFormat sf = new StringFormat() ;
			string s ;
			string u = null ;
			string c = null ;
			string v = null ;
			// Far alignment puts the text against the right edge for right-to-left layout.
			if( RightToLeft == RightToLeft.Yes )
				sf.Alignment = StringAlignment.Far ;
			else
				sf.Alignment = StringAlignment.Near ;
			// The back colour is filled before the text so that it covers the whole row, not only
			// the area under the glyphs.
			_e.Graphics.FillRectangle( new SolidBrush( _e.BackColor ), _e.Bounds ) ;
			
			LorlaRel.NDK.__Global.SplitParamAsText( _e.Value, ref u, ref c, ref v ) ;

			switch( _e.ClassEx ) {
					case 'f' :
						s = c + " * " + v ;
						break ;
					case 'r' :
						s = _e.Caption ;
						break ;
					case 'C' :
						s = _e.Caption ;
						break ;
					default :
						// If splitting returns the parts given to ConstructParamAsText, a SIZE
						// item built from "8pt" is drawn as 8pt rather than by its caption 8 pt.
						if( !LorlaRel.RTL.__Global.IsStringEmpty( c ) )
							s = c ;
						else
							s = u ;
						break ;
			}
			
			// Text goes into the row inset by 2 pixels left and right and 1 pixel top and bottom:
			// bounds at (0, 20) sized 100 x 16 give a rectangle at (2, 21) sized 96 x 14.
			_e.Graphics.DrawString( s,
				_e.Font, new SolidBrush( _e.ForeColor ),
				new RectangleF( _e.Bounds.Left + 2, _e.Bounds.Top + 1, 
					_e.Bounds.Width - 4, _e.Bounds.Height - 2 ), sf ) ;
		}

		internal string getValue()
		{
			return helper.Value ;
		}

		internal void setValue( string _value )
		{
			helper.Value = _value ;
		}

		#endregion

		#region .ctor

		/// <summary>
		///   <para>
		///   Standard constructor.
		///   </para>
		/// </summary>
		public DRAROVEL_SizeComboBox()
		{
			// Name is read before a caller can set it, so the helper key is the default Name with
			// "_Size" appended.
			helper = new DRAROVEL_ComboBoxHelper( this, Name + "_Size", 3, null ) ;
			
			// All three callbacks are attached here, so they are in place before any Fill method
			// runs.
			helper.ValueEvent += new DRAROVEL_ComboBoxHelperValueEvent( fh_ValueEvent ) ;
			helper.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent( fh_CustomEvent ) ;
			helper.RenderEvent += new DRAROVEL_ComboBoxHelperRenderEvent( fh_RenderEvent ) ;

			// Leaves room for eight rows plus 13 pixels, e.g. 8 * 15 + 13 = 133 when ItemHeight is
			// 15.
			DropDownHeight = 8 * ItemHeight + 13 ;
			
			// The list can only be picked from, not typed into.
			this.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
		}
		#endregion

		#region public
		/// <summary>
		///   <para>
		///   Fills the combo box.
		///   </para>
		/// </summary>
		/// <param name="_forSymbol">
		///   <para>
		///    list for symbol
		///   </para>
		/// </param>
		/// <param name="_forLine">
		///   <para>
		///    list for line
		///   </para>
		/// </param>
		/// <param name="_field">
		///   <para>
		///    <para>
		///    list for field
		///    </para>
		///   </para>
		/// </param>
		/// <param name="_renderer">
		///   <para>
		///    list for renderer
		///   </para>
		/// </param>
		public void Fill( 
						 bool _forSymbol, bool _forLine, bool _field, bool _renderer
						 )
		{
			// BeginFill and EndFill bracket the SetItem calls, and the finally keeps them paired
			// if a call throws.
			helper.BeginFill() ;

			try {
				// The three size lists exclude each other and _forSymbol takes precedence: passing
				// true for both _forSymbol and _forLine gives only the 8 to 32 pt list.
				if( _forSymbol ) {
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "8 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "8pt", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "10 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "10pt", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "12 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "12pt", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "16 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "16pt", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "24 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "24pt", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "32 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "32pt", "" ) ) ) ;
				}
				else if( _forLine ) {
					// HAIR is a named size token rather than a number, and it uses the same text
					// as its caption.
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "HAIR", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "HAIR", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "1 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "1pt", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "2 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "2pt", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "4 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "4pt", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "6 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "6pt", "" ) ) ) ;
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "10 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "10pt", "" ) ) ) ;
				}
				else {
					// With neither flag set, a 0 pt entry is added first and then LoadState runs.
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "0 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "0pt", "" ) ) ) ;
					helper.LoadState() ;
					// A count of exactly one means only the 0 pt entry is present after LoadState,
					// and only then are the 1 to 5 pt defaults added; any other count keeps what
					// is there.
					if( Items.Count == 1 ) {
						helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
							false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "1 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "1pt", "" ) ) ) ;
						helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
							false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "2 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "2pt", "" ) ) ) ;
						helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
							false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "3 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "3pt", "" ) ) ) ;
						helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
							false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "4 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "4pt", "" ) ) ) ;
						helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
							false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "5 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "5pt", "" ) ) ) ;
					}
				}
				// Independent of the chosen size list. Its value is the bare word RENDERER rather
				// than a ConstructParamAsText value, and it is added at Bottom; fh_RenderEvent
				// draws it by its caption.
				if( _renderer ) {
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 'r', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYRENDERER, "RENDERER" ) ) ;
				}
				// The Custom entry is added whatever the flags. Like By field, it passes true as
				// the first argument and class 'C', which fh_RenderEvent draws by caption.
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...", "CUSTOM" ) ) ;
				if( _field ) {
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYFIELD + "...", "FIELD" ) ) ;
				}
			}
			finally {
				helper.EndFill() ;
			}
		}
		/// <summary>
		///   <para>
		///   Fill with real world units
		///   </para>
		/// </summary>
		/// <param name="_field">
		///   <para>
		///   defines if user can retrieve size from field
		///   </para>
		/// </param>
		public void FillRealWorldUnits( bool _field )
		{
			helper.BeginFill() ;
			
			try {
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "0 m", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "0m", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...", "CUSTOM" ) ) ;
				if( _field ) {
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYFIELD + "...", "FIELD" ) ) ;
				}
			}
			finally {
				helper.EndFill() ;
			}

		}
		/// <summary>
		///   <para>
		///   Fill with aggregation values.
		///   </para>
		/// </summary>
		public void FillAggregation(
		) 
		{
			helper.BeginFill() ;
			try {
				// The aggregation list offers 20 to 80 pt in steps of 20, then Custom, and it has
				// no By field entry.
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "20 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "20 pt", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "40 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "40 pt", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "60 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "60 pt", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "80 pt", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "80 pt", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...", "CUSTOM" ) ) ;
			}
			finally {
				helper.EndFill() ;
			}
		}

		/// <summary>
		///   <para>
		///   Fill with snap values.
		///   </para>
		/// </summary>
		///
		public void FillSnap(
		) 
		{
			helper.BeginFill() ;
			try {
				// The snap list offers 0 cm and 2 mm, then Custom.
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "0 cm", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "0cm", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "2 mm", LorlaRel.NDK.__Global.ConstructParamAsText( "SIZE", "2mm", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...", "CUSTOM" ) ) ;
			}
			finally {
				helper.EndFill() ;
			}
		}
		
		/// <summary>
		///   <para>
		///   Custom event.
		///   </para>
		/// </summary>
		public event DRAROVEL_ComboBoxHelperCustomEvent CustomEvent {
			add
			{
				// Handlers are combined rather than replaced, so fh_CustomEvent calls each
				// subscriber; remove takes out the last matching occurrence.
				customEvent = (DRAROVEL_ComboBoxHelperCustomEvent)Delegate.Combine( customEvent, value ) ;
			}
			remove
			{
				customEvent = (DRAROVEL_ComboBoxHelperCustomEvent)Delegate.Remove( customEvent, value ) ;
			}
		}

		#endregion
		
		#region public properties

		/// <summary>
		///   <para>
		///   Get/set value property.
		///   </para>
		/// </summary>
		public string Value { 
			get
			{ 
				return getValue() ;  
			}
			set
			{
				setValue( value ) ;
			}
		}
		#endregion
	}
	
	/// <summary>
	///   <para>
	///   Rotation ComboBox.
	///   </para>
	/// </summary>
	[ToolboxItem(false)]
	public class DRAROVEL_RotationComboBox : global::System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Same role as in the size box, but keyed with "_Rotation".
		/// </summary>
		internal DRAROVEL_ComboBoxHelper helper ;
		internal DRAROVEL_ComboBoxHelperCustomEvent customEvent ;
		
		#region helpers

		/// <summary>
		/// ANGLE values become 's' items at Top, and any other non-empty value becomes an 's' item
		/// at Lru. An empty value, or an exception, gives "".
		/// </summary>
		internal string fh_ValueEvent( Object _sender, DRAROVEL_ComboBoxHelperValueEventArgs _e )
		{
			string t = null ;
			string c = null ;
			string v = null ;
			try {
				LorlaRel.NDK.__Global.SplitParamAsText( _e.Value, ref t, ref c, ref v ) ;
				if( t == "ANGLE" ) {
					return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					  false, 's', DRAROVEL_ComboBoxHelperPosition.Top, _e.Value, _e.Value ) ;
				}
				else if(  !LorlaRel.RTL.__Global.IsStringEmpty( _e.Value ) ) {
					return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					  false, 's', DRAROVEL_ComboBoxHelperPosition.Lru, _e.Value, _e.Value ) ;
				}
				else {
					return "" ;
				}
			}
			catch {
				return "" ;
			}
		}

		/// <summary>
		/// Mirrors the size box's custom handler but accepts ANGLE instead of SIZE. It returns null
		/// when nobody has subscribed and "" for any other type, and it does not catch exceptions.
		/// </summary>
		internal string fh_CustomEvent( Object _sender, DRAROVEL_ComboBoxHelperCustomEventArgs _e )
		{
			string result ;
			string u = null ;
			string c = null ;
			string v = null ;
			if( customEvent != null ) {
				result = customEvent( this, _e ) ;
				LorlaRel.NDK.__Global.SplitParamAsText( result, ref u, ref c, ref v ) ;
				if( u == "ANGLE" ) {
					return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 's', DRAROVEL_ComboBoxHelperPosition.Lru, result, result ) ;
				}
				else if( u == "FIELD" ) {
					return DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						false, 'f', DRAROVEL_ComboBoxHelperPosition.Lru, result, result ) ;
				}
				else {
					return "" ;
				}
			}
			return null ;
		}

		/// <summary>
		/// Like the size box's renderer but without an 'r' case, so such items fall to the default
		/// text. The text is drawn at a point rather than in a rectangle with a StringFormat, so it
		/// is neither clipped to the row nor right-aligned for right-to-left layout.
		/// </summary>
		internal void fh_RenderEvent( Object _sender, DRAROVEL_ComboBoxHelperRenderEventArgs _e )
		{
			string s ;
			string u = null ;
			string c = null ;
			string v = null ;
			_e.Graphics.FillRectangle( new SolidBrush( _e.BackColor ), _e.Bounds ) ;
			
			LorlaRel.NDK.__Global.SplitParamAsText( _e.Value, ref u, ref c, ref v ) ;
			
			switch( _e.ClassEx ) {
					case 'f' :
						s = c + " * " + v ;
						break ;
					case 'C' :
						s = _e.Caption ;
						break ;
					default :
						if( !LorlaRel.RTL.__Global.IsStringEmpty( c ) )
							s = c ;
						else
							s = u ;
						break ;
			}
			
			// The text starts 2 pixels right of and 1 pixel below the row's top-left corner.
			_e.Graphics.DrawString( s,
				_e.Font, new SolidBrush( _e.ForeColor ),
				_e.Bounds.Left + 2, _e.Bounds.Top + 1 ) ;
		}

		internal string getValue()
		{
			return helper.Value ;
		}

		internal void setValue( string _value )
		{
			helper.Value = _value ;
		}

		#endregion

		#region .ctor

		/// <summary>
		///   <para>
		///   Standard constructor.
		///   </para>
		/// </summary>
		public DRAROVEL_RotationComboBox()
		{
			// Name is read before it can be set, so the key is the default Name followed by
			// "_Rotation".
			helper = new DRAROVEL_ComboBoxHelper( this, Name + "_Rotation", 3, null ) ;
			
			helper.ValueEvent += new DRAROVEL_ComboBoxHelperValueEvent( fh_ValueEvent ) ;
			helper.CustomEvent += new DRAROVEL_ComboBoxHelperCustomEvent( fh_CustomEvent ) ;
			helper.RenderEvent += new DRAROVEL_ComboBoxHelperRenderEvent( fh_RenderEvent ) ;

			DropDownHeight = 8 * ItemHeight + 13 ;
			
			this.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
		}

		#endregion

		#region public

		/// <summary>
		///   <para>
		///   Fills the combo box.
		///   </para>
		/// </summary>
		/// <param name="_field">
		///   <para>
		///    <para>
		///    list for field
		///    </para>
		///   </para>
		/// </param>
		public void Fill( 
						 bool _field
						 )
		{
			// Adds nine angles from -180 to 180 deg in 45 degree steps at Top, then Custom and,
			// when _field is true, By field at Bottom, all between BeginFill and EndFill.
			helper.BeginFill() ;

			try {
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "-180 deg", LorlaRel.NDK.__Global.ConstructParamAsText( "ANGLE", "-180deg", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "-135 deg", LorlaRel.NDK.__Global.ConstructParamAsText( "ANGLE", "-135deg", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "-90 deg", LorlaRel.NDK.__Global.ConstructParamAsText( "ANGLE", "-90deg", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "-45 deg", LorlaRel.NDK.__Global.ConstructParamAsText( "ANGLE", "-45deg", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "0 deg", LorlaRel.NDK.__Global.ConstructParamAsText( "ANGLE", "0deg", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "45 deg", LorlaRel.NDK.__Global.ConstructParamAsText( "ANGLE", "45deg", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "90 deg", LorlaRel.NDK.__Global.ConstructParamAsText( "ANGLE", "90deg", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "135 deg", LorlaRel.NDK.__Global.ConstructParamAsText( "ANGLE", "135deg", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					false, 's', DRAROVEL_ComboBoxHelperPosition.Top, "180 deg", LorlaRel.NDK.__Global.ConstructParamAsText( "ANGLE", "180deg", "" ) ) ) ;
				helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
					true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_CUSTOM + "...", "CUSTOM" ) ) ;
				if( _field ) {
					helper.SetItem( DRAROVEL_ComboBoxHelper.MetaClass.Instance.PrepareItem(
						true, 'C', DRAROVEL_ComboBoxHelperPosition.Bottom, LorlaRel.NDK.__Global.GIS_RS_GENERAL_BYFIELD + "...", "FIELD" ) ) ;
				}
			}
			finally {
				helper.EndFill() ;
			}
		}
		
		/// <summary>
		///   <para>
		///   Custom event.
		///   </para>
		/// </summary>
		public event DRAROVEL_ComboBoxHelperCustomEvent CustomEvent {
			add
			{
				// Combined like the size box's handler; fh_CustomEvent calls every subscriber and
				// keeps the last result.
				customEvent = (DRAROVEL_ComboBoxHelperCustomEvent)Delegate.Combine( customEvent, value ) ;
			}
			remove
			{
				customEvent = (DRAROVEL_ComboBoxHelperCustomEvent)Delegate.Remove( customEvent, value ) ;
			}
		}

		#endregion
		
		#region public properties

		/// <summary>
		///   <para>
		///   Get/set value property.
		///   </para>
		/// </summary>
		public string Value { 
			get
			{ 
				return getValue() ;  
			}
			set
			{
				setValue( value ) ;
			}
		}
		#endregion
	}
}
