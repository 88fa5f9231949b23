/*
 * Holds the window state that the partial files of DRAROVEL_ViewerWnd share, and maps the names
 * some callers use onto methods that other parts define. Most members are one-line forwarders.
 * Gesture setup, the pointer-source lookup and Direct2D factory creation each catch
 * DllNotFoundException and EntryPointNotFoundException. They then do nothing, take the mouse, or
 * return null. Painting, cursor loading and gesture steps first pack the window and their
 * arguments into a small context struct, which they pass by reference to the routine doing the
 * work. Render targets are created only once the window handle exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	///   The state of the window shared by its partial files, and the helpers that one file
	///   calls under another name than the one another file wrote.
	/// </summary>
	public partial class DRAROVEL_ViewerWnd
	{
		#region fields not declared elsewhere

		/// <summary>
		/// Both renderer contexts are built together with the window, so neither field is null when
		/// the window is constructed.
		/// </summary>
		internal    DRAROVEL_RendererContext renderContextTopmost = new DRAROVEL_RendererContext() ;
		internal    DRAROVEL_RendererContext renderContextEditor  = new DRAROVEL_RendererContext() ;
		/// <summary>
		/// Starts at 100, while every other int field here without an initializer starts at 0.
		/// </summary>
		internal    int                 editorTransparency = 100 ;
		internal    object              oBackBuffer ;
		internal    object              oSharedBitmap ;
		internal    object              oPendingObject ;
		internal    object              oDeviceContext ;
		internal    object              oD2DTarget ;
		internal    object              oD2DBitmap ;
		internal    object              oGdiInterop ;
		internal    object              oBitmapFull ;
		internal    object              oBitmapPartial ;
		internal    object              oBitmapTopmost ;
		internal    object              oFlashRenderState1 ;
		internal    object              oFlashRenderState2 ;
		internal    object              oRendererState ;
		internal    bool                bSharpDXFull ;
		internal    bool                bSharpDXSoftware ;
		internal    bool                bSharpDXFullActive ;
		internal    bool                bPaintPending ;
		internal    bool                bFirstPaint ;
		internal    bool                bFullRepaint ;
		internal    bool                bDisposed ;
		internal    bool                bAutoCenter ;
		internal    bool                bFlagMouseDown ;
		internal    bool                bFlagDragging ;
		internal    bool                bFlagZooming ;
		internal    bool                bFlagWheel ;
		internal    bool                bFlagKeyDown ;
		internal    bool                bInOwnPaint ;
		internal    bool                bFlashing ;
		internal    bool                bTopmostLabels ;
		internal    bool                bTopmostOnTarget ;
		internal    bool                bTopmostOnCanvas ;
		internal    int                 flashTransparency ;
		/// <summary>
		/// Starts at 0x8C, not 0 like the other int fields.
		/// </summary>
		internal    int                 minZoomSize = 0x8C ;
		internal    int                 canvasWidth ;
		internal    int                 canvasHeight ;
		internal    int                 updateCounter ;
		internal    int                 delayTime ;
		internal    int                 gestureDistance ;
		internal    double              dZoomFactor ;
		internal    MouseButtons        modeMouseButton ;
		internal    DRAROVEL_PointerMode    pointerMode ;
		internal    Cursor              hourglassCursor ;
		internal    System.Drawing.Color backColorSaved ;

		// cursors of the modes (CursorFor… properties) and the built-in ones they default to
		internal    Cursor cursorForSelect, cursorForDrag, cursorForZoom, cursorForZoomEx, cursorForEdit,
		                   cursorForUserDefined, cursorForCameraPosition, cursorForCameraRotation,
		                   cursorForCameraXYZ, cursorForCameraXY, cursorForCameraZoom,
		                   cursorForSunPosition, cursorFor3DSelect ;
		/// <summary>
		/// The user-set cursors, one per mode, matching the thirteen cursorFor… fields one for one;
		/// they start null.
		/// </summary>
		internal    Cursor customCursorForSelect, customCursorForDrag, customCursorForZoom,
		                   customCursorForZoomEx, customCursorForEdit, customCursorForUserDefined,
		                   customCursorForCameraPosition, customCursorForCameraRotation,
		                   customCursorForCameraXYZ, customCursorForCameraXY, customCursorForCameraZoom,
		                   customCursorForSunPosition, customCursorFor3DSelect ;

		// paint state of OnPaint
		internal    object              bmp1 ;
		/// <summary>
		/// Cached bitmaps are kept in untyped object form, and, for GDI+ and SharpDX, in typed
		/// form.
		/// </summary>
		internal    object              cachedBitmap ;
		internal    global::SharpDX.Direct2D1.Bitmap cachedSXBitmap ;
		internal    System.Drawing.Bitmap lastBitmap ;
		internal    global::SharpDX.Direct2D1.Bitmap lastSXBitmap ;
		internal    object              lastCachedBitmap ;
		internal    object              feedbackBitmap ;
		internal    global::SharpDX.Direct2D1.Bitmap feedbackSXBitmap ;
		/// <summary>
		/// Starts at -1, while the other cache fields start null, false or 0.
		/// </summary>
		internal    long                full_cache_hash = -1 ;
		internal    bool                full_navigate_feedback ;
		internal    int                 progressive_step ;
		internal    bool                use_full_progressive ;
		internal    bool                use_labels_on_top ;
		internal    bool                g_topmost_labels_on_top ;
		internal    bool                m_forceValidLast ;

		#endregion

		#region the painted bitmap by its kind
		/// <summary>The GDI+ bitmap last painted (WinForms renderer).</summary>
		internal System.Drawing.Bitmap paintedGdiBitmap => paintBitmap as System.Drawing.Bitmap ;

		/// <summary>The SkiaSharp bitmap last painted.</summary>
		internal object paintedSkiaBitmap => useSkia ? paintBitmap : null ;

		/// <summary>The Direct2D bitmap last painted.</summary>
		internal global::SharpDX.Direct2D1.Bitmap paintedD2DBitmap => paintBitmap as global::SharpDX.Direct2D1.Bitmap ;
		#endregion

		#region other names of the same methods

		/// <summary>
		/// Each of these six is another name for a get/set pair defined elsewhere in the class; the
		/// value is handed on unchanged in both directions.
		/// </summary>
		internal MouseButtons fget_ModeMouseButton() { return fget_MouseButtons() ; }
		internal void fset_ModeMouseButton( MouseButtons _value ) { fset_MouseButtons( _value ) ; }
		internal bool fget_AutoCenter() { return fget_StateFlag() ; }
		internal void fset_AutoCenter( bool _value ) { fset_StateFlag( _value ) ; }
		internal int fget_MinZoomSize() { return fget_StateValue() ; }
		internal void fset_MinZoomSize( int _value ) { fset_StateValue( _value ) ; }

		/// <summary>The map drawn into _bitmap (PrintBmp): _extent at scale _scale (0: as shown), which returns the scale used.</summary>
		public void PrintBmp( System.Drawing.Bitmap _bitmap, DRAROVEL_Extent _extent, ref double _scale, bool _full )
		{
			// _scale is passed on by reference, so the scale that drawToBitmap writes back is the
			// one the caller sees.
			drawToBitmap( _bitmap, _extent, ref _scale, _full ) ;
		}

		/// <summary>
		/// Sets the 3D mode through the fset_View3DMode setter rather than a field.
		/// </summary>
		internal void FControl_Set3DMode( DRAROVEL_Viewer3DMode _mode ) { fset_View3DMode( _mode ) ; }

		// after a mode change: gestures and cursor follow the mode
		internal void modeChangedGestures() { tryConfigureGestures( false ) ; }
		/// <summary>
		/// The 2D and the 3D mode change refresh the cursor the same way; only the gesture setup
		/// differs, by the flag given to tryConfigureGestures.
		/// </summary>
		internal void modeChangedCursor() { updateCursor() ; }
		// after a 3D mode change
		internal void mode3DChangedGestures() { tryConfigureGestures( true ) ; }
		internal void mode3DChangedCursor() { updateCursor() ; }
		// after a renderer change: the render targets are made anew for it
		internal void rendererChangedDestroyTargets() { destroyRenderTargets() ; }
		/// <summary>
		/// Targets are made only when the window handle exists; otherwise the call does nothing and
		/// no targets are made.
		/// </summary>
		internal void rendererChangedCreateTargets() { if ( IsHandleCreated ) createRenderTargets() ; }
		/// <summary>
		/// freeRenderTargets and rendererChangedDestroyTargets both end in destroyRenderTargets.
		/// </summary>
		internal void freeRenderTargets() { destroyRenderTargets() ; }
		internal void updateRects() { resizeRenderTargets() ; }
		internal void gestureNotify() { tryConfigureGestures( false ) ; }
		internal void gestureNotify3D() { tryConfigureGestures( true ) ; }
		/// <summary>
		/// The Message is passed by reference, so processGesture works on the caller's own message;
		/// its result is returned as is.
		/// </summary>
		internal bool doGesture( ref Message _m ) { return processGesture( ref _m ) ; }

		/// <summary>Sets which touch gestures the window receives; without the Windows touch API there are none.</summary>
		internal void tryConfigureGestures( bool _3d )
		{
			// In the designer, or before the handle exists, no gesture set is configured.
			if ( DesignMode || !IsHandleCreated )
				return ;
			// Only a missing DLL or entry point is swallowed, and the window is then left without
			// gesture setup; any other exception still propagates to the caller.
			try
			{
				// _3d chooses the 3D gesture set over the 2D one.
				if ( _3d ) configureGestures3D() ; else configureGestures() ;
			}
			catch ( Exception e ) when ( e is DllNotFoundException || e is EntryPointNotFoundException )
			{
			}
		}

		/// <summary>
		/// A mouse start and a gesture start both go to setMousePosition with the same coordinates.
		/// </summary>
		internal void setMouseStart( int _x, int _y ) { setMousePosition( _x, _y ) ; }
		internal void trackGestureStart( int _x, int _y ) { setMousePosition( _x, _y ) ; }

		/// <summary>
		/// DrawFrame and dragLine take their coordinates unchanged to drawXorFrame and drawXorLine.
		/// </summary>
		internal void DrawFrame( int _x, int _y, int _width, int _height ) { drawXorFrame( _x, _y, _width, _height ) ; }
		internal void dragLine( int _x1, int _y1, int _x2, int _y2 ) { drawXorLine( _x1, _y1, _x2, _y2 ) ; }

		/// <summary>Reads what the current pointer message came from (mouse where that cannot be told).</summary>
		internal void ensurePointerMode()
		{
			try
			{
				pointerMode = getPointerMode() ;
			}
			catch ( Exception e ) when ( e is DllNotFoundException || e is EntryPointNotFoundException )
			{
				// Without the native pointer API the message is treated as coming from the mouse.
				pointerMode = DRAROVEL_PointerMode.Mouse ;
			}
		}

		/// <summary>
		/// Returns the value that the last ensurePointerMode call stored; it reads no message
		/// itself.
		/// </summary>
		internal DRAROVEL_PointerMode currentPointerMode() { return pointerMode ; }

		/// <summary>The Direct2D factory, or null where there is no Direct2D (not Windows).</summary>
		internal static global::SharpDX.Direct2D1.Factory createD2DFactory()
		{
			// Only a missing DLL or entry point turns into null, so callers must test the result
			// for null before using it.
			try
			{
				return new global::SharpDX.Direct2D1.Factory() ;
			}
			catch ( Exception e ) when ( e is DllNotFoundException || e is EntryPointNotFoundException )
			{
				return null ;
			}
		}

		/// <summary>
		/// The primary renderer comes from newSkiaSharpRenderer; the SharpDX renderer has its own
		/// factory method below.
		/// </summary>
		internal DRAROVEL_RendererAbstract createPrimaryRenderer() { return newSkiaSharpRenderer() ; }
		internal DRAROVEL_RendererAbstract createSharpDXRenderer() { return newSharpDXRenderer() ; }

		internal global::SharpDX.Direct2D1.Bitmap copyBitmapSharpDX( global::SharpDX.Direct2D1.Bitmap _bmp ) { return convertBitmap( _bmp ) ; }

		/// <summary>
		/// get_backbuffer locks the Skia bitmap and returns its BitmapData; pair it with GDIOGLEnd,
		/// passing the same data, which unlocks it.
		/// </summary>
		internal System.Drawing.Imaging.BitmapData get_backbuffer() { return lockSkiaBitmap() ; }
		internal void GDIOGLEnd( Graphics _gr, System.Drawing.Imaging.BitmapData _data ) { unlockSkiaBitmap( _gr, _data ) ; }

		/// <summary>
		/// Has the (sender, args) shape of an event handler, so it can be attached to a renderer
		/// event.
		/// </summary>
		internal void _paintGraticule( object _sender, DRAROVEL_RendererEventArgs _e ) { doGraticuleDraw( _sender, _e ) ; }

		/// <summary>
		/// fullMap and both validateBitmap overloads run the isValidBitmap overload that fits the
		/// bitmap's type. The PaintAdapter is passed by reference, so changes made to it reach the
		/// caller.
		/// </summary>
		internal static bool fullMap( ref PaintAdapter _paint, DRAROVEL_Bitmap _bitmap ) { return isValidBitmap( ref _paint, _bitmap ) ; }
		internal static bool fullTopmostMap( ref PaintAdapter _paint ) { return paintTopmost( ref _paint ) ; }
		internal static bool validateBitmap( ref PaintAdapter _paint, System.Drawing.Bitmap _bitmap ) { return isValidBitmap( ref _paint, _bitmap ) ; }
		internal static bool validateBitmap( ref PaintAdapter _paint, global::SharpDX.Direct2D1.Bitmap _bitmap ) { return isValidBitmap( ref _paint, _bitmap ) ; }
		/// <summary>
		/// Builds a Direct2D bitmap for _target from the GDI+ bitmap through createD2DBitmap.
		/// </summary>
		internal static global::SharpDX.Direct2D1.Bitmap native_createBitmapFromImage( ref PaintAdapter _paint, global::SharpDX.Direct2D1.RenderTarget _target, System.Drawing.Bitmap _bitmap )
		{
			return createD2DBitmap( ref _paint, _target, _bitmap ) ;
		}

		/// <summary>Loads the built-in cursors of the modes (kept as they are where the cursor images are not embedded).</summary>
		internal void prepareCursors()
		{
			// The context carries only this window; resource_man is left unset here.
			var ctx = new cursorsData { wnd = this } ;
			// If the embedded resources are missing, the exception is ignored and the cursor
			// fields keep the values they already had.
			try
			{
				loadHardwareCursors( ref ctx ) ;
			}
			catch ( System.Resources.MissingManifestResourceException )
			{
			}
		}

		internal void paintTo( System.Drawing.Bitmap _bitmap, bool _full )
		{
			// grph is not set here, so paintWnd starts with it null.
			var ctx = new paintWndData { wnd = this, bmp = _bitmap, full = _full } ;
			paintWnd( ref ctx ) ;
		}

		internal void gestureBegin( ref GESTUREINFO _gi )
		{
			// The gestureData overload does the work; this one only packs the window and the
			// gesture info into its context.
			var ctx = new gestureData { wnd = this, gi = _gi } ;
			gestureBegin( ref ctx ) ;
		}

		internal void gestureZoom( ref GESTUREINFO _gi )
		{
			// Zoom, pan and end use the gestureStepData context, while begin uses gestureData.
			var ctx = new gestureStepData { wnd = this, gi = _gi } ;
			gestureZoom( ref ctx ) ;
		}

		internal void gesturePan( ref GESTUREINFO _gi )
		{
			var ctx = new gestureStepData { wnd = this, gi = _gi } ;
			gesturePan( ref ctx ) ;
		}

		internal void gestureEnd( ref GESTUREINFO _gi )
		{
			var ctx = new gestureStepData { wnd = this, gi = _gi } ;
			gestureEnd( ref ctx ) ;
		}

		#endregion

		#region context records of the nested routines

		/// <summary>
		/// Context that paintWnd receives by reference: the window, the target bitmap, the full
		/// flag and a Graphics that paintTo leaves unset.
		/// </summary>
		internal struct paintWndData
		{
			public DRAROVEL_ViewerWnd wnd ;
			public System.Drawing.Bitmap bmp ;
			public bool full ;
			public System.Drawing.Graphics grph ;
		}

		internal struct tempStore
		{
			public bool[] basemap_store ;
		}

		/// <summary>
		/// Passed to loadHardwareCursors by reference; prepareCursors fills only wnd.
		/// </summary>
		internal struct cursorsData
		{
			public System.Resources.ResourceManager resource_man ;
			public DRAROVEL_ViewerWnd wnd ;
		}

		/// <summary>
		/// Context of gestureBegin, holding a copy of the GESTUREINFO passed in.
		/// </summary>
		internal struct gestureData
		{
			public DRAROVEL_ViewerWnd wnd ;
			public GESTUREINFO gi ;
		}

		#endregion
	}
}
