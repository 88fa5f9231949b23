using System;
using System.Configuration.Assemblies;
using System.ComponentModel ;
using System.ComponentModel.Design ;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms ;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// Visual control for displaying map scale.
	/// </summary>
	[System.ComponentModel.DescriptionAttribute("Visual control for displaying map scale.")]
	[System.ComponentModel.ToolboxItemAttribute(true)]
	[System.Drawing.ToolboxBitmapAttribute( typeof(LorlaRel.NDK.WinForms.DRAROVEL_ControlScale) )]
	public class DRAROVEL_ControlScale : System.Windows.Forms.Panel,
									 IGIS_Subscribe
									 ,IGIS_PrintableControl
	{
		#region ControlScale private fields
		internal bool               FVisible  ;
		internal bool               FGlow;
		internal bool               FTransparent;
		internal Bitmap             FBitmap;
		internal DRAROVEL_ViewerWnd     FViewer;
		internal int                FDividers;
		internal System.Drawing.Color FDividerColor1;
		internal System.Drawing.Color FDividerColor2;
		internal DRAROVEL_CSUnits       FUnits;
		internal int                FUnitsEPSG;
		internal String             FInternalName;
		internal  DRAROVEL_ControlScalePrepareEvent FPrepareEvent;
		internal bool               FModified;
		// cached values
		internal System.Drawing.Rectangle cacheRect;
		internal int                cachePPI;
		internal int                cacheFontScale;
		internal int                cacheRenderer;
		internal int                cacheEPSG;
		internal double             cacheScale;
		internal System.Drawing.Color cacheViewerColor;
		internal System.Drawing.Color cacheBackColor;
		internal System.Drawing.Color cacheForeColor;
		internal String             cacheFontName;
		internal float              cacheFontSize;
		internal System.Drawing.FontStyle cacheFontStyle;
		internal double             cacheUnitsFactor;
		internal bool               FDestroyed;
		internal System.ComponentModel.Container components;
		#endregion

		#region ControlScale property internal methods
		/// <summary>
		/// Handle GIS_Viewer property set.
		/// </summary>
		/// <param name="_value">
		/// Control to be set.
		/// </param>
		protected internal void fset_GIS_Viewer( DRAROVEL_ViewerWnd _value )
		{
			if ( FViewer == _value )
				return ;

			// Unsubscribing from the old viewer first ensures that only one viewer sends events to
			// this control.
			if ( FViewer != null )
				FViewer.UnSubscribe( this as IGIS_Subscribe );

			FViewer = _value;
			if ( FViewer != null )
				FViewer.Subscribe( this as IGIS_Subscribe );

			doRedraw() ;
		} // 'fset_GIS_Viewer'

		/// <summary>
		/// Handle Visible property get.
		/// </summary>
		/// <returns>
		/// Visibility value.
		/// </returns>
		protected internal bool fget_Visible()
		{
			return FVisible ;
		} // 'fget_Visible'

		/// <summary>
		/// Handle Visible property set.
		/// </summary>
		/// <param name="_value">
		/// Value to be set.
		/// </param>
		protected internal void fset_Visible( bool _value )
		{
			FVisible = _value;
			// In transparent mode the panel window is already hidden, so the viewer is invalidated
			// in order to add or remove the overlay.
			if ( !Transparent )
				base.Visible = _value;
			else
				if ( GIS_Viewer != null )
					GIS_Viewer.Invalidate();
		} // 'fset_Visible'

		/// <summary>
		/// Handle Glow property set.
		/// </summary>
		/// <param name="_value">
		/// Value to be set.
		/// </param>
		protected internal void fset_Glow( bool _value )
		{
			if ( FGlow == _value )
				return ;

			FGlow = _value;

			doRedraw() ;
		} // 'fset_Glow'

		/// <summary>
		/// Handle Transparent property set.
		/// </summary>
		/// <param name="_value">
		/// Value to be set.
		/// </param>
		protected internal void fset_Transparent( bool _value )
		{
			// While transparent, the panel window stays hidden and the scale is drawn onto the
			// viewer's surface through PAINT events. FVisible still records the visibility that
			// was asked for.
			FTransparent = _value ;

			if ( !DesignMode ) {
				if ( FTransparent )
					base.Visible = false ;
				else
					if ( FVisible )
						base.Visible = true ;
			}


			doRedraw() ;
		} // 'fset_Transparent'

		/// <summary>
		/// Handle Dividers property set.
		/// </summary>
		/// <param name="_value">
		/// Value to be set.
		/// </param>
		protected internal void fset_Dividers( int _value )
		{
			if ( FDividers == _value )
				return ;

			// Values below 1 become 1, and values above 100 become 50. Values from 1 to 100 are
			// kept as they are.
			if ( _value < 1 )
				FDividers = 1 ;
			else
				if ( _value > 100 )
					FDividers = 50 ;
				else
					FDividers = _value ;

			doRedraw() ;

		} // 'fset_Dividers'

		/// <summary>
		/// Handle DividerColor1 property set.
		/// </summary>
		/// <param name="_value">
		/// Value to be set.
		/// </param>
		protected internal void fset_DividerColor1( System.Drawing.Color _value )
		{
			if ( FDividerColor1 == _value )
				return ;

			FDividerColor1 = _value ;

			doRedraw() ;
		} // 'fset_DividerColor1'

		/// <summary>
		/// Handle DividerColor2 property set.
		/// </summary>
		/// <param name="_value">
		/// Value to be set.
		/// </param>
		protected internal void fset_DividerColor2( System.Drawing.Color _value )
		{
			if ( FDividerColor2 == _value )
				return ;

			FDividerColor2 = _value ;

			doRedraw() ;
		} // 'fset_DividerColor2'

		/// <summary>
		/// Handle Units property get.
		/// </summary>
		/// <returns>
		/// Property value.
		/// </returns>
		protected internal DRAROVEL_CSUnits fget_Units()
		{
			return FUnits ;
		} // 'fget_Units'

		/// <summary>
        /// Handle Units property set.
        /// </summary>
        /// <param name="_value">
        /// Value to be set.
        /// </param>
        protected internal void fset_Units( DRAROVEL_CSUnits _value )
        {
			// A null unit falls back to the metric or imperial default for the system locale.
			// FUnitsEPSG is then 0, which marks "not chosen explicitly".
			if ( _value != null ) {
				FUnits = _value ;
				FUnitsEPSG = _value.EPSG ;
			}
			else {
				if ( LorlaRel.NDK.__Global.GisIsMetricSystem() )
					FUnits = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(904201) ;
				else
					FUnits = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(904202) ;
				FUnitsEPSG = 0 ;
			}

            doRedraw() ;
        } // 'fset_Units'

		/// <summary>
		/// Handle UnitsEPSG property get.
		/// </summary>
		/// <returns>
		/// Property value.
		/// </returns>
		protected internal int fget_UnitsEPSG()
		{
			return FUnitsEPSG ;
		} // 'fget_UnitsEPSG'

		/// <summary>
        /// Handle UnitsEPSG property set.
        /// </summary>
        /// <param name="_value">
        /// Value to be set.
        /// </param>
        protected internal void fset_UnitsEPSG( int _value )
        {
			DRAROVEL_CSUnits lt_unit_info ;

			// An unknown EPSG code falls back to the locale default, as a null Units does, and
			// resets UnitsEPSG to 0.
			lt_unit_info = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(_value) ;
			if ( lt_unit_info != null ) {
				FUnits = lt_unit_info ;
				FUnitsEPSG = lt_unit_info.EPSG ;
			}
			else {
				if ( LorlaRel.NDK.__Global.GisIsMetricSystem() )
					FUnits = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(904201) ;
				else
					FUnits = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(904202) ;
				FUnitsEPSG = 0 ;
			}

            doRedraw() ;
        } // 'fset_UnitsEPSG'
		#endregion

		#region ControlScale private internal methods

		/// <summary>
		/// Handle InternalName property get.
		/// </summary>
		/// <returns>
        /// Name.
        /// </returns>
		internal String fget_InternalName()
		{
			return FInternalName ;
		} // 'fget_InternalName'

		String IGIS_PrintableControl.fget_InternalName()
		{
			return fget_InternalName();

		} // 'IGIS_PrintableControl.fget_InternalName'

		/// <summary>
		/// Handle InternalName property set.
		/// </summary>
		/// <param name="_value">
		/// Value to be set.
		/// </param>
		internal void fset_InternalName( String _value )
		{
			FInternalName = _value ;
		} // 'fset_InternalName'

		void IGIS_PrintableControl.fset_InternalName( String _value )
		{
			fset_InternalName( _value ) ;
		} // 'IGIS_PrintableControl.fset_InternalName'

		/// <summary>
		/// Recalculate rule width and height and call draw code.
		/// </summary>
		internal void doRedraw(
		)
		{
			// Without a parent, nothing is invalidated. FModified stays as it is until the control
			// is placed on a form.
			if ( Parent == null )
				return ;

			// FModified makes the next REPAINT rebuild the cached bitmap, whatever isCacheValid
			// says.
			FModified = true ;

			if ( DesignMode ) {
				Update() ;
			}
			else {
				if ( GIS_Viewer != null )
					GIS_Viewer.Invalidate();
			}
		} // 'doRedraw'

		/// <summary>
		/// SubscribedEvent but only for Paint code.
		/// </summary>
		/// <param name="a">
		/// Object parameter.
		/// </param>
		internal void doPaintOpaque(
			object a
		)
		{
			// Nothing is drawn without a viewer or on an empty map.
			if ( GIS_Viewer != null ? GIS_Viewer.IsEmpty : true )
				return ;

			if ( Transparent )
				return ;

			using ( Graphics lt_g = CreateGraphics() )
				OnPaint( new PaintEventArgs( lt_g, ClientRectangle ) );
		} // 'doPaintOpaque'

		/// <summary>
		/// SubscribedEvent but only for Paint code.
		/// </summary>
		/// <param name="a">
		/// Object parameter.
		/// </param>
        /// <param name="b">
        /// If true, the cached bitmap is rebuilt when outdated.
        /// </param>
		internal void doPaintTransparent(
			object a,
            bool   b
		)
		{

			// draw only on the top of a control
			PaintContext c = default(PaintContext);
			c.owner = this;
			c._context = a ;
			object obj ;

            if ( !Transparent )
				return ;

			if ( !Visible )
				return;


			if ( GIS_Viewer != null ? GIS_Viewer.IsEmpty : true )
				return ;

			// A null context frees the cached bitmap, so the next paint has to draw it again.
			if ( c._context == null ) {
				obj = FBitmap ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
				FBitmap = ( System.Drawing.Bitmap )obj ;
				return;
			}

			c.rect = ClientRectangle;

			// The bitmap is rebuilt when it is missing, or when b asks for a refresh and the cache
			// is no longer current. PAINT events pass false and reuse any bitmap that exists, even
			// an out-of-date one, and only REPAINT checks whether it is outdated.
			if ( ( FBitmap == null )
				|| ( b && !( ( !DesignMode ) && ( !FModified ) && DRAROVEL_ControlScale.isCacheValid( ref c ) ) )
			   )
			{
				obj = FBitmap ;
				LorlaRel.RTL.__Global.FreeObject( ref obj );
				FBitmap = ( System.Drawing.Bitmap )obj ;
				FBitmap = DrawBmp(
									( System.Drawing.Bitmap   )null, // draw bitmap
									GIS_Viewer.ScaleAsFloat, // map scale
									0                        // target DPI
							  );

				if ( FBitmap == null )
					return ;

				FModified = false ;
			}

			// Direct2D targets cannot draw a GDI+ bitmap directly, so a temporary Direct2D bitmap
			// is made for each paint and disposed straight after. Its position is shifted by the
			// control's Left and Top because the target belongs to the viewer, not to this panel.
			if ( c._context is global::SharpDX.Direct2D1.RenderTarget ) {
				global::SharpDX.Direct2D1.Bitmap lt_b ;
				lt_b = DRAROVEL_ControlScale.toSharpDXBitmap( ref c, FBitmap ) ;
				try {
					(c._context as global::SharpDX.Direct2D1.RenderTarget).DrawBitmap(
						lt_b,
						(global::SharpDX.Mathematics.Interop.RawRectangleF)new global::SharpDX.RectangleF( c.rect.Left + this.Left, c.rect.Top + this.Top, this.Width, this.Height),
						1 ,
						global::SharpDX.Direct2D1.BitmapInterpolationMode.NearestNeighbor,
						(global::SharpDX.Mathematics.Interop.RawRectangleF)new global::SharpDX.RectangleF( 0, 0, this.Width, this.Height)
					) ;
				}
				finally {
					lt_b.Dispose();
				}
			}
			else {
				if ( c._context is System.Drawing.Graphics )
					( c._context as System.Drawing.Graphics ).DrawImage( FBitmap, c.rect.Left + this.Left, c.rect.Top+this.Top);
				else {
					// For any other kind of context, drawing is passed to a new instance of the
					// viewer's renderer. That instance is always freed afterwards, even if drawing
					// throws.
					DRAROVEL_RendererAbstract renderer;
					renderer = GIS_Viewer.Renderer.CreateInstance();
					try {
						renderer.OnPaintDrawTransparentControl( c._context, FBitmap, c.rect.Left + this.Left, c.rect.Top + this.Top );
					}
					finally {
						obj = renderer ;
						LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
						renderer = ( DRAROVEL_RendererAbstract )obj ;
					}
				}
			}

		} // 'doPaintTransparent'

		/// <summary>
		/// Intialize component.
		/// </summary>
		internal void initializeComponent()
		{
			components = new Container();
		}
		#endregion

		#region IDispose

		/// <inheritdoc/>
		protected override void Dispose(
			bool _disposing
		)
		{
			if ( !FDestroyed ) {
				doDestroy();
			}

			if (_disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(_disposing);
		} // 'Dispose'
		#endregion

		#region Constructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DRAROVEL_ControlScale(
		)
		{
			dz.M7xdy9o0nyDgeRAAAy( );
			Internal.gSk.t6mT() ;

			components = null;
			LorlaRel.NDK.__Global.VerifyLicense( this ) ;

			if ( LorlaRel.NDK.__Global.BitmapHelper == null )
				LorlaRel.NDK.__Global.BitmapHelper = new LorlaRel.RTL.DRAROVEL_BitmapFactoryCLR();

			initializeComponent();
			doCreate() ;

			Height               = 40;
			Width                = 185;

			FModified = false ;
		} // 'DRAROVEL_ControlScale'

		/// <summary>
		/// Create the instance.
		/// </summary>
		protected internal void doCreate(
		)
		{
			DoubleBuffered = true;
			BorderStyle = BorderStyle.FixedSingle ;

			FVisible          = true;
			FGlow         = true;
			// This goes through the property setter so that the panel window is hidden as well.
			// doRedraw is a no-op here because there is no parent yet.
			Transparent  = true;
			FDividers      = 5;
			FDividerColor1       = System.Drawing.Color.Black;
			FDividerColor2       = Color.White;
			if ( LorlaRel.NDK.__Global.GisIsMetricSystem() )
				FUnits      = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(904201);
			else
				FUnits      = LorlaRel.NDK.__Global.CSUnitsList().ByEPSG(904202);
			FUnitsEPSG     = 0;

			FBitmap           = null;
			FDestroyed      = false ;
		} // 'doCreate'

		/// <summary>
		/// Destroy the instance.
		/// </summary>
		protected internal void doDestroy(
		)
		{
			// The flag is set first, so a second Dispose call does not unsubscribe or free the
			// bitmap again.
			FDestroyed = true ;
			if ( FViewer != null )
				FViewer.UnSubscribe( this as IGIS_Subscribe ) ;

			object obj = FBitmap ;
			LorlaRel.RTL.__Global.FreeObject( ref obj );
			FBitmap = ( System.Drawing.Bitmap )obj ;
		} // 'doDestroy'
		#endregion

		#region Control methods

		/// <summary>
		/// OnPaint event - handling drawing map scale.
		/// </summary>
		/// <param name="_e">
		/// arguments of paint event
		/// </param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs _e)
		{
			Bitmap b = null ;
			try {

				if ( ( !DesignMode )
					? ( ( GIS_Viewer != null ) && ( !GIS_Viewer.IsEmpty ) )
					: true // always ok in Design Mode
				   )
				{
					// Calling the base class OnPaint
					base.OnPaint(_e);

					// Get clent rectangle
					Rectangle rc = ClientRectangle;

					// if too small - skip drawing
					if ( ( rc.Width <= 5 ) || ( rc.Height <= 5 ) )
						return ;

					// The designer has no viewer, so a sample scale of 2e-06 is used to get a
					// preview.
					if ( !DesignMode )
						b = DrawBmp( null, GIS_Viewer.ScaleAsFloat, 0 );
					else
						b = DrawBmp( null, 2e-06,    0 );

					if ( b == null )
						return ;

					_e.Graphics.DrawImage( b, rc.Left, rc.Top );
				}

			}
			finally {
				object obj = b ;
				LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				b = ( System.Drawing.Bitmap )obj ;
			}


		} // 'OnPaint'

		/// <inheritdoc/>
		public void Draw(
		)
		{
			using ( Graphics lt_g = CreateGraphics() )
				OnPaint( new PaintEventArgs( lt_g, ClientRectangle ) );
		} // 'Draw'

		/// <inheritdoc/>
		public void PrintBmp(
			DRAROVEL_Bitmap _bitmap
		)
		{
			bool lock_transparent ;

			// Transparent is restored afterwards in case drawing changes it. The bitmap is drawn
			// at the viewer's current scale and ppi.
			lock_transparent = Transparent ;
			try {
				DrawBmp(
							_bitmap.NativeBitmap as System.Drawing.Bitmap,       // target bitmap
							GIS_Viewer.ScaleAsFloat, // map scale
							0                        // forced base ppi
					   );
			}
			finally {
				Transparent = lock_transparent ;
			}
		} // 'PrintBmp'

		/// <inheritdoc/>
		public IGIS_PrintableControl CreateCopy(
		)
		{
			IGIS_PrintableControl lt_dest = new DRAROVEL_ControlScale() as IGIS_PrintableControl ;

			// The copy has to be added to the parent before properties are set, because doRedraw
			// does nothing on a control with no parent.
			Parent.Controls.Add( ( ( lt_dest as LorlaRel.NDK.WinForms.DRAROVEL_ControlScale ) ) ) ;

			( lt_dest as LorlaRel.NDK.WinForms.DRAROVEL_ControlScale ).InternalName  = this.Name   ;
			( lt_dest as LorlaRel.NDK.WinForms.DRAROVEL_ControlScale ).Visible       = false       ;

			( lt_dest as LorlaRel.NDK.WinForms.DRAROVEL_ControlScale ).GIS_Viewer    = GIS_Viewer         ;
			( lt_dest as LorlaRel.NDK.WinForms.DRAROVEL_ControlScale ).Font          = new System.Drawing.Font( this.Font, this.Font.Style ) ;
			( lt_dest as LorlaRel.NDK.WinForms.DRAROVEL_ControlScale ).ForeColor     = this.ForeColor ;
			( lt_dest as LorlaRel.NDK.WinForms.DRAROVEL_ControlScale ).Units         = Units ;
			( lt_dest as LorlaRel.NDK.WinForms.DRAROVEL_ControlScale ).UnitsEPSG     = UnitsEPSG ;

			return lt_dest ;
		} // 'CreateCopy'

		/// <inheritdoc/>
		public void FreeCopy(
			IGIS_PrintableControl _control
		) { // none
		} // 'FreeCopy'

		/// <summary>
		/// Create screenshot of a control and return refference to bitmap.
		/// </summary>
		/// <param name="_bmp">
		/// control scales bitmap
		/// </param>
		/// <param name="_scale">
		/// bitmap scale
		/// </param>
		/// <param name="_ppi">
		/// target ppi; if 0 then control's ppi will be assumed
		/// </param>
		/// <returns>
		/// Drawn bitmap.
		/// </returns>
		public System.Drawing.Bitmap DrawBmp(
			System.Drawing.Bitmap   _bmp,      // target bitmap
			double              _scale,    // map scale
			int                 _ppi       // forced base ppi
		)
		{
			ScaleContext    ap;
			Rectangle c, rct;
			DRAROVEL_Bitmap  bmp;
			int             custom_dpi ;
			bool            link_wrld ;
			DRAROVEL_RendererAbstract renderer ;
			DRAROVEL_RendererContext ctx ;
			object          obj ;

			ap = default( ScaleContext ) ;
			ap.owner=this;

			Rectangle a;
			a = default(Rectangle);
			c = a;
			if (_bmp != null)
				rct = LorlaRel.RTL.__Global.Rect(0, 0, _bmp.Width, _bmp.Height);
			else
			{
				c = ClientRectangle;
				rct = LorlaRel.RTL.__Global.Rect(0, 0, c.Width, c.Height);
			}
			// An empty rectangle returns the target unchanged, which may be null.
			if (
				(rct.Width < 1)
				|| (rct.Height < 1)
			)
				return _bmp;

			// A forced ppi disables the viewer's font scale by using 100, meaning 100 percent. The
			// designer uses 96 ppi and 100.
			if ( !DesignMode ) {
				if ( _ppi == 0 ) {
					ap.ppi = GIS_Viewer.PPI ;
					custom_dpi = GIS_Viewer.FontScale ;
				}
				else {
					ap.ppi = _ppi ;
					custom_dpi = 100 ;
				}
			}
			else {
				ap.ppi = 96 ;
				custom_dpi = 100 ;
			}

			renderer = null;
			bmp = new DRAROVEL_Bitmap(rct.Width, rct.Height);
			try
			{
				link_wrld = ( GIS_Viewer != null ) && ( GIS_Viewer.CS.EPSG != 0 );

				if ( GIS_Viewer != null )
					renderer = GIS_Viewer.Renderer.CreateInstance();
				else
					renderer = new DRAROVEL_RendererWinForms() ;

				ctx = new DRAROVEL_RendererContext() ;
				try {

					ctx.AssignBaseMap( bmp.NativeBitmap, false ) ;
					if ( !DesignMode )
						renderer.CreateContext( null, null, ctx, LorlaRel.RTL.__Global.Point(0,0), (int)LorlaRel.RTL.__Global.RoundS(rct.Width), (int)LorlaRel.RTL.__Global.RoundS( rct.Height ), ap.ppi, custom_dpi );
					else
						renderer.CreateContext( null, null, ctx, LorlaRel.RTL.__Global.Point(0,0), (int)LorlaRel.RTL.__Global.RoundS(rct.Width), (int)LorlaRel.RTL.__Global.RoundS( rct.Height ),           96,        100 );

					renderer.BeforeDraw();

					DRAROVEL_Color color_bg ;
					DRAROVEL_Color color_fg ;
					DRAROVEL_Color color_one ;
					DRAROVEL_Color color_two ;

					color_bg         = LorlaRel.RTL.__Global.GISColor(this.BackColor);
					color_fg         = LorlaRel.RTL.__Global.GISColor(ForeColor);

					color_one     = LorlaRel.RTL.__Global.GISColor( DividerColor1 );
					color_two     = LorlaRel.RTL.__Global.GISColor( DividerColor2 );

					renderer.CanvasFont.Name         = Font.Name ;
					renderer.CanvasFont.Size         = (int)LorlaRel.RTL.__Global.RoundS( Font.Size ) ;
					renderer.CanvasFont.Style        = LorlaRel.RTL.__Global.GISFontStyle( Font.Style ) ;

					string  unit_str = "";
					renderer.CanvasBrush.Color       = color_bg;
					renderer.CanvasBrush.Style       = DRAROVEL_BrushStyle.Solid;
					renderer.CanvasPen.Color         = color_bg;
					renderer.CanvasPen.Style         = DRAROVEL_PenStyle.Solid;

					// In transparent mode the background is not filled, so only the bar and label
					// are drawn over the map. In the designer the background is always filled.
					if ( !Transparent || DesignMode )
						renderer.CanvasDrawRectangle( rct ) ;

					// A scale of zero or less falls back to the viewer's current scale. If that is
					// not positive either, nothing is drawn.
					ap.scale = _scale ;
					if ( ap.scale <= 0 )
						if ( GIS_Viewer != null )
							ap.scale = GIS_Viewer.ScaleAsFloat ;

					if ( ap.scale <= 0 )
						return _bmp ;


					int table_w, szerokosc ;
					table_w	= rct.Right - rct.Left;
					szerokosc       = 2 * renderer.CanvasTextExtent("0").Y;
					// The usable bar width leaves room for about two digit heights of text and a
					// further tenth as margin. Example: a 185 px wide control with a 14 px digit
					// height gives (185 - 28) - 15 = 142.
					szerokosc       = ( table_w - szerokosc ) - ( ( table_w - szerokosc ) / 10 );
					if ( szerokosc < 5 )
						return _bmp ;

					ap.unit = FUnits;

					double length, LengthPixel ;
					length = pixelsToUnits( ref ap, szerokosc );

					// When the viewer has a coordinate system, the unit is chosen again to fit the
					// measured length, and the length is then recomputed in that unit. Without
					// one, the label is a plain number and no unit text is shown.
					if ( link_wrld ) {
						ap.unit = FUnits.AutoSelect( false, ref length ) ;
						length = pixelsToUnits( ref ap, szerokosc );
					}

					LengthPixel = roundLength( ref ap, length );
					if ( link_wrld )
						unit_str = ap.unit.AsLinear( LengthPixel * ap.unit.Factor, false ) ;
					else
						unit_str = LorlaRel.RTL.__Global.FloatToStr( LengthPixel ) ;

					// Returning here happens only after the renderer and context have been freed
					// in the finally block and bmp in the outer one. The caller's bitmap, which
					// may be null, is passed back unchanged.
					if (LengthPixel == 0)
						return _bmp ;

					// The bar width is shrunk in proportion to the rounded length, so the drawn
					// bar matches the labelled value. Example: 150 px for 2646 m rounded to 2500 m
					// gives round(150 * 2500 / 2646) = 142 px.
					szerokosc       = (int)LorlaRel.RTL.__Global.RoundS( szerokosc * LengthPixel / length );

					double k_dx;
					k_dx = (double)szerokosc / FDividers ;

					int k ;
					// The segment width is truncated, so k * FDividers can be up to FDividers - 1
					// pixels shorter than the bar width. left_bound centres this shortened bar
					// inside the rectangle.
					k = (int)LorlaRel.RTL.__Global.TruncS( k_dx ) ;

					int left_bound, i ;
					left_bound = rct.Left + ( ( ( rct.Right - rct.Left ) - ( k * FDividers ) ) / 2 );

					i = left_bound;

					int      szer, odstep,wys, odstep2;
					Point[]  points ;

					szer = renderer.CanvasTextExtent(unit_str).Y;
					// The bar height is a quarter of the label height, at least 3 px, and the gap
					// below it is an eighth, at least 2 px. The whole block of bar and label is
					// centred vertically but never placed above the top of the rectangle.
					wys = Math.Max(3, szer/4);
					odstep = Math.Max(2, szer/8);
					odstep2 = wys + odstep + szer;
					int a_top = Math.Max(rct.Top, rct.Top
						+ ((rct.Bottom - rct.Top)/2) - (odstep2/2) );

					renderer.CanvasBrush.Style = DRAROVEL_BrushStyle.Solid;
					renderer.CanvasPen.Style   = DRAROVEL_PenStyle.Solid;
					renderer.CanvasPen.LineJoin = DRAROVEL_LineJoin.Bevel;
					renderer.CanvasPen.Width   = 1;
					renderer.CanvasPen.Color   = color_fg;
					// Odd segments take DividerColor1 and even ones DividerColor2. Each segment is
					// a closed rectangle k px wide and wys px high.
					for ( int c0 = 1, d = FDividers; c0 <= d; c0++ ) {
						if ( ( ( c0 % 2 ) == 1 ) )
							renderer.CanvasBrush.Color = color_one;
						else
							renderer.CanvasBrush.Color = color_two;
						points = new Point[] { LorlaRel.RTL.__Global.Point(i, a_top),
											 LorlaRel.RTL.__Global.Point(i + k, a_top),
											 LorlaRel.RTL.__Global.Point(i + k, a_top + wys),
											 LorlaRel.RTL.__Global.Point(i, a_top + wys),
											 LorlaRel.RTL.__Global.Point(i, a_top)};
						renderer.CanvasDrawPolygon(points) ;
						i = left_bound + ( c0 * k ) ;
					}

					renderer.CanvasBrush.Color = color_bg;
					renderer.CanvasPen.Color   = renderer.CanvasBrush.Color;
					renderer.CanvasBrush.Style = DRAROVEL_BrushStyle.Clear;
					renderer.CanvasFont.Color  = color_fg;
					int wd = rct.Left;
					int sz = rct.Right-rct.Left;
					int hgt = a_top+wys;
					int yd, ysdg;
					yd = hgt + Math.Max(2, renderer.CanvasTextExtent("Ay").Y/8);
					ysdg = a_top + wys + Math.Max(2, renderer.CanvasTextExtent("Ay").Y/8) + szer;
					Rectangle rect = LorlaRel.RTL.__Global.Rect((wd + (sz - renderer.CanvasTextExtent(unit_str).X)/2),
							yd, rct.Right,
							ysdg);
					renderer.CanvasDrawText(rect, unit_str);

					renderer.AfterDraw();
					renderer.ReleaseContext() ;
				}
				finally {
					// The renderer kind is recorded even when drawing returns early, so
					// isCacheValid compares against the renderer that was used last.
					if ( renderer is LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX )
						cacheRenderer = 0 ;
					else
						cacheRenderer = 1 ;
					obj = renderer ;
					LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
					renderer = ( DRAROVEL_RendererAbstract )obj ;
					obj = ctx ;
					LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
					ctx = ( DRAROVEL_RendererContext )obj ;
				}

				// The glow uses the viewer's background colour at alpha 128. Its radius grows with
				// ppi: 5 px at 96 ppi, 10 px at 192 ppi.
				if ( Glow && Transparent ) {
					DRAROVEL_Color glow;

					if ( GIS_Viewer != null )
						glow = LorlaRel.RTL.__Global.GISColor(GIS_Viewer.BackColor);
					else
						glow = DRAROVEL_Color.White;
					glow = DRAROVEL_Color.FromARGB(
								128,
								glow.R,
								glow.G,
								glow.B
							) ;

					bmp.MakeGlowing( glow, (5 * ap.ppi / 96) ) ;
				}

				// With no target bitmap a new copy is returned, and the caller owns it and must
				// free it. Otherwise the drawing is composed into the caller's bitmap, which is
				// then returned.
				if ( _bmp == null ) {
					_bmp = new Bitmap( bmp.NativeBitmap as System.Drawing.Bitmap );
				}
				else {
					Graphics g = Graphics.FromImage(_bmp);
					try {
						g.DrawImage(bmp.NativeBitmap as System.Drawing.Bitmap, rct);
					}
					finally {
						g.Dispose() ;
					}
				}

				// cacheRect stays empty when drawing into a caller's bitmap, so a later
				// transparent paint will see the cache as outdated.
				cacheRect = c;
				cachePPI = ap.ppi;
				cacheFontScale = custom_dpi;

				if ( GIS_Viewer != null ) {
					cacheEPSG = GIS_Viewer.CS.EPSG;
					cacheScale  = GIS_Viewer.ScaleAsFloat;
					cacheViewerColor = GIS_Viewer.BackColor;
				}
				else {
					cacheEPSG = 0;
					cacheScale  = 0 ;
					cacheViewerColor = System.Drawing.Color.White;
				}

				cacheBackColor = this.BackColor;
				cacheForeColor = this.ForeColor;
				cacheFontName = this.Font.Name;
				cacheFontSize = this.Font.Size;
				cacheFontStyle = this.Font.Style;
				cacheUnitsFactor = FUnits.Factor;

			}
			finally
			{
				obj = bmp ;
				LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				bmp = ( DRAROVEL_Bitmap )obj ;
			}

			return _bmp;
		} // 'DrawBmp'

		/// <summary>
		/// Copy the control scale to the cclipboard.
		/// </summary>
		/// <param name="_scale">
		/// Scale at which map should be printed. if negative it will be calculated
		/// according to the desired extent.
		/// </param>
		public virtual void PrintClipboard(
			double _scale
		)
		{
			Bitmap bmp = null;
			try
			{
				bmp = DrawBmp(
					null,     // target bitmap
					_scale,   // map scale
					0    // forced base ppi
				);

				Clipboard.SetImage(bmp);
			}
			finally {
				object obj = bmp ;
				LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				bmp = ( System.Drawing.Bitmap )obj ;
			}
		} // 'PrintClipboard'

		/// <summary>
		/// Update the value of the control.
		/// </summary>
		public void Update(
			)
		{
			// The base Update is called only while there is no cached bitmap. The control is then
			// always painted directly.
			if ( FBitmap == null )
				base.Update() ;

			using ( Graphics lt_g = CreateGraphics() )
				OnPaint( new PaintEventArgs( lt_g, ClientRectangle ) );
		} // 'Update'

		/// <inheritdoc/>
		public void SubscribedEvent(
			Object _sender,
			Int32  _event,
			Object _context
		)
		{
			DRAROVEL_SubscribedEventType arg ;

			arg	= (DRAROVEL_SubscribedEventType)_event ;
			switch (  arg )
			{
				// The viewer is going away, so the reference is dropped without unsubscribing.
				case DRAROVEL_SubscribedEventType.DETACHING :
						FViewer = null;
						break ;

				case DRAROVEL_SubscribedEventType.OBJECT_CHANGED :
						if ( _context != null )
							doPaintOpaque( _context );
						break;

				case DRAROVEL_SubscribedEventType.PAINT :
						if ( Transparent )
							doPaintTransparent( _context, false );
						else
							doPaintOpaque( _context );
						break ;

				case DRAROVEL_SubscribedEventType.REPAINT :
						if ( Transparent )
							doPaintTransparent( _context, true );
						else
							doPaintOpaque( _context );
						break;
			}

		} // 'SubscribedEvent'
		#endregion

		#region ControlScale property public methods
		#endregion

		#region ControlScale property public properties

		/// <summary>
		/// Hold the initial state of an component passed into it by a designer.
		/// </summary>
		/// <docgen category="Miscellaneous" order="30"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string InternalName
		{
			get {
				return fget_InternalName();
			}
			set {
				fset_InternalName( value ) ;
			}
		} // 'InternalName'

		/// <inheritdoc/>
		[Browsable(false)]
		public System.Drawing.Bitmap Bitmap
		{
			get {
				return FBitmap ;
			}
		} // 'Bitmap'

		/// <summary>
		/// Controls tdhe units of a scale.
		/// </summary>
		/// <docgen category="Miscellaneous" order="30"/>
		[Browsable(false)]
		public DRAROVEL_CSUnits Units
		{
			get {
				return fget_Units();
			}
			set {
				fset_Units( value );
			}
		} // 'Units'

		/// <summary>
		/// Set GIS viewer to map display.
		/// </summary>
		/// <docgen category="Miscellaneous" order="30"/>
		public DRAROVEL_ViewerWnd GIS_Viewer
		{
			get
			{
				return FViewer ;
			}

			set {
				fset_GIS_Viewer( value ) ;
			}
		} // 'GIS_Viewer'

		/// <summary>
		/// Visibility flag.
		/// </summary>
		/// <docgen category="Miscellaneous" order="30"/>
		[DefaultValue(true)]
		public new bool Visible
		{
			get
			{
				return fget_Visible();
			}

			set
			{
				fset_Visible(value);
			}
		} // 'Visible'

		/// <summary>
		/// Number of dividers.
		/// </summary>
		/// <docgen category="Miscellaneous" order="30"/>
		[DefaultValue(5)]
		public int Dividers
		{
			get
			{
				return FDividers ;
			}

			set {
				fset_Dividers( value ) ;
			}
		} // 'Dividers'

		/// <summary>
		/// Divider color from odd index position.
		/// </summary>
		/// <docgen category="Miscellaneous" order="30"/>
		[DefaultValue(typeof(System.Drawing.Color), "Color.Black")]
		public System.Drawing.Color DividerColor1
		{
			get
			{
				return FDividerColor1 ;
			}

			set {
				fset_DividerColor1( value ) ;
			}
		} // 'DividerColor1'

		/// <summary>
		/// Divider color from even index position.
		/// </summary>
		/// <docgen category="Miscellaneous" order="30"/>
		[DefaultValue(typeof(System.Drawing.Color), "Color.White")]
		public System.Drawing.Color  DividerColor2
		{
			get
			{
				return FDividerColor2 ;
			}

			set {
				fset_DividerColor2( value ) ;
			}
		} // 'DividerColor2'

		/// <summary>
		/// If true, the scale bitmap will glow against the viewer's background.
		/// </summary>
		/// <docgen category="Miscellaneous" order="30"/>
		[DefaultValue(true)]
		public bool Glow
		{
			get
			{
				return FGlow ;
			}

			set
			{
				fset_Glow( value ) ;
			}
		} // 'Glow'

		/// <summary>
		/// If true, the control will be transparent.
		/// </summary>
		/// <docgen category="Miscellaneous" order="30"/>
		[DefaultValue(true)]
		public bool Transparent
		{
			get
			{
				return FTransparent;
			}

			set
			{
				fset_Transparent(value);
			}
		} // 'Transparent'

		/// <summary>
		/// Units EPSG code.
		/// </summary>
		/// <docgen category="Miscellaneous" order="10"/>
		public int UnitsEPSG {
			get {
				return fget_UnitsEPSG();
			}
			set {
				fset_UnitsEPSG( value );
			}
		} // 'UnitsEPSG'

		/// <summary>
		/// Event called before the component is drawn.
		/// </summary>
		/// <docgen category="Events" order="10"/>
		[Browsable(false)]
		public DRAROVEL_ControlScalePrepareEvent PrepareEvent {
			get {
				return FPrepareEvent ;
			}
			set {
				FPrepareEvent = value ;
			}
		} // 'PrepareEvent'

		#endregion

		#region static

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <param name="a">object parameter</param>
        /// <returns>True if the cached bitmap is still valid.</returns>
        internal static bool isCacheValid(
			ref PaintContext a
		)
		{
			bool ok;
			ok = true ;

			// The cache is valid only when the rectangle, the viewer's PPI, font scale, EPSG,
			// scale, renderer kind, control colours, font and unit factor all match the values
			// saved by the last DrawBmp. The viewer's back colour matters only when a glow is
			// drawn.
			if (
				(a.rect.Left != a.owner.cacheRect.Left)
				|| (a.rect.Top != a.owner.cacheRect.Top)
				|| (a.rect.Width != a.owner.cacheRect.Width)
				|| (a.rect.Height != a.owner.cacheRect.Height)
			   )
				ok = false;

			// GIS_Viewer is not checked for null here. Callers reach this only after confirming
			// that a viewer is present.
			if (ok && (
				   (a.owner.cachePPI != a.owner.GIS_Viewer.PPI)
				|| (a.owner.cacheFontScale != a.owner.GIS_Viewer.FontScale)
				|| (a.owner.cacheEPSG != a.owner.GIS_Viewer.CS.EPSG)
				|| (a.owner.cacheScale != a.owner.GIS_Viewer.ScaleAsFloat)
				|| (a.owner.Glow && a.owner.Transparent && ( a.owner.cacheViewerColor != a.owner.GIS_Viewer.BackColor ) )
			   )
			)
				ok = false;

			// cacheRenderer is 0 for SharpDX and 1 for any other renderer, so a change of renderer
			// type forces a redraw.
			if ( ok && (
				( ( ( a.owner.cacheRenderer == 0 ) && !( a.owner.GIS_Viewer.Renderer is LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX ) ) )
				||
				( ( ( a.owner.cacheRenderer == 1 ) && !( a.owner.GIS_Viewer.Renderer is DRAROVEL_RendererWinForms ) ) )
				)
			)
				ok = false;

			if (ok && (
					  (a.owner.cacheBackColor != a.owner.BackColor)
					|| (a.owner.cacheForeColor != a.owner.ForeColor)
					|| (a.owner.cacheFontName != a.owner.Font.Name)
					|| (a.owner.cacheFontSize != a.owner.Font.Size)
					|| (a.owner.cacheFontStyle != a.owner.Font.Style)
					|| (a.owner.cacheUnitsFactor != a.owner.FUnits.Factor)
			  )
			)
				ok = false;

			return ok;
		} // 'isCacheValid'

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="a">object parameter</param>
		/// <param name="b">object parameter</param>
		/// <returns>Direct2D bitmap.</returns>
		internal static global::SharpDX.Direct2D1.Bitmap toSharpDXBitmap(
			ref PaintContext a,
			System.Drawing.Bitmap b
        )
		{
			System.Drawing.Bitmap bm;
			System.Drawing.Imaging.BitmapData bmData = null;
			byte[] destData = null;
			#region if pixel format

			// The Direct2D bitmap is created as premultiplied B8G8R8A8, so the source pixels are
			// first converted to 32bpp PArgb. A converted clone is freed again once its pixels
			// have been copied.
			if ( ( b).PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppPArgb )
				bm = b;
			else
				bm = b.Clone( new Rectangle( 0, 0, ((System.Drawing.Image)b).Width, ((System.Drawing.Image)b).Height ), System.Drawing.Imaging.PixelFormat.Format32bppPArgb ) ;
			#endregion

			System.Array.Resize<byte>(ref destData, 4 * ((System.Drawing.Image)bm).Width * ((System.Drawing.Image)b).Height);
			bmData = bm.LockBits(new Rectangle(0, 0, ((System.Drawing.Image)bm).Width, ((System.Drawing.Image)bm).Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			// The copy assumes the stride equals 4 * Width, which holds for 32bpp rows. The same
			// pitch is passed to CopyFromMemory.
			System.Runtime.InteropServices.Marshal.Copy(bmData.Scan0, destData, 0, ((System.Drawing.Image)bm).Height * bmData.Stride);
			bm.UnlockBits(bmData);

			#region if pixel format

			if ( ( b).PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppPArgb ) {
				object obj = bm ;
				LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				bm = ( System.Drawing.Bitmap )obj ;
			}
			#endregion

			global::SharpDX.Direct2D1.BitmapProperties bmProps = new global::SharpDX.Direct2D1.BitmapProperties(new global::SharpDX.Direct2D1.PixelFormat(global::SharpDX.DXGI.Format.B8G8R8A8_UNorm, global::SharpDX.Direct2D1.AlphaMode.Premultiplied));
			global::SharpDX.Direct2D1.Bitmap lt_b ;
			lt_b = new global::SharpDX.Direct2D1.Bitmap( a._context as global::SharpDX.Direct2D1.RenderTarget, new global::SharpDX.Size2(Convert.ToInt32(((System.Drawing.Image)b).Width), Convert.ToInt32(((System.Drawing.Image)b).Height)), bmProps);
			lt_b.CopyFromMemory( destData, 4 * ((System.Drawing.Image)b).Width );
			System.Array.Resize<byte>(ref destData, 0);

			return lt_b ;
		} // 'toSharpDXBitmap'

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="a">object parameter</param>
		/// <param name="b">object parameter</param>
		/// <returns>Length in units.</returns>
		internal static double pixelsToUnits(
			ref ScaleContext a,
			int     b
		)
		{
			// Converts a pixel count to ground length in the chosen unit: pixels / ppi gives
			// inches, / 39.37 gives metres on paper, / scale gives ground metres, / unit Factor
			// gives units. Example: 100 px at 96 ppi and scale 1e-5 (1:100000) is
			// 100/96/39.37/1e-5 ≈ 2646 m, or about 2.65 when Factor is 1000.
			return 1.0 / a.scale / ( 39.37007874015748 * a.ppi ) * b * 1.0 / a.unit.Factor  ;
		} // 'pixelsToUnits'

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="a">object parameter</param>
		/// <param name="b">object parameter</param>
		/// <returns>Length in twips.</returns>
		internal static double pixelsToTwips(
			ref ScaleContext a,
			int     b
		)
		{
			return 1.0 * b * 1440.0 / a.ppi ;
		} // 'pixelsToTwips'

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="a">object parameter</param>
		/// <param name="b">object parameter</param>
		/// <returns>Rounded length.</returns>
		internal static double roundLength(
			ref ScaleContext a,
			double  b
		)
		{
			System.Text.StringBuilder longdouble;
			bool zero;
			bool nz;
			int i;

			// Rounds the length of one divider so that only its first significant digit stays and
			// the rest become zeros, then multiplies back by the divider count. Example: 2646 with
			// 5 dividers gives 529.2, then 500, so the total is 2500.
			longdouble = new System.Text.StringBuilder( LorlaRel.RTL.__Global.DotFloatToStr( b / a.owner.FDividers ) ) ;
			try {
				zero = true;
				nz = false;
				for( i = 0; i < longdouble.Length; i++ ) {

					// Leading zeros and the dot keep "zero" true, so in "0.00347" only the 3 stays
					// and the result is 0.003. Any other character, such as an exponent letter or
					// a minus sign, turns "zero" off and stops the digits after it from being
					// zeroed.
					switch ( longdouble[ i ] )	{
						case '0' : {
							break ;
						}

						case '1':
						case '2':
						case '3':
						case '4':
						case '5':
						case '6':
						case '7':
						case '8':
						case '9': {
							// keep only the first significant digit
							if (zero && nz)
								longdouble[ i ] = '0';
							nz = true;
							break ;
						}

						case '.': {
							break ;
						}

						default: {
							zero = false;
							break ;
						}
					}
				}

				return LorlaRel.RTL.__Global.DotStrToFloat( longdouble.ToString() ) * a.owner.FDividers;
			}
			finally {
				object obj = longdouble ;
				LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
				longdouble = ( System.Text.StringBuilder )obj ;
			}
		} // 'roundLength'
		#endregion

		#region EventHandlers
		#endregion

		#region ControlScale internal types
		/// <summary>
		/// Scale conversion parameters.
		/// </summary>
		internal struct ScaleContext
		{
			/// <summary>
			/// Map scale.
			/// </summary>
			public double scale ;
			/// <summary>
			/// DPI.
			/// </summary>
			public int ppi ;
			/// <summary>
			/// Desired unit.
			/// </summary>
			public DRAROVEL_CSUnits unit ;
			/// <summary>
			/// Outer class.
			/// </summary>
			public DRAROVEL_ControlScale owner ;
		} ;

		/// <summary>
		/// Internal structure.
		/// </summary>
		internal struct PaintContext
		{
			public Rectangle rect ;
			/// <summary>
			/// ControlScale.
			/// </summary>
			public DRAROVEL_ControlScale owner ;
			/// <summary>
			/// Object context.
			/// </summary>
			public Object _context ;
		} ;


		#endregion
	} // class ControlScale


} // namespace LorlaRel.NDK.WinForms
