/*
 * A WinForms map viewer panel that exposes designer-visible properties and events, loads its mouse
 * cursors from embedded resources, and renders the whole map off-screen into a bitmap. Most
 * properties and many events only forward to fget_/fset_ accessors or Add/Remove helpers, so their
 * storage lives elsewhere in the class. The rest keep handlers in FOn… delegate fields, which
 * paintWnd fires around its main draw. paintWnd works in a fixed order: wait for background work,
 * lock the basemap bitmap, switch off incremental paint and basemap flags, draw and composite the
 * overlays, then undo each of those steps in a finally block. gestureBegin turns a gesture's
 * screen position into client coordinates and starts gesture tracking.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

using LorlaRel.RTL;
using LorlaRel.NDK;

using SharpDX;
using SharpDX.Mathematics.Interop;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using SharpDX.DXGI;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// Window based map control.
	/// </summary>
	public partial class DRAROVEL_ViewerWnd : Panel, IGIS_Viewer, IGIS_ViewerParent, IGIS_ViewerWnd
	{
		#region Properties
		/// <summary>
		/// Kept in a plain field. loadHardwareCursors replaces it with the resource cursor only
		/// while it is null or Cursors.Default, so a user-chosen cursor survives that call.
		/// </summary>
		[System.ComponentModel.DefaultValue( typeof( Cursor ), "Default" )]
		public Cursor CursorForSunPosition
		{
			get { return cursorForSunPosition ; }
			set { cursorForSunPosition = value ; }
		}

		[System.ComponentModel.DefaultValue( typeof( Cursor ), "Default" )]
		public Cursor CursorFor3DSelect
		{
			get { return cursorFor3DSelect ; }
			set { cursorFor3DSelect = value ; }
		}

		/// <summary>
		/// DefaultValue only tells the designer which value to leave out of serialization. The
		/// value actually used comes from fget_BigExtentMargin, which this attribute does not set.
		/// </summary>
		[System.ComponentModel.DefaultValue( -10 )]
		public int BigExtentMargin
		{
			get { return fget_BigExtentMargin() ; }
			set { fset_BigExtentMargin( value ) ; }
		}

		[System.ComponentModel.DefaultValue( false )]
		public bool KeepScale
		{
			get { return fget_KeepScale() ; }
			set { fset_KeepScale( value ) ; }
		}

		[System.ComponentModel.DefaultValue( 0 )]
		public int CustomPPI
		{
			get { return fget_CustomPPI() ; }
			set { fset_CustomPPI( value ) ; }
		}

		[System.ComponentModel.DefaultValue( 100 )]
		public int FontScale
		{
			get { return fget_FontScale() ; }
			set { fset_FontScale( value ) ; }
		}

		[System.ComponentModel.DefaultValue( true )]
		public bool IncrementalPaint
		{
			get { return fget_IncrementalPaint() ; }
			set { fset_IncrementalPaint( value ) ; }
		}

		[System.ComponentModel.DefaultValue( DRAROVEL_MultiUser.Default )]
		public DRAROVEL_MultiUser MultiUserMode
		{
			get { return fget_MultiUserMode() ; }
			set { fset_MultiUserMode( value ) ; }
		}

		[System.ComponentModel.DefaultValue( 700 )]
		public int DelayedUpdate
		{
			get { return fget_DelayedUpdate() ; }
			set { fset_DelayedUpdate( value ) ; }
		}

		[System.ComponentModel.DefaultValue( 2500 )]
		public int ProgressiveUpdate
		{
			get { return fget_ProgressiveUpdate() ; }
			set { fset_ProgressiveUpdate( value ) ; }
		}

		[System.ComponentModel.DefaultValue( true )]
		public bool RestrictedDrag
		{
			get { return fget_RestrictedDrag() ; }
			set { fset_RestrictedDrag( value ) ; }
		}

		[System.ComponentModel.DefaultValue( false )]
		public bool SelectionOutlineOnly
		{
			get { return fget_SelectionOutlineOnly() ; }
			set { fset_SelectionOutlineOnly( value ) ; }
		}

		[System.ComponentModel.DefaultValue( 60 )]
		public int SelectionTransparency
		{
			get { return fget_SelectionTransparency() ; }
			set { fset_SelectionTransparency( value ) ; }
		}

		[System.ComponentModel.DefaultValue( 100 )]
		public int SelectionWidth
		{
			get { return fget_SelectionWidth() ; }
			set { fset_SelectionWidth( value ) ; }
		}

		[System.ComponentModel.DefaultValue( true )]
		public bool UseAnimations
		{
			get { return fget_UseAnimations() ; }
			set { fset_UseAnimations( value ) ; }
		}

		[System.ComponentModel.DefaultValue( true )]
		public bool UseRTree
		{
			get { return fget_UseRTree() ; }
			set { fset_UseRTree( value ) ; }
		}

		[System.ComponentModel.DefaultValue( false )]
		public bool AutoCenter
		{
			get { return fget_AutoCenter() ; }
			set { fset_AutoCenter( value ) ; }
		}

		[System.ComponentModel.DefaultValue( 75 )]
		public int MinZoomSize
		{
			get { return fget_MinZoomSize() ; }
			set { fset_MinZoomSize( value ) ; }
		}

		[System.ComponentModel.DefaultValue( DRAROVEL_ViewerMode.Select )]
		public DRAROVEL_ViewerMode Mode
		{
			get { return fget_Mode() ; }
			set { fset_Mode( value ) ; }
		}

		[System.ComponentModel.DefaultValue( MouseButtons.Left )]
		public MouseButtons ModeMouseButton
		{
			get { return fget_ModeMouseButton() ; }
			set { fset_ModeMouseButton( value ) ; }
		}

		[System.ComponentModel.DefaultValue( typeof( System.Drawing.Color ), "Color.Red" )]
		public System.Drawing.Color SelectionColor
		{
			get { return fget_SelectionColor() ; }
			set { fset_SelectionColor( value ) ; }
		}

		[System.ComponentModel.DefaultValue( typeof( System.Drawing.Color ), "Window" )]
		public System.Drawing.Color BackColor
		{
			get { return fget_BackColor() ; }
			set { fset_BackColor( value ) ; }
		}

		/// <summary>
		/// Unlike most properties here, the value is held in the class's own borderStyle field
		/// instead of being forwarded to an accessor.
		/// </summary>
		[System.ComponentModel.DefaultValue( typeof( BorderStyle ), "Fixed3D" )]
		public BorderStyle BorderStyle
		{
			get { return borderStyle ; }
			set { borderStyle = value ; }
		}
		#endregion

		#region Events
		/// <summary>
		/// Subscriptions are handed to Add/Remove helpers, so the handler lists for these events
		/// are stored outside this file's fields.
		/// </summary>
		public event DRAROVEL_BusyEvent BusyEvent
		{
			add { AddBusyEvent( value ) ; }
			remove { RemoveBusyEvent( value ) ; }
		}

		public event DRAROVEL_HelpEvent HelpEvent
		{
			add { AddHelpEvent( value ) ; }
			remove { RemoveHelpEvent( value ) ; }
		}

		public event DRAROVEL_EditorSnapPointEvent EditorSnapPointEvent
		{
			add { AddEditorSnapPointEvent( value ) ; }
			remove { RemoveEditorSnapPointEvent( value ) ; }
		}

		public event DRAROVEL_EditorPointChangeEvent EditorPointChangeEvent
		{
			add { AddEditorPointChangeEvent( value ) ; }
			remove { RemoveEditorPointChangeEvent( value ) ; }
		}

		public event DRAROVEL_EditorPointMoveEvent EditorPointMoveEvent
		{
			add { AddEditorPointMoveEvent( value ) ; }
			remove { RemoveEditorPointMoveEvent( value ) ; }
		}

		public event EventHandler ExtentChangeEvent
		{
			add { AddExtentChangeEvent( value ) ; }
			remove { RemoveExtentChangeEvent( value ) ; }
		}

		public event DRAROVEL_LayerEvent LayerAddEvent
		{
			add { AddLayerAddEvent( value ) ; }
			remove { RemoveLayerAddEvent( value ) ; }
		}

		public event DRAROVEL_LayerEvent LayerDeleteEvent
		{
			add { AddLayerDeleteEvent( value ) ; }
			remove { RemoveLayerDeleteEvent( value ) ; }
		}

		public event DRAROVEL_PaintExceptionEvent PaintExceptionEvent
		{
			add { AddPaintExceptionEvent( value ) ; }
			remove { RemovePaintExceptionEvent( value ) ; }
		}

		public event DRAROVEL_TemplateProducerEvent PasswordEvent
		{
			add { AddPasswordEvent( value ) ; }
			remove { RemovePasswordEvent( value ) ; }
		}

		public event EventHandler ProjectCloseEvent
		{
			add { AddProjectCloseEvent( value ) ; }
			remove { RemoveProjectCloseEvent( value ) ; }
		}

		public event EventHandler ProjectOpenEvent
		{
			add { AddProjectOpenEvent( value ) ; }
			remove { RemoveProjectOpenEvent( value ) ; }
		}

		public event EventHandler VisibleExtentChangeEvent
		{
			add { AddVisibleExtentChangeEvent( value ) ; }
			remove { RemoveVisibleExtentChangeEvent( value ) ; }
		}

		public event EventHandler ZoomChangeEvent
		{
			add { AddZoomChangeEvent( value ) ; }
			remove { RemoveZoomChangeEvent( value ) ; }
		}

		/// <summary>
		/// From here on, handlers are combined straight into FOn… delegate fields. paintWnd reads
		/// FOnBeforePaint, FOnBeforePaintRenderer, FOnPaintExtra, FOnAfterPaint and
		/// FOnAfterPaintRenderer, and calls each one only when it is non-null and the paint is
		/// full.
		/// </summary>
		public event EventHandler ModeChangeEvent
		{
			add { FOnModeChange += value ; }
			remove { FOnModeChange -= value ; }
		}

		public event EventHandler EditorChangeEvent
		{
			add { FOnEditorChange += value ; }
			remove { FOnEditorChange -= value ; }
		}

		public event DRAROVEL_PaintEvent BeforePaintEvent
		{
			add { FOnBeforePaint += value ; }
			remove { FOnBeforePaint -= value ; }
		}

		public event DRAROVEL_RendererEvent BeforePaintRendererEvent
		{
			add { FOnBeforePaintRenderer += value ; }
			remove { FOnBeforePaintRenderer -= value ; }
		}

		public event DRAROVEL_PaintEvent AfterPaintEvent
		{
			add { FOnAfterPaint += value ; }
			remove { FOnAfterPaint -= value ; }
		}

		public event DRAROVEL_RendererEvent AfterPaintRendererEvent
		{
			add { FOnAfterPaintRenderer += value ; }
			remove { FOnAfterPaintRenderer -= value ; }
		}

		public event DRAROVEL_RendererEvent PaintExtraEvent
		{
			add { FOnPaintExtra += value ; }
			remove { FOnPaintExtra -= value ; }
		}

		public event DRAROVEL_RendererEvent BeforeUpdateEvent
		{
			add { FOnBeforeUpdate += value ; }
			remove { FOnBeforeUpdate -= value ; }
		}

		public event DRAROVEL_RendererEvent UpdateEvent
		{
			add { FOnUpdate += value ; }
			remove { FOnUpdate -= value ; }
		}

		public event DRAROVEL_RendererEvent AfterUpdateEvent
		{
			add { FOnAfterUpdate += value ; }
			remove { FOnAfterUpdate -= value ; }
		}

		public event KeyEventHandler KeyDownEvent
		{
			add { FOnKeyDown += value ; }
			remove { FOnKeyDown -= value ; }
		}

		public event KeyPressEventHandler KeyPressEvent
		{
			add { FOnKeyPress += value ; }
			remove { FOnKeyPress -= value ; }
		}

		public event KeyEventHandler KeyUpEvent
		{
			add { FOnKeyUp += value ; }
			remove { FOnKeyUp -= value ; }
		}

		public event DRAROVEL_TapEvent TapSimpleEvent
		{
			add { FOnTapSimple += value ; }
			remove { FOnTapSimple -= value ; }
		}

		public event DRAROVEL_TapEvent TapLongEvent
		{
			add { FOnTapLong += value ; }
			remove { FOnTapLong -= value ; }
		}

		public event DRAROVEL_TapEvent TapDoubleEvent
		{
			add { FOnTapDouble += value ; }
			remove { FOnTapDouble -= value ; }
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Treats null and Cursors.Default alike as "no cursor chosen", so either one lets a custom
		/// cursor be assigned.
		/// </summary>
		internal static bool isDefaultCursor (
			Cursor cursor
		) {
			return ( cursor == null ? true : cursor == Cursors.Default ) ;
		}

		/// <summary>
		/// The ResourceManager is created on first use and stored in the context. Because the
		/// context is passed by ref, later calls reuse it. The resource must be a byte array
		/// holding cursor data, which is wrapped in a MemoryStream. If the name is missing,
		/// GetObject returns null and the MemoryStream constructor throws ArgumentNullException.
		/// </summary>
		internal static Cursor loadCursor( ref cursorsData _context, string val )
		{
			if( _context.resource_man == null )
				_context.resource_man = new ResourceManager( "LorlaRel.NDK.Properties.Resources", typeof( LorlaRel.NDK.Properties.Resources ).Assembly ) ;

			// Picks the high-resolution variant when the window's current cursor is taller than 32
			// pixels. For example, a 48-pixel cursor loads "HANDGRAB_2X" and a 32-pixel one loads
			// "HANDGRAB".
			string add = "" ;
			if( _context.wnd.Cursor.Size.Height > 32 )
				add = "_2X" ;

			var resource = _context.resource_man.GetObject( val+add ) ;
			return new Cursor( new System.IO.MemoryStream( (byte[])resource ) ) ;
		}

		internal static void loadHardwareCursors(
			ref cursorsData _context
			)
		{
			// The custom cursors are loaded on every call. Some modes share a resource (HANDPNT
			// for select, user-defined and 3D select; HANDZOOM for zoom and zoom-ex), but each
			// mode gets its own Cursor instance.
			_context.wnd.customCursorForDrag       = loadCursor( ref _context, "HANDGRAB" ) ;
			_context.wnd.customCursorForSelect       = loadCursor( ref _context, "HANDPNT" ) ;
			_context.wnd.customCursorForZoom       = loadCursor( ref _context, "HANDZOOM" ) ;
			_context.wnd.customCursorForZoomEx       = loadCursor( ref _context, "HANDZOOM" ) ;
			_context.wnd.customCursorForEdit       = loadCursor( ref _context, "HANDEDIT" ) ;
			_context.wnd.customCursorForUserDefined       = loadCursor( ref _context, "HANDPNT" ) ;
			_context.wnd.customCursorForCameraPosition       = loadCursor( ref _context, "CAMPOS" ) ;
			_context.wnd.customCursorForCameraRotation       = loadCursor( ref _context, "CAMROT" ) ;
			_context.wnd.customCursorForCameraXYZ       = loadCursor( ref _context, "CAMXYZ" ) ;
			_context.wnd.customCursorForCameraXY       = loadCursor( ref _context, "CAMXY" ) ;
			_context.wnd.customCursorForCameraZoom       = loadCursor( ref _context, "CAMZOOM" ) ;
			_context.wnd.customCursorForSunPosition       = loadCursor( ref _context, "SUNPOS" ) ;
			_context.wnd.customCursorFor3DSelect       = loadCursor( ref _context, "HANDPNT" ) ;

			// Each active cursor is overwritten only when it still counts as default, so cursors
			// the user set earlier are kept.
			if( isDefaultCursor( _context.wnd.CursorForDrag ) )
				_context.wnd.cursorForDrag    = _context.wnd.customCursorForDrag ;
			if( isDefaultCursor( _context.wnd.cursorForSelect ) )
				_context.wnd.cursorForSelect    = _context.wnd.customCursorForSelect ;
			if( isDefaultCursor( _context.wnd.cursorForZoom ) )
				_context.wnd.cursorForZoom    = _context.wnd.customCursorForZoom ;
			if( isDefaultCursor( _context.wnd.cursorForZoomEx ) )
				_context.wnd.cursorForZoomEx    = _context.wnd.customCursorForZoomEx ;
			if( isDefaultCursor( _context.wnd.cursorForEdit ) )
				_context.wnd.cursorForEdit    = _context.wnd.customCursorForEdit ;
			if( isDefaultCursor( _context.wnd.cursorForUserDefined ) )
				_context.wnd.cursorForUserDefined    = _context.wnd.customCursorForUserDefined ;
			if( isDefaultCursor( _context.wnd.cursorForCameraPosition ) )
				_context.wnd.cursorForCameraPosition    = _context.wnd.customCursorForCameraPosition ;
			if( isDefaultCursor( _context.wnd.cursorForCameraRotation ) )
				_context.wnd.cursorForCameraRotation    = _context.wnd.customCursorForCameraRotation ;
			if( isDefaultCursor( _context.wnd.cursorForCameraXYZ ) )
				_context.wnd.cursorForCameraXYZ    = _context.wnd.customCursorForCameraXYZ ;
			if( isDefaultCursor( _context.wnd.cursorForCameraXY ) )
				_context.wnd.cursorForCameraXY    = _context.wnd.customCursorForCameraXY ;
			if( isDefaultCursor( _context.wnd.cursorForCameraZoom ) )
				_context.wnd.cursorForCameraZoom    = _context.wnd.customCursorForCameraZoom ;
			if( isDefaultCursor( _context.wnd.cursorForSunPosition ) )
				_context.wnd.cursorForSunPosition    = _context.wnd.customCursorForSunPosition ;
			if( isDefaultCursor( _context.wnd.cursorFor3DSelect ) )
				_context.wnd.cursorFor3DSelect    = _context.wnd.customCursorFor3DSelect ;
		}

		/// <summary>
		/// Copies a Direct2D bitmap into a new bitmap on dxTarget, in premultiplied BGRA format and
		/// at the same pixel size. Convert.ToInt32 rounds fractional sizes to the nearest integer,
		/// with ties going to the even value: 255.5 becomes 256 and 254.5 becomes 254. The returned
		/// bitmap is a new object that the caller must release.
		/// </summary>
		internal global::SharpDX.Direct2D1.Bitmap convertBitmap(
			global::SharpDX.Direct2D1.Bitmap bmp
		)
		{
			var properties = new BitmapProperties( new global::SharpDX.Direct2D1.PixelFormat( Format.B8G8R8A8_UNorm, global::SharpDX.Direct2D1.AlphaMode.Premultiplied ) ) ;

			var _bmp = new global::SharpDX.Direct2D1.Bitmap( dxTarget, new Size2( Convert.ToInt32( bmp.Size.Width ), Convert.ToInt32( bmp.Size.Height ) ), properties ) ;
			_bmp.CopyFromBitmap( bmp ) ;

			return _bmp ;
		}

		/// <summary>
		/// Renders the viewer into _context.bmp. When _context.full is set, the user paint and
		/// renderer hooks run around the main draw. An empty viewer returns before anything is
		/// locked or changed, so no cleanup is needed on that path.
		/// </summary>
		internal static void paintWnd(
			ref paintWndData _context
		) {
			tempStore store = default( tempStore ) ;

			if( _context.wnd.oVwr.IsEmpty )
				return ;

			// Background work must finish before the basemap bitmap is locked. The lock is
			// released as the last step of the outer finally.
			_context.wnd.WaitForBackgroundProcesses() ;
			_context.wnd.basemapHelper.LockBitmap() ;

			// Incremental paint is switched off so this pass renders the whole map at once. The
			// saved value is restored in the outer finally, even if drawing throws.
			bool ip = _context.wnd.oVwr.IncrementalPaint;
			_context.wnd.oVwr.IncrementalPaint = false;

			var _renCtx = new DRAROVEL_RendererContext();
			try
			{
				// The caller's bitmap is the base target. Selection, charts and labels start as
				// null; after Draw, any of them that is non-null is blended onto the bitmap.
				_renCtx.AssignBaseMap( _context.bmp, false ) ;
				_renCtx.AssignSelection( null, true ) ;
				_renCtx.AssignCharts( null, true ) ;
				_renCtx.AssignLabels( null, true ) ;

				// Every layer flagged Basemap has the flag cleared for this pass. restoreVisiblity
				// sets the flags back in the outer finally.
				storeVisiblity( ref _context, ref store ) ;

				// Any renderer context still open is released first, because each drawing phase
				// below opens and releases its own context on the bitmap.
				_context.wnd.oRenderer.ReleaseContext(  ) ;

				// Renderer hooks run only on a full paint with a handler attached. Each one gets a
				// fresh context plus a BeforeDraw/BeginPaintInternal pair that is closed in a
				// finally.
				if( ( _context.full ) && ( _context.wnd.FOnBeforePaintRenderer != null ) )
				{
					_context.wnd.oRenderer.CreateContext(
						_context.wnd as IGIS_ViewerParent,
						_context.wnd.oVwr as IGIS_Viewer,
						_renCtx,
						__Global.Point( 0, 0 ),
						(int)__Global.RoundS( _context.bmp.Width ),
						(int)__Global.RoundS( _context.bmp.Height ),
						_context.wnd.PPI,
						_context.wnd.FontScale
					) ;
					try {
						_context.wnd.oRenderer.BeforeDraw() ;
						_context.wnd.oVwr.BeginPaintInternal() ;
						_context.wnd.oRenderer.PaintExtra( _context.wnd, null, _context.wnd.FOnBeforePaintRenderer ) ;
					}
					finally {
						_context.wnd.oVwr.EndPaintInternal() ;
						_context.wnd.oRenderer.AfterDraw() ;
					}

					_context.wnd.oRenderer.ReleaseContext(  ) ;
				}
				if( ( _context.full ) && ( _context.wnd.FOnBeforePaint != null ) )
				{
					// The GDI+ Graphics is disposed immediately after the handler returns, before
					// the renderer opens its next context on the same bitmap.
					_context.grph = Graphics.FromImage( _context.bmp ) ;
					try {
						_context.wnd.FOnBeforePaint( _context.wnd, new DRAROVEL_PaintEventArgs( _context.grph ) ) ;
					}
					finally  {
						_context.grph.Dispose() ;
					}
				}

				_context.wnd.oRenderer.CreateContext(
					_context.wnd as IGIS_ViewerParent,
					_context.wnd.oVwr as IGIS_Viewer,
					_renCtx,
					__Global.Point( 0, 0 ),
					(int)__Global.RoundS( _context.bmp.Width ),
					(int)__Global.RoundS( _context.bmp.Height ),
					_context.wnd.PPI,
					_context.wnd.FontScale
				) ;

				try {
					// The labels register is cleared before each draw.
					_context.wnd.oVwr.LabelsReg.Reset() ;

					_context.wnd.oRenderer.BeforeDraw() ;
					_context.wnd.oVwr.BeginPaintInternal() ;
					_context.wnd.Draw( _context.wnd.oRenderer, DRAROVEL_DrawMode.All ) ;
				}
				finally {
					// Everything in this finally also runs when Draw throws: the paint ends, the
					// context is released, the overlays are composited and the after-hooks fire.
					_context.wnd.oVwr.EndPaintInternal() ;
					_context.wnd.oRenderer.AfterDraw() ;
					_context.wnd.oRenderer.ReleaseContext(  ) ;

					_context.grph = Graphics.FromImage( _context.bmp ) ;
					try {
						// Overlays are blended in the order selection, charts, labels, so labels
						// end up on top. Only the selection uses SelectionTransparency; charts and
						// labels are drawn at 100.
						if( _renCtx.Selection != null )
							__Global.DrawRendererTransparentBitmap( _context.grph, _renCtx.Selection as System.Drawing.Bitmap, _context.wnd.oVwr.SelectionTransparency ) ;

						if( _renCtx.Charts != null )
							__Global.DrawRendererTransparentBitmap( _context.grph, _renCtx.Charts as System.Drawing.Bitmap, 100 ) ;

						if( _renCtx.Labels != null )
							__Global.DrawRendererTransparentBitmap( _context.grph, _renCtx.Labels as System.Drawing.Bitmap, 100 ) ;
					}
					finally {
						_context.grph.Dispose() ;
					}

					// After compositing, the hooks fire in a fixed order: PaintExtra renderer
					// hook, AfterPaint GDI+ hook, AfterPaint renderer hook. Each sees the output
					// of the ones before it.
					if( ( _context.full ) && ( _context.wnd.FOnPaintExtra != null ) )
					{
						_context.wnd.oRenderer.CreateContext(
							_context.wnd as IGIS_ViewerParent,
							_context.wnd.oVwr as IGIS_Viewer,
							_renCtx,
							__Global.Point( 0, 0 ),
							(int)__Global.RoundS( _context.bmp.Width ),
							(int)__Global.RoundS( _context.bmp.Height ),
							_context.wnd.PPI,
							_context.wnd.FontScale
						) ;
						try {
							_context.wnd.oRenderer.BeforeDraw() ;
							_context.wnd.oVwr.BeginPaintInternal() ;
							_context.wnd.oRenderer.PaintExtra( _context.wnd, null, _context.wnd.FOnPaintExtra ) ;
						}
						finally {
							_context.wnd.oVwr.EndPaintInternal() ;
							_context.wnd.oRenderer.AfterDraw() ;
						}
						_context.wnd.oRenderer.ReleaseContext(  ) ;
					}

					if( ( _context.full ) && ( _context.wnd.FOnAfterPaint != null ) )
					{
						_context.grph = Graphics.FromImage( _context.bmp ) ;
						try {
							_context.wnd.FOnAfterPaint( _context.wnd, new DRAROVEL_PaintEventArgs( _context.grph ) ) ;
						}
						finally {
							_context.grph.Dispose() ;
						}
					}

					if( ( _context.full ) && ( _context.wnd.FOnAfterPaintRenderer != null ) )
					{
						_context.wnd.oRenderer.CreateContext(
							_context.wnd as IGIS_ViewerParent,
							_context.wnd.oVwr as IGIS_Viewer,
							_renCtx,
							__Global.Point( 0, 0 ),
							(int)__Global.RoundS( _context.bmp.Width ),
							(int)__Global.RoundS( _context.bmp.Height ),
							_context.wnd.PPI,
							_context.wnd.FontScale
						) ;
						try {
							_context.wnd.oRenderer.BeforeDraw() ;
							_context.wnd.oVwr.BeginPaintInternal() ;
							_context.wnd.oRenderer.PaintExtra( _context.wnd, null, _context.wnd.FOnAfterPaintRenderer ) ;
						}
						finally {
							_context.wnd.oVwr.EndPaintInternal() ;
							_context.wnd.oRenderer.AfterDraw() ;
						}
						_context.wnd.oRenderer.ReleaseContext(  ) ;
					}
				}
			}
			finally {
				// FreeObject takes an object by ref, so the context goes through a local object
				// variable and is cast back afterwards.
				object ctx = _renCtx ;
				__Global.FreeObject( ref ctx ) ;
				_renCtx = (DRAROVEL_RendererContext)ctx ;
				// Cleanup runs in the reverse order of setup: layer flags first, then incremental
				// paint, then the bitmap unlock.
				restoreVisiblity( ref _context, ref store ) ;

				_context.wnd.oVwr.IncrementalPaint = ip;
				_context.wnd.basemapHelper.UnlockBitmap() ;
			}
		}

		/// <summary>
		/// Resizes the store to the current number of layers, records each layer's Basemap flag and
		/// clears the flags that were set. Items are cast to DRAROVEL_Layer, so each item is
		/// expected to be a layer.
		/// </summary>
		internal static void storeVisiblity(
			ref paintWndData _context,
			ref tempStore store
		) {
			int i ;

			int count = _context.wnd.oVwr.Items.Count ;
			Array.Resize( ref store.basemap_store, count );
			for( i = 0 ; i < _context.wnd.oVwr.Items.Count ; i++ )
			{
				store.basemap_store[i] = ( _context.wnd.oVwr.Items[i] as DRAROVEL_Layer).Basemap ;
				if( store.basemap_store[i] )
					( _context.wnd.oVwr.Items[i] as DRAROVEL_Layer).Basemap = false ;
			}
		}

		internal static void restoreVisiblity(
			ref paintWndData _context,
			ref tempStore store
		) {
			int i ;
			// If paintWnd failed before storeVisiblity ran, the default store has no array, and
			// this returns without touching any layer.
			if( store.basemap_store == null )
				return;

			// Only flags recorded as true are set back, so layers that were not basemaps stay
			// unchanged. The index assumes Items has the same count as when the flags were stored.
			for( i = 0 ; i < _context.wnd.oVwr.Items.Count ; i++ )
			{
				if( store.basemap_store[i] )
					( _context.wnd.oVwr.Items[i] as DRAROVEL_Layer).Basemap = store.basemap_store[i] ;
			}
		}

		/// <summary>
		/// Starts a gesture. It cancels any pending update, records the start point in client
		/// coordinates, saves the gesture argument as the starting distance and notifies the
		/// helper. When View3D is on, the 3D viewer is notified as well.
		/// </summary>
		internal static void gestureBegin(
			ref gestureData _context
		) {
			System.Drawing.Point sp = new System.Drawing.Point();

			_context.wnd.helper.UpdateCancel() ;

			// The gesture location is in screen coordinates and is truncated to int before
			// PointToClient converts it. For example, screen (500,300) with the client origin at
			// screen (200,100) gives client (300,200).
			sp.X = (int)_context.gi.ptsLocation.x ;
			sp.Y = (int)_context.gi.ptsLocation.y ;
			sp = _context.wnd.PointToClient( sp );

			_context.wnd.trackGestureStart( sp.X, sp.Y ) ;

			// ullArguments is cast to int, so any value above Int32.MaxValue does not keep its
			// size when stored as the gesture distance.
			_context.wnd.gestureDistance = (int)_context.gi.ullArguments ;
			_context.wnd.helper.GestureBegin() ;

			if( _context.wnd.View3D )
				_context.wnd.oViewer3D.GestureBegin() ;
		}
		#endregion
	}
}
