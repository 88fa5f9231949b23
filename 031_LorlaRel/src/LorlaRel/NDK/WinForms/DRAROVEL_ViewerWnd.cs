/*
 * Hosts a map viewer (oVwr) in a WinForms Panel. The IGIS_Viewer property accessors pass through
 * to oVwr, while the panel itself owns the render targets, cursors and touch gestures. A map
 * update runs through doHelperUpdate. It prepares renderContextMain for the chosen backend
 * (Direct2D, Skia or GDI+), draws through oRenderer and hands the resulting base map to a helper
 * run. doHelperNotify then copies that bitmap into paintBitmap and repaints, and
 * doHelperNotifySync carries that call onto the UI thread. Gesture setup reads per-mode metadata
 * flags and registers them with the window, processGesture checks the same flags when messages
 * arrive, and Skia drawing must be bracketed by lockSkiaBitmap and unlockSkiaBitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using SharpDX.Direct2D1;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   Default window map control.
	/// </summary>
	[ToolboxItem( true )]
	[ToolboxBitmap( typeof( DRAROVEL_ViewerWnd ) )]
	[Description("Window based map control.")]
	public partial class DRAROVEL_ViewerWnd : Panel, IGIS_Viewer, IGIS_ViewerParent, IGIS_ViewerWnd
	{
		internal    int                 marginLeft;
		internal    int                 marginTop;
		/// <summary>
		/// Underlying viewer. The IGIS_Viewer accessors read or write it directly, and
		/// doHelperUpdate draws only while its ViewerParent is this control.
		/// </summary>
		internal    DRAROVEL_Viewer         oVwr;
		/// <summary>
		/// Renderer that draws into renderContextMain. doHelperUpdate casts it to the SharpDX
		/// renderer whenever useDirectX is set, so the renderer type must match that flag.
		/// </summary>
		internal    DRAROVEL_RendererAbstract oRenderer;
		/// <summary>
		/// Holds the visible extent, gesture state and update cancelling that this class relies on.
		/// </summary>
		internal    DRAROVEL_ViewerWndHelper helper;
		internal    DRAROVEL_BasemapHelper  basemapHelper;
		internal    DRAROVEL_GraticuleHelper graticuleHelper;
		internal    DRAROVEL_Graticule      oGraticule;
		internal    bool                stateFlag1;
		/// <summary>
		/// useDirectX is tested before useSkia when drawing and when copying bitmaps, so Direct2D
		/// wins if both are set. createRenderTargets would still build both targets in that case.
		/// </summary>
		internal    bool                useDirectX;
		internal    bool                stateFlag2;
		internal    bool                useSkia;
		internal    bool                stateFlag3;

		/// <summary>
		/// Factory used to build dxTarget and passed to renderContextMain for each Direct2D update.
		/// </summary>
		internal    Factory             d2dFactory;
		internal    HwndRenderTargetProperties   dxHwndProperties;
		internal    RenderTargetProperties            dxTargetProperties;
		/// <summary>
		/// Window render target tied to the control handle. While it is null, doHelperUpdate
		/// returns before drawing in Direct2D mode.
		/// </summary>
		internal    WindowRenderTarget  dxTarget;
		/// <summary>
		/// Premultiplied 32-bit GDI+ bitmap at canvas size whose locked pixels Skia draws into.
		/// </summary>
		internal    System.Drawing.Bitmap           skiaBitmap;

		/// <summary>
		/// Surface and canvas exist only between lockSkiaBitmap and unlockSkiaBitmap.
		/// </summary>
		internal    object              skiaSurface;
		internal    object              skiaCanvas;
		/// <summary>
		/// Copy of the last finished frame, made in the backend's own format by doHelperNotify.
		/// paintBitmapReady is raised once it has been replaced.
		/// </summary>
		internal    object              paintBitmap;
		internal    bool                paintBitmapReady;
		/// <summary>
		/// Partial frame shown during a running update. doHelperNotify sets it from the base map,
		/// and doHelperUpdate clears it at start and end.
		/// </summary>
		internal    object              progressiveBitmap;
		/// <summary>
		/// Context shared by every update pass and rebuilt in each doHelperUpdate, which is why
		/// that method blocks re-entry.
		/// </summary>
		internal    DRAROVEL_RendererContext           renderContextMain;
		internal    DRAROVEL_RendererContext           renderContextProgressive;
		internal    int                 contextValue;
		internal    DRAROVEL_RendererContext           renderContextFinal;
		internal    object              objectValue1;
		internal    global::SharpDX.Direct2D1.Bitmap dxBitmap1;
		internal    object              objectValue2;
		internal    System.Guid              contextGuid;
		internal    global::SharpDX.Direct2D1.Bitmap dxBitmap2;
		internal    global::SharpDX.Direct2D1.Bitmap dxBitmap3;
		internal    object              objectValue3;
		internal    object              objectValue4;
		internal    System.Drawing.Bitmap           gdiBitmap;

		/// <summary>
		/// Cursor size class (32 or 64) the cursors were last prepared for. Cursors are rebuilt
		/// whenever the current cursor implies a different class.
		/// </summary>
		internal    int                 cursorSize;
		internal    bool                inUpdate;
		internal    bool                stateFlag4;
		internal    int                 intValue1;
		/// <summary>
		/// 2D interaction mode. It selects the cursor and which AllGestures flag decides pan and
		/// zoom.
		/// </summary>
		internal    DRAROVEL_ViewerMode             viewerMode;
		internal    DRAROVEL_Viewer3DMode           viewer3DMode;

		internal    MouseButtons        mouseButtons;
		internal    bool                stateFlag5;
		internal    bool                stateFlag6;
		internal    bool                stateFlag7;
		internal    System.Windows.Forms.Cursor   stdCursor1,	stdCursor2,	stdCursor3,	stdCursor4,  stdCursor5,
			   stdCursor6,	stdCursor7,	stdCursor8,	stdCursor9,	stdCursor10,
			   stdCursor11,	stdCursor12,	stdCursor13;
		internal    bool                stateFlag8;
		internal    System.Drawing.Color            drawingColor1;
		internal    IGIS_Viewer3D             oViewer3D;

		internal    bool                stateFlag9,	stateFlag10,	stateFlag11;
		internal    int                 intValue2;
		internal    bool                stateFlag12,	stateFlag13,	stateFlag14;

		/// <summary>
		/// Per-mode gesture permissions read from metadata by configureGestures and
		/// configureGestures3D and tested by the is...Enabled checks.
		/// </summary>
		internal    bool                dragAllGestures;
		internal    bool                zoomAllGestures;
		internal    bool                selectAllGestures;
		internal    bool                editAllGestures;
		internal    bool                cameraPositionAllGestures;
		internal    bool                cameraXYZAllGestures;
		internal    bool                cameraXYAllGestures;
		internal    bool                cameraRotationAllGestures;
		internal    bool                sunPositionAllGestures;
		internal    bool                zoom3DAllGestures;
		internal    bool                select3DAllGestures;
		internal    DRAROVEL_ViewerMode             viewerModeSaved;

		/// <summary>
		/// Handler fields behind the control's events. doHelperUpdate raises the three update
		/// events, and doTap dispatches the tap events.
		/// </summary>
		protected internal System.EventHandler                      FOnModeChange;
		protected internal System.EventHandler                      FOnEditorChange;
		protected internal DRAROVEL_PaintEvent                          FOnBeforePaint;
		protected internal DRAROVEL_RendererEvent                       FOnBeforePaintRenderer;
		protected internal DRAROVEL_PaintEvent                          FOnAfterPaint;
		protected internal DRAROVEL_RendererEvent                       FOnAfterPaintRenderer;
		protected internal DRAROVEL_RendererEvent                       FOnPaintExtra;
		protected internal DRAROVEL_RendererEvent                       FOnBeforeUpdate;
		/// <summary>
		/// When assigned, FOnUpdate replaces the built-in Draw call rather than running alongside
		/// it.
		/// </summary>
		protected internal DRAROVEL_RendererEvent                       FOnUpdate;
		protected internal DRAROVEL_RendererEvent                       FOnAfterUpdate;
		protected internal System.Windows.Forms.KeyEventHandler     FOnKeyDown;
		protected internal System.Windows.Forms.KeyPressEventHandler FOnKeyPress;
		protected internal System.Windows.Forms.KeyEventHandler     FOnKeyUp;
		protected internal LorlaRel.RTL.DRAROVEL_TapEvent               FOnTapSimple;
		protected internal LorlaRel.RTL.DRAROVEL_TapEvent               FOnTapLong;
		protected internal LorlaRel.RTL.DRAROVEL_TapEvent               FOnTapDouble;

		/// <summary>
		/// mousePosition is the current pointer point. lastMousePosition holds the previous one, or
		/// int.MinValue when unknown.
		/// </summary>
		internal    System.Drawing.Point            mousePosition;
		internal    System.Drawing.Point            lastMousePosition;
		internal    int                 intValue3;
		internal    double              doubleValue1;
		internal    System.Windows.Forms.Cursor   userCursor1,	userCursor2,	userCursor3,	userCursor4,  userCursor5,
			   userCursor6,	userCursor7,	userCursor8,	userCursor9,	userCursor10,
			   userCursor11,	userCursor12,	userCursor13,	userCursor14;
		internal    System.Drawing.Color            drawingColor2;
		internal    bool                stateFlag15;
		private     BorderStyle         borderStyle;

		internal
			void setMousePosition
				(
					 int a,
					 int b
				)
		{
			mousePosition.X = a;
			mousePosition.Y = b;
			// int.MinValue marks the previous position as unknown, since no window coordinate
			// takes that value.
			lastMousePosition.X = int.MinValue;
			lastMousePosition.Y = int.MinValue;
		}

		internal
			void updateCursor(
				)
		{
			int size ;

			// The designer never gets cursor changes.
			if ( this.DesignMode )
				return;

			// The cursor is left unchanged while the viewer is busy or painting.
			if ( IsBusy || InPaint )
				return;

			// Size class comes from the current cursor height: up to 32 pixels gives 32, anything
			// taller gives 64. A 48-pixel cursor therefore yields 64.
			if ( this.Cursor.Size.Height <= 32 )
				size = 32 ;
			else
				size = 64 ;

			// prepareCursors runs only when the class changes, and cursorSize records the new
			// class afterwards.
			if ( this.cursorSize != size ) {
				this.prepareCursors() ;
				this.cursorSize = size ;
			}

			// In 3D the cursor follows viewer3DMode instead of viewerMode.
			if ( this.View3D ) {
				updateCursor3D() ;
				return ;
			}

			switch ( viewerMode ) {
				case DRAROVEL_ViewerMode.Drag : this.Cursor = this.CursorForDrag ;
											break ;
				case DRAROVEL_ViewerMode.Select:   this.Cursor = this.CursorForSelect ;
											break;
				case DRAROVEL_ViewerMode.Zoom : this.Cursor = this.CursorForZoom ;
											break ;
				case DRAROVEL_ViewerMode.ZoomEx: this.Cursor = this.CursorForZoomEx;
											break ;
				case DRAROVEL_ViewerMode.Edit : this.Cursor = this.CursorForEdit ;
											break ;
				case DRAROVEL_ViewerMode.UserDefined:
											this.Cursor = this.CursorForUserDefined ;
											break ;
				// Other modes keep whatever cursor is currently set.
				default:
					break;
			}

			IntPtr hwnd = this.Handle ;
		}

		internal
			void updateCursor3D(
			)
		{
			switch ( this.viewer3DMode ) {
				case DRAROVEL_Viewer3DMode.CameraPosition :
												this.Cursor = this.CursorForCameraPosition ;
												break ;
				case DRAROVEL_Viewer3DMode.CameraRotation :
												this.Cursor = this.CursorForCameraRotation ;
												break ;
				case DRAROVEL_Viewer3DMode.CameraXYZ :
												this.Cursor = this.CursorForCameraXYZ ;
												break ;
				case DRAROVEL_Viewer3DMode.CameraXY :
												this.Cursor = this.CursorForCameraXY ;
												break ;
				case DRAROVEL_Viewer3DMode.Zoom:
												this.Cursor = this.CursorForCameraZoom;
												break ;
				case DRAROVEL_Viewer3DMode.SunPosition:
												this.Cursor = this.CursorForSunPosition;
												break ;
				case DRAROVEL_Viewer3DMode.Select:
												this.Cursor = this.CursorForSelect;
												break ;
				default:
					break;
			}

			IntPtr hwnd = this.Handle ;
		}

		internal
			bool isPanGestureEnabled(
			)
		{
			bool RESULT ;

			// Pan is allowed only in Select, Drag or Zoom mode, and only when that mode's flag is
			// set; Edit and UserDefined never pan here. For example, Drag with dragAllGestures
			// false returns false.
			if ( (   ( ( ( this.viewerMode == DRAROVEL_ViewerMode.Select ) && ( this.selectAllGestures ) ) || ( this.viewerMode == DRAROVEL_ViewerMode.Drag ) && ( this.dragAllGestures ) ) || ( this.viewerMode == DRAROVEL_ViewerMode.Zoom ) && ( this.zoomAllGestures ) ) )
				RESULT = true ;
			else
				RESULT = false ;
			return RESULT ;
		}

		internal
			bool isZoomGestureEnabled(
			)
		{
			bool RESULT ;

			// Zoom uses the pan rule plus Edit mode: Select, Edit, Drag or Zoom, each gated by its
			// own flag.
			if ( (   ( (  ( ( this.viewerMode == DRAROVEL_ViewerMode.Select ) && ( this.selectAllGestures ) ) || ( ( this.viewerMode == DRAROVEL_ViewerMode.Edit ) && ( this.editAllGestures ) ) ) || ( this.viewerMode == DRAROVEL_ViewerMode.Drag ) && ( this.dragAllGestures ) ) || ( this.viewerMode == DRAROVEL_ViewerMode.Zoom ) && ( this.zoomAllGestures ) ) )
				RESULT = true ;
			else
				RESULT = false ;
			return RESULT ;
		}

		internal
			bool isPanGesture3DEnabled(
			)
		{
			bool RESULT ;

			// 3D pan is limited to Select and Zoom modes, so camera and sun modes never receive
			// pan gestures.
			if ( (    (     ( this.viewer3DMode == DRAROVEL_Viewer3DMode.Select) && ( this.select3DAllGestures ) ) || ( this.viewer3DMode == DRAROVEL_Viewer3DMode.Zoom ) && ( this.zoom3DAllGestures ) ) )
				RESULT = true ;
			else
				RESULT = false ;
			return RESULT ;
		}

		internal
			bool isZoomGesture3DEnabled(
			)
		{
			bool RESULT ;

			// 3D zoom is allowed in each of the seven listed 3D modes, provided that mode's flag
			// is set.
			if (    ( ( this.viewer3DMode == DRAROVEL_Viewer3DMode.Select         ) && ( this.select3DAllGestures       ) )
				 || ( ( this.viewer3DMode == DRAROVEL_Viewer3DMode.Zoom           ) && ( this.zoom3DAllGestures         ) )
				 || ( ( this.viewer3DMode == DRAROVEL_Viewer3DMode.CameraXY       ) && ( this.cameraXYAllGestures       ) )
				 || ( ( this.viewer3DMode == DRAROVEL_Viewer3DMode.CameraXYZ      ) && ( this.cameraXYZAllGestures      ) )
				 || ( ( this.viewer3DMode == DRAROVEL_Viewer3DMode.CameraPosition ) && ( this.cameraPositionAllGestures ) )
				 || ( ( this.viewer3DMode == DRAROVEL_Viewer3DMode.CameraRotation ) && ( this.cameraRotationAllGestures ) )
				 || ( ( this.viewer3DMode == DRAROVEL_Viewer3DMode.SunPosition    ) && ( this.sunPositionAllGestures    ) )
			   )
				RESULT = true ;
			else
				RESULT = false ;
			return RESULT ;
		}

		internal void doHelperUpdate(
				object               _sender    ,
				DRAROVEL_ViewerWndHelperRun _hlp
			)
		{

			// Returns without drawing when the viewer is attached to a different parent.
			if ( ( (object)this.oVwr.ViewerParent != (object)this ) )
				return ;

			// Windows narrower or shorter than 5 pixels are not drawn.
			if ( ( this.Width < 5 ) || ( this.Height < 5 ) )
				return ;

			// In 3D the whole-map update goes to the 3D viewer and the 2D pipeline below is
			// skipped.
			if ( this.View3D ) {
				this.Viewer3D.UpdateWholeMap();
				return ;
			}

			if ( ( ( this.Width < 1 ) || ( this.Height < 1 ) ) )
				return ;

			// Guards against re-entry: the progressive helper can pump messages during drawing,
			// and a nested update would rebuild the shared renderContextMain mid-draw.
			if ( this.inUpdate )
				return ;
			this.inUpdate = true ;

			try
			{
				// Extent is fixed and the hourglass prepared before the context is cleared. The
				// outer finally releases the hourglass and clears inUpdate even on the early
				// returns below.
				this.helper.SetVisibleExtent() ;
				this.HourglassPrepare() ;
				renderContextMain.Clear();

				if ( this.useDirectX ) {
					// Direct2D cannot draw without a target. This return still runs the outer
					// finally.
					if ( this.dxTarget == null )
						return ;
					renderContextMain.AssignDrawContext(this.d2dFactory, null, this.dxTarget);
				}

				// Drops any partial frame left by a previous run.
				progressiveBitmap = null;
				try {
					// The helper learns the size and extent, and the context keeps it so drawing
					// can report progress. An empty viewer returns here, yet the inner finally
					// still passes the base map to _hlp unless the run must break.
					_hlp.Prepare( this.Width, this.Height, this.VisibleExtent ) ;
					renderContextMain.ProgressiveHelper = _hlp   ;
					if ( this.oVwr.IsEmpty == true )
						return ;

					renderContextMain.AssignBaseMap  ( null, true ) ;
					renderContextMain.AssignSelection( null, true ) ;
					renderContextMain.AssignCharts  ( null, true ) ;
					renderContextMain.AssignLabels  ( null, true ) ;

					// The previous renderer context is released before a new one is created at
					// full control size, origin (0,0), current PPI and font scale. The Direct2D
					// path goes through CreateContextEx of the SharpDX renderer.
					this.oRenderer.ReleaseContext() ;

					if ( this.useDirectX )
						( this.oRenderer as LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX ).CreateContextEx(
																					this as IGIS_ViewerParent,
																					this.oVwr    as IGIS_Viewer,
																					renderContextMain,
																					LorlaRel.RTL.__Global.Point(0,0),
																					this.Width ,
																					this.Height ,
																					this.PPI,
																					this.FontScale
																				);
					else

					if ( this.useSkia )
						this.oRenderer.CreateContext(
													this              as IGIS_ViewerParent,
													this.oVwr as IGIS_Viewer,
													renderContextMain,
													LorlaRel.RTL.__Global.Point( 0,0 ),
													this.Width ,
													this.Height ,
													this.PPI ,
													this.FontScale
												);
					else

						this.oRenderer.CreateContext( this as IGIS_ViewerParent,
												this.oVwr as IGIS_Viewer,
												renderContextMain,
												LorlaRel.RTL.__Global.Point(0,0),
												this.Width ,
												this.Height ,
												this.PPI ,
												this.FontScale
											);

					// Labels reset and BeforeDraw come before BeginPaintInternal. The finally
					// pairs EndPaintInternal and AfterDraw with them, and raises FOnAfterUpdate,
					// even if a handler or Draw throws.
					try {
						this.oVwr.LabelsReg.Reset() ;
						this.oRenderer.BeforeDraw() ;
						this.oVwr.BeginPaintInternal()  ;

						// Every event and the fallback Draw use DrawMode.AllExceptTop.
						if ( this.FOnBeforeUpdate != null )
							this.FOnBeforeUpdate( this,
										   new DRAROVEL_RendererEventArgs( this.oRenderer, DRAROVEL_DrawMode.AllExceptTop)
										) ;
						if ( this.FOnUpdate != null )
							this.FOnUpdate( this,
										   new DRAROVEL_RendererEventArgs( this.oRenderer, DRAROVEL_DrawMode.AllExceptTop)
										);
						else
							Draw( this.oRenderer, DRAROVEL_DrawMode.AllExceptTop
										);
					}
					finally {
						if ( this.FOnAfterUpdate != null )
							this.FOnAfterUpdate( this,
								   new DRAROVEL_RendererEventArgs( this.oRenderer, DRAROVEL_DrawMode.AllExceptTop)
										);
						this.oVwr.EndPaintInternal();
						this.oRenderer.AfterDraw() ;
					}
				}
				finally {
					// The helper and partial frame are detached first. Unless the run was told to
					// break, _hlp receives the base map and DoSynchronize(true) is called.
					renderContextMain.ProgressiveHelper =  null    ;
					progressiveBitmap = null                ;
					if ( !_hlp.MustBreak() ) {
						_hlp.Bitmap = (object)renderContextMain.BaseMap ;
						_hlp.DoSynchronize(true) ;
					}

					// Draw context is cleared only after _hlp has received the base map.
					renderContextMain.ClearDrawContext() ;
				}
			}
			finally
			{
				this.inUpdate = false ;
				this.HourglassRelease() ;

				// Subscribers get code 1 for every pass that got past the re-entry guard,
				// including early returns inside it.
				NotifySubscribers( 1, this ) ;
			}
		}

		internal
			void doHelperNotify(
				object               _sender,
				DRAROVEL_ViewerWndHelperRun _hlp,
				bool                _done
			)
		{
			// Finished run: the old paintBitmap is freed, then replaced by a copy of the helper's
			// bitmap made by the active backend, or null when the helper has none.
			if ( _done ) {
				System.Object __old = this.paintBitmap ;
				LorlaRel.RTL.__Global.FreeObject( ref __old ) ;
				this.paintBitmap = __old ;

				if ( _hlp.Bitmap != null ) {
					if ( this.useDirectX )
						this.paintBitmap = this.copyBitmapSharpDX( _hlp.Bitmap as global::SharpDX.Direct2D1.Bitmap ) ;
					else

						if ( this.useSkia )
							this.paintBitmap = this.oRenderer.OnPaintCopyBitmap( _hlp.Bitmap ) ;
					else
						this.paintBitmap = new System.Drawing.Bitmap( _hlp.Bitmap as System.Drawing.Bitmap ) ;
				} else
					this.paintBitmap = null ;

				// helper.Reset runs before paintBitmapReady is raised and the repaint is
				// requested.
				this.helper.Reset( _hlp );

				this.paintBitmapReady = true ;
				this.ControlRepaint();
			}
			else {
				// Unfinished run: renderer output is flushed and the shared base map shown as the
				// progressive frame. Pending messages are then processed so the repaint appears
				// while drawing continues.
				this.oRenderer.Flush();

				this.progressiveBitmap = this.renderContextMain.BaseMap ;
				this.ControlRepaint();
				this.ControlProcessMessages() ;
			}
		}

		internal
			void doHelperNotifySync(
				object               _sender     ,
				DRAROVEL_ViewerWndHelperRun _hlp        ,
				bool                _done
			)
		{
			// Invoke runs doHelperNotify synchronously on the UI thread. The call is dropped in
			// design mode or before the handle exists.
			if ( ( this.DesignMode == false ) && ( this.IsHandleCreated == true ) )
				this.Invoke( new Internal.dlgDRAROVEL_ViewerWndNotify( this.doHelperNotify ), new object[]{
								_sender     ,
								_hlp        ,
								_done
							}) ;
		}

		internal
			DRAROVEL_PointerMode getPointerMode()
		{
			// Defaults to Mouse. When the top 24 bits of the extra info equal the fixed signature,
			// bit 0x80 chooses Touch if set and Pen if clear. For example, 0xFF515780 gives Touch
			// and 0xFF515700 gives Pen.
			DRAROVEL_PointerMode result = DRAROVEL_PointerMode.Mouse ;
			IntPtr inf = LorlaRel.RTL.__Global.GetMessageExtraInfo();

			if ( ( ( long )( (long)inf & 0xFFFFFF00 ) == 0xFF515700 ) ) {
				if ( ( ( long )( (long)inf & 0x80 ) == 0x80 ) )
					result = DRAROVEL_PointerMode.Touch;
				else
					result = DRAROVEL_PointerMode.Pen;
			}

			return result;
		}

		internal
			void doTap(
				object _sender
			)
		{
			// Buttons are checked Left, Right, Middle, and each pressed one overwrites the last.
			// Left and Right together therefore yield Right.
			MouseButtons but   = MouseButtons.None;
			Keys         keys     = Keys.None;
			switch (helper.GestureState.Left)
			{

				case( true) :
								{
									but = MouseButtons.Left;
									break;

								}
				default:
				{
					break;
				}
			}

			switch (helper.GestureState.Right)
			{

				case( true) :
								{
									but = MouseButtons.Right;
									break;

								}
				default:
				{
					break;
				}
			}

			switch (helper.GestureState.Middle)
			{

				case( true) :
								{
									but = MouseButtons.Middle;
									break;

								}
				default:
				{
					break;
				}
			}

			// Modifier keys accumulate as flags, unlike the single button.
			if (helper.GestureState.Shift)
				keys |= Keys.Shift;

			if (helper.GestureState.Alt)
				keys |= Keys.Alt;

			if (helper.GestureState.Ctrl)
				keys |= Keys.Control;

			// Tap position is the gesture's down point rounded to whole pixels.
			var e = new DRAROVEL_TapEventArgs(but, keys, LorlaRel.RTL.__Global.RoundS
					(helper.GestureState.DownX), LorlaRel.RTL.__Global.RoundS(helper.GestureState.DownY));

			// DownCount picks the event: 1 raises single, 2 double and 3 long; any other count
			// raises nothing.
			switch (helper.GestureState.DownCount)
			{

				case( 1) :
								{
									OnTapSingle(e);

									break;

								}

				case( 2) :
								{
									OnTapDouble(e);

									break;

								}

				case( 3) :
								{
									OnTapLong(e);

									break;

								}
				default:
				{
					break;
				}
			}

		}

		internal
			void doGraticuleDraw(
				object               _sender     ,
				DRAROVEL_RendererEventArgs _e
			)
		{
			// Graticule is drawn at control size from the helper's original rect, its rect scaled
			// by 1 and the current extent.
			this.graticuleHelper.Draw( _e.Renderer, this.Width, this.Height, this.helper.OriginalRect, this.helper.ScaledRect(1), this.helper.ActualExtent() ) ;
			return ;
		}

		internal
			void drawToBitmap(
				 System.Drawing.Bitmap      _bitmap    ,
				 DRAROVEL_Extent _extent    ,
				ref double _scale     ,
				bool        _full
			)
		{
			// A null bitmap is ignored.
			if ( _bitmap == null )
				return            ;

			Graphics gr          ;
			// Clears the bitmap to the viewer's background color before painting.
			gr = Graphics.FromImage( _bitmap ) ;
			try {
				gr.Clear( System.Drawing.Color.FromArgb( (int)this.oVwr.Color.ARGB ) ) ;
			}
			finally {
				gr.Dispose() ;
			}

			// Visible extent is swapped for _extent during painting and restored in finally, even
			// if paintTo throws.
			var oldext = this.VisibleExtent ;
			try {
				this.VisibleExtent = _extent ;
				// Scale is applied only above 1e-10, but the scale in effect is always written
				// back. Passing 0 therefore returns the scale reached after _extent was set.
				if ( _scale > 0.0000000001 )
					this.ScaleAsFloat  = _scale  ;
				this.paintTo( _bitmap, _full ) ;
				_scale = this.ScaleAsFloat ;
			}
			finally {
				this.VisibleExtent = oldext ;
			}
			return ;
		}

		internal
			bool configureGestures()
		{
			// Select and Edit allow all gestures unless metadata says otherwise, while Drag and
			// Zoom need their flag set to true.
			this.dragAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Mode.Drag.AllGestures",false);
			this.zoomAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Mode.Zoom.AllGestures",false);
			this.selectAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Mode.Select.AllGestures",true);
			this.editAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Mode.Edit.AllGestures",true);

			// One entry per gesture ID. Pan and zoom follow the current mode, while rotate,
			// two-finger tap and press-and-tap always get dwWant 0. The table reflects the mode at
			// call time, so it needs calling again after a mode change.
			GESTURECONFIG[] gestureConfig  = null;
			Array.Resize<GESTURECONFIG>(ref gestureConfig, 5);

			gestureConfig[0].dwID = 4; // GID_PAN
			if (this.isPanGestureEnabled())
			{
				gestureConfig[0].dwWant = 23;
				gestureConfig[0].dwBlock = 8;
			}
			else
			{
				gestureConfig[0].dwWant = 0;
				gestureConfig[0].dwBlock = 31;
			}

			gestureConfig[1].dwID = 3; // GID_ZOOM
			if (this.isZoomGestureEnabled())
			{
				gestureConfig[1].dwWant = 1;
				gestureConfig[1].dwBlock = 0;
			}
			else
			{
				gestureConfig[1].dwWant = 0;
				gestureConfig[1].dwBlock = 1;
			}

			gestureConfig[2].dwID = 5; // GID_ROTATE
			gestureConfig[2].dwWant = 0;
			gestureConfig[2].dwBlock = 1;

			gestureConfig[3].dwID = 6; // GID_TWOFINGERTAP
			gestureConfig[3].dwWant = 0;
			gestureConfig[3].dwBlock = 1;

			gestureConfig[4].dwID = 7; // GID_PRESSANDTAP
			gestureConfig[4].dwWant = 0;
			gestureConfig[4].dwBlock = 1;

			// Reading Handle forces the window handle to exist before the configuration is
			// applied. The result is SetGestureConfig's success flag.
			bool rez =  LorlaRel.RTL.__Global.SetGestureConfig(this.Handle, 0, 5, gestureConfig, (uint)Marshal.SizeOf(typeof(GESTURECONFIG)));

			return rez;
		}

		internal
			bool configureGestures3D()
		{
			// Only 3D Select accepts all gestures by default; every dxTarget, sun and zoom mode
			// needs its metadata flag.
			this.cameraPositionAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Viewer3D.Mode.CameraPosition.AllGestures",false);
			this.cameraXYZAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Viewer3D.Mode.CameraXYZ.AllGestures",false)     ;
			this.cameraXYAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Viewer3D.Mode.CameraXY.AllGestures",false)      ;
			this.cameraRotationAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Viewer3D.Mode.CameraRotation.AllGestures",false);
			this.sunPositionAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Viewer3D.Mode.SunPosition.AllGestures",false);
			this.zoom3DAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Viewer3D.Mode.Zoom.AllGestures",false);
			this.select3DAllGestures = LorlaRel.NDK.__Global.GisMetadataAsBoolean("DRAROVEL_ViewerWnd.Viewer3D.Mode.Select.AllGestures",true);

			// Same table layout as the 2D version, with pan and zoom decided by the 3D checks.
			GESTURECONFIG[] gestureConfig = null;
			Array.Resize<GESTURECONFIG>(ref gestureConfig, 5);

			gestureConfig[0].dwID = 4; // GID_PAN
			if (this.isPanGesture3DEnabled())
			{
				gestureConfig[0].dwWant = 23;
				gestureConfig[0].dwBlock = 8;
			}
			else
			{
				gestureConfig[0].dwWant = 0;
				gestureConfig[0].dwBlock = 31;
			}

			gestureConfig[1].dwID = 3; // GID_ZOOM
			if (this.isZoomGesture3DEnabled())
			{
				gestureConfig[1].dwWant = 1;
				gestureConfig[1].dwBlock = 0;
			}
			else
			{
				gestureConfig[1].dwWant = 0;
				gestureConfig[1].dwBlock = 1;
			}

			gestureConfig[2].dwID = 5; // GID_ROTATE
			gestureConfig[2].dwWant = 0;
			gestureConfig[2].dwBlock = 1;

			gestureConfig[3].dwID = 6; // GID_TWOFINGERTAP
			gestureConfig[3].dwWant = 0;
			gestureConfig[3].dwBlock = 1;

			gestureConfig[4].dwID = 7; // GID_PRESSANDTAP
			gestureConfig[4].dwWant = 0;
			gestureConfig[4].dwBlock = 1;

			bool rez =  LorlaRel.RTL.__Global.SetGestureConfig(this.Handle, 0, 5, gestureConfig, (uint)Marshal.SizeOf(typeof(GESTURECONFIG)));

			return rez;

		}

		internal
			bool processGesture(
				ref  Message _m
			)
		{
			// Gestures return false while painting or when the map is empty.
			if ( this.InPaint )
				return false;
			if ( this.IsEmpty ) {
				return false;
			}
			// When neither pan nor zoom is allowed for the current 2D or 3D mode, any running
			// gesture is ended and the message returns false.
			if ( ( ( this.View3D ) && ( !this.isPanGesture3DEnabled() ) ) && ( !this.isZoomGesture3DEnabled() ) )
			{
				this.helper.GestureEnd(true);
				return false;
			}

			if ( ( ( !this.View3D ) && ( !this.isPanGestureEnabled() ) ) && ( !this.isZoomGestureEnabled() ) )
			{
				this.helper.GestureEnd(true);
				return false;
			}

			GESTUREINFO gi = default(GESTUREINFO)               ;
			// cbSize must hold the structure size before GetGestureInfo fills it.
			gi.cbSize = Marshal.SizeOf<GESTUREINFO>( gi ) ;
			if ( LorlaRel.RTL.__Global.GetGestureInfo(  _m.LParam ,
										ref gi
									   )
			)
			switch ( gi.dwID ) {
				case 3 : // GID_ZOOM
					// Begin and end flags go to gestureBegin and gestureEnd, and any other flag to
					// gestureZoom. true is returned even when zoom is disabled for the mode.
					if (   ( ( this.View3D ) && ( this.isZoomGesture3DEnabled() ) )
						|| ( ( !this.View3D ) && ( this.isZoomGestureEnabled() ) )
					)
						switch ( gi.dwFlags ) {
							case 1: // GF_BEGIN
								this.gestureBegin( ref gi) ;
								break ;
							case 4: // GF_END
								this.gestureEnd( ref gi ) ;
								break ;
							default:
								this.gestureZoom( ref gi ) ;
								break;
						}
					return true;

				case 4: // GID_PAN
					// Pan also treats the end flag combined with inertia as an end.
					if ( ( ( this.View3D ) && ( this.isPanGesture3DEnabled() ) ) || ( ( !this.View3D ) && ( this.isPanGestureEnabled() ) ) )
						switch ( gi.dwFlags ) {
							case 1 : // GF_BEGIN
								this.gestureBegin( ref gi );
								break;
							case 4: // GF_END
							case 6: // GF_END | GF_INERTIA
								this.gestureEnd( ref gi ) ;
								break ;
							default:
								this.gesturePan( ref gi ) ;
								break ;
						}
					return true ;

				// Rotate and both tap gestures return true without any action.
				case 5 : // GID_ROTATE
					return true ;

				case 6 : // GID_TWOFINGERTAP
					return true;

				case 7 : // GID_PRESSANDTAP
					return true;

				default: break;
			}
			// Unknown IDs, or a failed GetGestureInfo, return false.
			return false;
		}

		internal
			void createDirectXTarget(
			)
		{
			// Window properties are rebuilt from defaults on each call using the current handle
			// and size, with immediate presentation.
			HwndRenderTargetProperties a = default(HwndRenderTargetProperties)               ;
			this.dxHwndProperties = a ;
			this.dxHwndProperties.Hwnd         = this.Handle                    ;
			this.dxHwndProperties.PixelSize    = new global::SharpDX.Size2( this.Width, this.Height ) ;
			this.dxHwndProperties.PresentOptions = global::SharpDX.Direct2D1.PresentOptions.Immediately ;
			// The target combines the stored dxTargetProperties, which this method leaves
			// unchanged, with the fresh window properties.
			this.dxTarget = new WindowRenderTarget(this.d2dFactory, this.dxTargetProperties, this.dxHwndProperties) ;

			// dpi awareness
			this.dxTarget.DotsPerInch = new global::SharpDX.Size2F(96, 96);
		}

		internal
			void destroyDirectXTarget()
		{
			// Nothing happens when no target exists. Otherwise the field takes whatever FreeObject
			// leaves in the temporary.
			if ( this.dxTarget != null ) {
				System.Object __old = this.dxTarget ;
				LorlaRel.RTL.__Global.FreeObject( ref __old ) ;
				this.dxTarget = (WindowRenderTarget)__old ;
			}
		}

		internal
			void createSkiaBitmap(
			)
		{
			global::SkiaSharp.SKImageInfo   info      ;
				int width  = ControlCanvasWidth()  ;
				int height = ControlCanvasHeight() ;
			// Building SKImageInfo is the only SkiaSharp call here. Any exception becomes
			// EGIS_Exception carrying the SkiaSharp load-error text.
			try {
				info = new global::SkiaSharp.SKImageInfo
								(
									width,
									height,
									global::SkiaSharp.SKColorType.Bgra8888,
									global::SkiaSharp.SKAlphaType.Premul
								) ;
			}
			catch ( Exception ) {
				throw new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( LorlaRel.NDK.__Global.GIS_RS_ERR_SKIASHARP_LOAD), "", 0 )  ;
			}

			// Premultiplied ARGB at canvas size matches the Bgra8888/Premul layout that
			// lockSkiaBitmap hands to Skia.
			this.skiaBitmap = new System.Drawing.Bitmap( width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb ) ;
		}

		internal
			void destroySkiaBitmap()
		{
			if ( this.skiaBitmap != null ) {
				System.Object __old = this.skiaBitmap ;
				LorlaRel.RTL.__Global.FreeObject( ref __old ) ;
				this.skiaBitmap = (System.Drawing.Bitmap)__old ;
			}
		}

		internal
			void createRenderTargets(
			)
		{
			if ( this.useDirectX )
				this.createDirectXTarget() ;
			if ( this.useSkia )
				this.createSkiaBitmap() ;
		}

		internal
			void resizeRenderTargets(
			)
		{
			// Direct2D resizes its target in place, while Skia needs a new bitmap at the new size.
			if (  (this.useDirectX) && (this.dxTarget != null) ) {
				this.dxTarget.Resize(new global::SharpDX.Size2( this.Width, this.Height)) ;
			}
			if ( this.useSkia ) {
				this.destroySkiaBitmap() ;
				this.createSkiaBitmap() ;
			}
		}

		internal
			void destroyRenderTargets(
			)
		{
			this.destroyDirectXTarget() ;
			this.destroySkiaBitmap() ;
		}

		internal
			System.Drawing.Imaging.BitmapData lockSkiaBitmap()
		{
			System.Drawing.Imaging.BitmapData bmpd  ;
			global::SkiaSharp.SKImageInfo             info ;

			// Locks the whole canvas write-only and wraps that pixel memory in an SKSurface, so
			// Skia draws straight into the GDI+ bitmap. The lock must last until unlockSkiaBitmap.
			bmpd = this.skiaBitmap.LockBits( LorlaRel.RTL.__Global.Rect( 0, 0,
																	this.ControlCanvasWidth(),
																	this.ControlCanvasHeight()),
													System.Drawing.Imaging.ImageLockMode.WriteOnly,
													this.skiaBitmap.PixelFormat
											);

			info = new global::SkiaSharp.SKImageInfo(
												this.ControlCanvasWidth(),
												this.ControlCanvasHeight(),
												global::SkiaSharp.SKColorType.Bgra8888,
												global::SkiaSharp.SKAlphaType.Premul
											) ;

			this.skiaSurface = global::SkiaSharp.SKSurface.Create(info, bmpd.Scan0, bmpd.Stride) ;
			this.skiaCanvas = (this.skiaSurface as global::SkiaSharp.SKSurface).Canvas               ;

			return bmpd ;
		}

		internal
			void unlockSkiaBitmap(
				System.Drawing.Graphics     _gr,
				System.Drawing.Imaging.BitmapData _lock
			)
		{
			(this.skiaCanvas as global::SkiaSharp.SKCanvas).Flush() ;
			// The Skia canvas is flushed before this unlock so all drawing has reached the pixels.
			this.skiaBitmap.UnlockBits(_lock) ;

			// SourceCopy with nearest-neighbour and identical source and destination rectangles
			// copies pixels one to one, with no blending against the target.
			_gr.CompositingMode  = System.Drawing.Drawing2D.CompositingMode.SourceCopy   ;
			_gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor ;

			_gr.DrawImage( this.skiaBitmap,
						   LorlaRel.RTL.__Global.RectF( 0, 0, this.ControlCanvasWidth(), this.ControlCanvasHeight() ),
						   LorlaRel.RTL.__Global.RectF( 0, 0, this.ControlCanvasWidth(), this.ControlCanvasHeight() ),
						   System.Drawing.GraphicsUnit.Pixel
						 ) ;
			// Canvas and surface are discarded after each frame, and the next lockSkiaBitmap
			// builds a new pair.
			this.skiaCanvas = null ;

			Object __old = this.skiaSurface ;
			LorlaRel.RTL.__Global.FreeObject( ref __old ) ;
			this.skiaSurface = __old ;
		}

		internal
			void doHandleCreated(
				object _sender     ,
				EventArgs _e
			)
		{
			// Direct2D target is created with the handle and destroyed with it in
			// doHandleDestroyed.
			if ( this.useDirectX ) {
				this.createDirectXTarget() ;
			}
		}

		internal
			void doHandleDestroyed(
				object _sender     ,
				EventArgs _e
			)
		{
			this.destroyDirectXTarget() ;
		}

		/// <summary>
		/// The IGIS_Viewer members from here on each call an internal fget_ or fset_ method that
		/// reads or writes the same property on oVwr.
		/// </summary>
		internal
			DRAROVEL_Extent fget_BigExtent()
		{
			DRAROVEL_Extent RESULT = this.oVwr.BigExtent ;
			return RESULT ;
		}

		DRAROVEL_Extent IGIS_Viewer.fget_BigExtent() {
			return fget_BigExtent( ) ;
		}

		internal
			int fget_BigExtentMargin()
		{
			int RESULT = this.oVwr.BigExtentMargin ;
			return RESULT ;
		}

		int IGIS_Viewer.fget_BigExtentMargin() {
			return fget_BigExtentMargin( ) ;
		}

		internal
			void fset_BigExtentMargin(
				int _value
			)
		{
			this.oVwr.BigExtentMargin = _value ;
		}
		void IGIS_Viewer.fset_BigExtentMargin( int _value )
		{
			fset_BigExtentMargin( _value ) ;
		}

		internal
			bool fget_KeepScale()
		{
			bool RESULT = this.oVwr.KeepScale ;
			return RESULT ;
		}

		bool IGIS_Viewer.fget_KeepScale() {
			return fget_KeepScale( ) ;
		}

		internal
			void fset_KeepScale(
				bool _value
			)
		{
			this.oVwr.KeepScale = _value ;
		}
		void IGIS_Viewer.fset_KeepScale( bool _value )
		{
			fset_KeepScale( _value ) ;
		}


		internal
			int fget_BusyLevel()
		{
			int RESULT = this.oVwr.BusyLevel ;
			return RESULT ;
		}

		int IGIS_Viewer.fget_BusyLevel() {
			return fget_BusyLevel( ) ;
		}

		internal
			string fget_BusyText()
		{
			string RESULT = this.oVwr.BusyText ;
			return RESULT ;
		}

		string IGIS_Viewer.fget_BusyText() {
			return fget_BusyText( ) ;
		}

		internal
			DRAROVEL_Point fget_Center()
		{
			DRAROVEL_Point RESULT = this.oVwr.Center ;
			return RESULT ;
		}

		DRAROVEL_Point IGIS_Viewer.fget_Center() {
			return fget_Center( ) ;
		}

		internal
			void fset_Center(
				DRAROVEL_Point _value
			)
		{
			// Setting the center cancels any pending helper update before moving the viewer.
			// Setting CenterPtg does not.
			this.helper.UpdateCancel() ;
			this.oVwr.Center = _value ;
		}
		void IGIS_Viewer.fset_Center( DRAROVEL_Point _value )
		{
			fset_Center( _value ) ;
		}

		internal
			DRAROVEL_Point fget_CenterPtg()
		{
			DRAROVEL_Point RESULT = this.oVwr.CenterPtg ;
			return RESULT ;
		}

		DRAROVEL_Point IGIS_Viewer.fget_CenterPtg() {
			return fget_CenterPtg( ) ;
		}

		internal
			void fset_CenterPtg(
				DRAROVEL_Point _value
			)
		{
			this.oVwr.CenterPtg = _value ;
		}
		void IGIS_Viewer.fset_CenterPtg( DRAROVEL_Point _value )
		{
			fset_CenterPtg( _value ) ;
		}

		internal
			DRAROVEL_Color fget_Color()
		{
			DRAROVEL_Color RESULT = this.oVwr.Color ;
			return RESULT ;
		}

		DRAROVEL_Color IGIS_Viewer.fget_Color() {
			return fget_Color( ) ;
		}

		internal
			void fset_Color(
				DRAROVEL_Color _value
			)
		{
			this.oVwr.Color = _value ;
		}
		void IGIS_Viewer.fset_Color( DRAROVEL_Color _value )
		{
			fset_Color( _value ) ;
		}

		internal
			string fget_Copyright()
		{
			string RESULT = this.oVwr.Copyright ;
			return RESULT ;
		}

		string IGIS_Viewer.fget_Copyright() {
			return fget_Copyright( ) ;
		}
	}
}
//==================================== END =====================================
