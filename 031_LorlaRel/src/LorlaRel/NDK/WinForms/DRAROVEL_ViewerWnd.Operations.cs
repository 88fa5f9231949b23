/*
 * Hosts a map viewer inside a WinForms panel and hands most of the public viewer API to an inner
 * DRAROVEL_Viewer held in oVwr. The constructor picks a renderer by trying a primary one, then
 * SharpDX, then a plain WinForms renderer, and sets the DirectX, Skia and buffering flags to
 * match. It also wires up the helpers. Resize and Win32 gesture messages feed a helper that runs
 * delayed, cancellable updates and screen/map conversions. Conversions go to that helper only when
 * this window is the viewer's parent and no paint or lock is active; otherwise they go to oVwr.
 * Dispose frees the owned objects once, and frees nothing while a paint is in progress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
	public partial class DRAROVEL_ViewerWnd : Panel, IGIS_Viewer, IGIS_ViewerParent, IGIS_ViewerWnd
	{
		/// <summary>
		/// Recomputes the layout for the new size, cancels any pending helper update and repaints.
		/// A fresh delayed update is scheduled only when the viewer has content.
		/// </summary>
		protected override void OnResize(
			EventArgs      _e
		)
		{
		  this.updateRects() ;

		  // The helper keeps its own copy of KeepScale, so it is refreshed on every resize before
		  // the update is re-scheduled.
		  helper.KeepScale =  KeepScale ;

		  helper.UpdateCancel();

		  Invalidate();
		  // With an empty viewer only the invalidate happens, so there is no delayed update to
		  // cancel later.
		  if( !IsEmpty )
			helper.UpdateDelayed();

		  base.OnResize(_e);
		}

		/// <summary>
		///   Secret method designed for DRAROVEL_Viewer internal purpose. Do not use it!
		/// </summary>
		public void DoMouseDown(
               MouseEventArgs _e
            )
        {
            // Goes through the protected virtual handler, so overrides and MouseDown subscribers
            // see injected events exactly as they see real input.
            OnMouseDown( _e );
        }

		/// <summary>
		///   Secret method designed for DRAROVEL_Viewer internal purpose. Do not use it!
		/// </summary>
		public void DoMouseUp(
               MouseEventArgs _e
            )
        {
            // Same routing as DoMouseDown, for button release.
            OnMouseUp( _e );
        }

		/// <summary>
		///   Secret method designed for DRAROVEL_Viewer internal purpose. Do not use it!
		/// </summary>
		public void DoMouseMove(
               MouseEventArgs _e
            )
        {
            // Same routing as DoMouseDown, for movement.
            OnMouseMove( _e );
        }

		/// <summary>
		/// Raises FOnTapSimple when a handler is assigned; with none, a single tap does nothing
		/// here.
		/// </summary>
		protected internal virtual void OnTapSingle(
               DRAROVEL_TapEventArgs _e
            )
        {
            if( FOnTapSimple != null )
              FOnTapSimple(this, _e);
        }

		/// <summary>
		/// Raises FOnTapDouble if assigned; otherwise a double tap is ignored.
		/// </summary>
		protected internal virtual void OnTapDouble(
               DRAROVEL_TapEventArgs _e
            )
        {
            if( FOnTapDouble != null )
              FOnTapDouble(this, _e);
        }

		/// <summary>
		/// Raises FOnTapLong if assigned; otherwise a long tap is ignored.
		/// </summary>
		protected internal virtual void OnTapLong(
               DRAROVEL_TapEventArgs _e
            )
        {
            if( FOnTapLong != null )
              FOnTapLong(this, _e);
        }

		/// <summary>
		/// Intercepts the two Win32 gesture messages before default panel processing.
		/// </summary>
		protected override void WndProc(
               ref Message _m
            )
        {
            switch (_m.Msg)
            {
            // Gesture setup is chosen by View3D. The message still falls through to base.WndProc
            // afterwards.
            case 0x011A: // WM_GESTURENOTIFY
                if (View3D)
                    gestureNotify3D();
                else
                    gestureNotify();
                break;
            case 0x0119: // WM_GESTURE
                // When doGesture reports the gesture handled, returning here skips base.WndProc.
                // When it returns false, default processing runs as for any other message.
                if( doGesture( ref _m ) ) return ;
                break;
            }

            base.WndProc(ref _m);
        }

		public DRAROVEL_ViewerWnd()
		{
		  updateCounter = 0 ;
		  // Runs before any viewer object is built.
		  LorlaRel.NDK.__Global.SelfLocalizeStrings() ;
		  // The bitmap and timer factories are process-wide. They are created only when absent, so
		  // a second window reuses the first one's instances.
		  if( LorlaRel.NDK.__Global.BitmapHelper == null )
			LorlaRel.NDK.__Global.BitmapHelper = new DRAROVEL_BitmapFactoryCLR() ;
		  if( LorlaRel.RTL.__Global.TimerHelper == null )
			LorlaRel.RTL.__Global.TimerHelper = new DRAROVEL_TimerFactoryWinForms() ;

		  // The inner viewer gets this window as its parent. The IsSameType(this, oVwr.Parent)
		  // checks in the conversion methods rely on that link.
		  oVwr = new DRAROVEL_Viewer( this as IGIS_ViewerParent ) ;
		  IncrementalPaint = true ;

		  oBackBuffer = null ;
		  bPaintPending = false ;
		  oPendingObject = null ;
		  renderContextMain = new DRAROVEL_RendererContext() ;
		  renderContextProgressive = new DRAROVEL_RendererContext() ;
		  renderContextFinal = new DRAROVEL_RendererContext() ;

		  oRenderer = null ;
		  // Both SharpDX metadata flags default to true when no metadata overrides them.
		  bSharpDXFull = LorlaRel.NDK.__Global.GisMetadataAsBoolean(
						   "DRAROVEL_ViewerWnd.Paint.SharpDX.Full", true
						 ) ;
		  bSharpDXSoftware = LorlaRel.NDK.__Global.GisMetadataAsBoolean(
							   "DRAROVEL_ViewerWnd.Paint.SharpDX.RenderTargetType.Software", true
							 ) ;
		  bSharpDXFullActive = bSharpDXFull ;

		  // Renderer fallback chain: a primary renderer first, which sets Skia mode on success. If
		  // it throws, SharpDX is tried, and if that throws too, the WinForms renderer is used.
		  try
		  {
			oRenderer = createPrimaryRenderer() ;
			useSkia = true ;
			useDirectX = false ;
		  }
		  catch( Exception )
		  {
			oRenderer = null ;
		  }

		  if( oRenderer == null )
		  {
			try
			{
			  oRenderer = createSharpDXRenderer() ;
			  // useDirectX follows the "Full" metadata flag, so a SharpDX renderer can be in use
			  // while full SharpDX painting is off.
			  useDirectX = bSharpDXFull ;
			  useSkia = false ;
			}
			catch( Exception )
			{
			  // Last resort. Every SharpDX flag is cleared so later code takes the plain WinForms
			  // path, whatever the metadata said.
			  oRenderer = new DRAROVEL_RendererWinForms() ;
			  bSharpDXFull = false ;
			  useDirectX = false ;
			  bSharpDXFullActive = false ;
			  bSharpDXSoftware = false ;
			  useSkia = false ;
			}
		  }

		  oDeviceContext = null ;
		  oSharedBitmap = null ;
		  bFirstPaint = true ;
		  bFullRepaint = true ;

		  // The D2D factory is created whichever renderer won.
		  d2dFactory = createD2DFactory() ;
		  // A software, GDI-compatible render target is requested only when DirectX painting is on
		  // and the software flag is set. Any other case gets default properties with
		  // premultiplied alpha.
		  if( useDirectX && bSharpDXSoftware )
			dxTargetProperties = new global::SharpDX.Direct2D1.RenderTargetProperties(
			  global::SharpDX.Direct2D1.RenderTargetType.Software,
			  new global::SharpDX.Direct2D1.PixelFormat(
				global::SharpDX.DXGI.Format.Unknown,
				global::SharpDX.Direct2D1.AlphaMode.Premultiplied
			  ),
			  0f, 0f,
			  global::SharpDX.Direct2D1.RenderTargetUsage.GdiCompatible,
			  global::SharpDX.Direct2D1.FeatureLevel.Level_DEFAULT
			) ;
		  else
			dxTargetProperties = new global::SharpDX.Direct2D1.RenderTargetProperties(
			  new global::SharpDX.Direct2D1.PixelFormat(
				global::SharpDX.DXGI.Format.Unknown,
				global::SharpDX.Direct2D1.AlphaMode.Premultiplied
			  )
			) ;

		  oD2DTarget = null ;
		  oD2DBitmap = null ;
		  oGdiInterop = null ;

		  // Handle creation and destruction are hooked so handle-bound resources can follow the
		  // window's native handle.
		  this.HandleCreated   += new EventHandler( doHandleCreated ) ;
		  this.HandleDestroyed += new EventHandler( doHandleDestroyed ) ;

		  // The helper is built around oVwr and calls back into this window for updates,
		  // synchronization and taps.
		  helper = new DRAROVEL_ViewerWndHelper(
					 oVwr,
					 new DRAROVEL_ViewerWndHelperRunEvent( doHelperUpdate ),
					 new DRAROVEL_ViewerWndHelperSynchronizeEvent( doHelperNotifySync ),
					 new DRAROVEL_ViewerWndHelperSimpleEvent( doTap )
				   ) ;

		  basemapHelper = new DRAROVEL_BasemapHelper( this as IGIS_Viewer, new DRAROVEL_ViewerBmp() ) ;
		  graticuleHelper = new DRAROVEL_GraticuleHelper( oVwr ) ;
		  // oGraticule refers to the same object as graticuleHelper.
		  oGraticule = graticuleHelper ;

		  bFlagMouseDown = false ;
		  bFlagDragging  = false ;
		  bFlagZooming   = false ;
		  bFlagWheel     = false ;
		  bFlagKeyDown   = false ;

		  FOnKeyDown             = null ;
		  FOnKeyPress            = null ;
		  FOnKeyUp               = null ;
		  FOnBeforePaint         = null ;
		  FOnBeforePaintRenderer = null ;
		  FOnAfterPaint          = null ;
		  FOnAfterPaintRenderer  = null ;
		  FOnPaintExtra          = null ;
		  FOnBeforeUpdate        = null ;
		  FOnUpdate              = null ;
		  FOnAfterUpdate         = null ;

		  dZoomFactor = 1d ;
		  BackColor = SystemColors.Window ;
		  borderStyle = BorderStyle.Fixed3D ;

		  cursorForSelect         = Cursors.Default ;
		  cursorForDrag           = Cursors.Default ;
		  cursorForZoom           = Cursors.Default ;
		  cursorForZoomEx         = Cursors.Default ;
		  cursorForEdit           = Cursors.Default ;
		  cursorForUserDefined    = Cursors.Default ;
		  cursorForCameraPosition = Cursors.Default ;
		  cursorForCameraRotation = Cursors.Default ;
		  cursorForCameraXYZ      = Cursors.Default ;
		  cursorForCameraXY       = Cursors.Default ;
		  cursorForCameraZoom     = Cursors.Default ;
		  cursorForSunPosition    = Cursors.Default ;
		  cursorFor3DSelect       = Cursors.Default ;

		  viewerMode = DRAROVEL_ViewerMode.Select ;
		  delayTime = 75 ;
		  bAutoCenter = false ;
		  modeMouseButton = MouseButtons.Left ;

		  // WinForms double buffering is on only for the WinForms renderer; it is off whenever
		  // DirectX or Skia is active.
		  if( useDirectX )
			this.DoubleBuffered = false ;
		  else if( useSkia )
			this.DoubleBuffered = false ;
		  else
			this.DoubleBuffered = true ;

		  this.ResizeRedraw = true ;
		  // Gives the control a 100 x 100 default size until layout sets a real one.
		  this.Size = new Size( 100, 100 ) ;

		  lastMousePosition  = new Point( 0, 0 ) ;
		  mousePosition = new Point( 0, 0 ) ;
		  bDisposed = false ;
		}

		/// <summary>
		/// Releases owned resources once, guarded by bDisposed, and always ends in base.Dispose
		/// unless a paint is running.
		/// </summary>
		protected override void Dispose(
			bool _disposing
		)
		{
		  // Boxes the field into an object so one FreeObject call serves any reference type, then
		  // casts the result back into the caller's field.
		  void free<T>( ref T _obj ) where T : class
		  {
			object o = _obj ;
			LorlaRel.RTL.__Global.FreeObject( ref o ) ;
			_obj = (T)o ;
		  }

		  // After the first full pass bDisposed is true, so repeated Dispose calls skip straight
		  // to base.Dispose.
		  if( !bDisposed )
		  {
			// Returns before bDisposed is set, so a later Dispose call can still perform the
			// release.
			if( InPaint )
			  return ;

			bDisposed = true ;

			// oViewer3D is freed only in 3D mode.
			if( View3D )
			  free( ref oViewer3D ) ;

			if( customCursorForSelect != null )
			  free( ref customCursorForSelect ) ;
			if( customCursorForDrag != null )
			  free( ref customCursorForDrag ) ;
			if( customCursorForZoom != null )
			  free( ref customCursorForZoom ) ;
			if( customCursorForZoomEx != null )
			  free( ref customCursorForZoomEx ) ;
			if( customCursorForEdit != null )
			  free( ref customCursorForEdit ) ;
			if( customCursorForUserDefined != null )
			  free( ref customCursorForUserDefined ) ;
			if( customCursorForCameraPosition != null )
			  free( ref customCursorForCameraPosition ) ;
			if( customCursorForCameraRotation != null )
			  free( ref customCursorForCameraRotation ) ;
			if( customCursorForCameraXYZ != null )
			  free( ref customCursorForCameraXYZ ) ;
			if( customCursorForCameraXY != null )
			  free( ref customCursorForCameraXY ) ;
			if( customCursorForCameraZoom != null )
			  free( ref customCursorForCameraZoom ) ;
			if( customCursorForSunPosition != null )
			  free( ref customCursorForSunPosition ) ;
			if( customCursorFor3DSelect != null )
			  free( ref customCursorFor3DSelect ) ;

			// The shared bitmap and render targets are released ahead of d2dFactory.
			free( ref oSharedBitmap ) ;
			freeRenderTargets() ;
			free( ref d2dFactory ) ;
			free( ref renderContextMain ) ;
			free( ref renderContextProgressive ) ;
			free( ref renderContextFinal ) ;
			// The helpers built around oVwr are freed before oVwr itself.
			free( ref basemapHelper ) ;
			free( ref graticuleHelper ) ;
			free( ref oGraticule ) ;
			free( ref helper ) ;
			free( ref oVwr ) ;
			free( ref oBackBuffer ) ;
			free( ref oRenderer ) ;
		  }

		  base.Dispose( _disposing ) ;
		}

		/// <summary>
		/// From here on, members without comments forward directly to oVwr; only those with extra
		/// logic are commented.
		/// </summary>
		public long ChangeHash()
		{
		  return oVwr.ChangeHash() ;
		}

		public void Subscribe( IGIS_Subscribe _control )
		{
		  oVwr.Subscribe( _control ) ;
		}

		public void UnSubscribe( IGIS_Subscribe _control )
		{
		  oVwr.UnSubscribe( _control ) ;
		}

		public void NotifySubscribers( int _event, object _context )
		{
		  oVwr.NotifySubscribers( _event, _context ) ;
		}

		public bool NotifyPaintException( string _message, Exception _exception )
		{
		  return oVwr.NotifyPaintException( _message, _exception ) ;
		}

		public void Lock()
		{
		  oVwr.Lock() ;
		}

		public void Unlock()
		{
		  oVwr.Unlock() ;
		}

		public void Unlock( bool _redraw )
		{
		  oVwr.Unlock( _redraw ) ;
		}

		public void Interrupt()
		{
		  oVwr.Interrupt() ;
		}

		public bool HourglassActive()
		{
		  return oVwr.HourglassActive() ;
		}

		public void HourglassPrepare()
		{
		  oVwr.HourglassPrepare() ;
		}

		public void HourglassRelease()
		{
		  oVwr.HourglassRelease() ;
		}

		public bool HourglassShake()
		{
		  return oVwr.HourglassShake() ;
		}

		public void HourglassRestart()
		{
		  oVwr.HourglassRestart() ;
		}

		public void BusyPrepare( object _sender, string _text )
		{
		  oVwr.BusyPrepare( _sender, _text ) ;
		}

		public void BusyRelease( object _sender )
		{
		  oVwr.BusyRelease( _sender ) ;
		}

		public void BusyShake( object _sender, long _pos, long _end, ref bool _abort )
		{
		  oVwr.BusyShake( _sender, _pos, _end, ref _abort ) ;
		}

		public void RaiseBusyEvent( object _sender, DRAROVEL_BusyEventArgs _e )
		{
		  oVwr.RaiseBusyEvent( _sender, _e ) ;
		}

		public void RaiseHelpEvent( object _sender, DRAROVEL_HelpEventArgs _e )
		{
		  oVwr.RaiseHelpEvent( _sender, _e ) ;
		}

		public DRAROVEL_BusyEvent AssignedBusyEvent()
		{
		  return oVwr.AssignedBusyEvent() ;
		}

		public DRAROVEL_HelpEvent AssignedHelpEvent()
		{
		  return oVwr.AssignedHelpEvent() ;
		}

		public object StorePaintState()
		{
		  return oVwr.StorePaintState() ;
		}

		public void RestorePaintState( ref object _state )
		{
		  oVwr.RestorePaintState( ref _state ) ;
		}

		public void BeginPaintInternal()
		{
		  oVwr.BeginPaintInternal() ;
		}

		public void EndPaintInternal()
		{
		  oVwr.EndPaintInternal() ;
		}

		public bool SynchronizePaint( bool _interrupt )
		{
		  return oVwr.SynchronizePaint( _interrupt ) ;
		}

		public IGIS_ViewerParent ReParent( IGIS_ViewerParent _parent )
		{
		  return oVwr.ReParent( _parent ) ;
		}

		public IGIS_Viewer AttachLayer( DRAROVEL_LayerAbstract _layer )
		{
		  return oVwr.AttachLayer( _layer ) ;
		}

		public void Open( string _path )
		{
		  oVwr.Open( _path ) ;
		}

		public void Open( string _path, bool _strict )
		{
		  oVwr.Open( _path, _strict ) ;
		}

		public void OpenEx( DRAROVEL_ConfigAbstract _configFile, string _path )
		{
		  oVwr.OpenEx( _configFile, _path ) ;
		}

		public void OpenEx( DRAROVEL_ConfigAbstract _configFile, string _path, bool _strict )
		{
		  oVwr.OpenEx( _configFile, _path, _strict ) ;
		}

		/// <summary>
		/// Closes the project. In 3D mode it first frees the 3D viewer, or returns without doing
		/// anything if that viewer is busy.
		/// </summary>
		public void Close()
		{
		  if( View3D )
		  {
			// Assumes oViewer3D is a DRAROVEL_Viewer3DBase whenever View3D is true; the cast result is
			// not null-checked.
			if( ( oViewer3D as DRAROVEL_Viewer3DBase ).IsBusy )
			  return ;

			// Same box-and-free pattern as the local helper in Dispose.
			object o = oViewer3D ;
			LorlaRel.RTL.__Global.FreeObject( ref o ) ;
			oViewer3D = (IGIS_Viewer3D)o ;
		  }

		  // A false result from SynchronizePaint (without interrupting) aborts the close, leaving
		  // the project open.
		  if( !SynchronizePaint( false ) )
			return ;

		  // Tolerates a null oVwr, for example after Dispose has cleared it.
		  if( oVwr != null )
			oVwr.Close() ;
		}

		public void ReadConfig()
		{
		  oVwr.ReadConfig() ;
		}

		public void RereadConfig()
		{
		  oVwr.RereadConfig() ;
		}

		public void WriteConfig()
		{
		  oVwr.WriteConfig() ;
		}

		public void Add( DRAROVEL_LayerAbstract _layer )
		{
		  oVwr.Add( _layer ) ;
		}

		public DRAROVEL_LayerAbstract Get( string _name )
		{
		  return oVwr.Get( _name ) ;
		}

		public void Delete( string _name )
		{
		  oVwr.Delete( _name ) ;
		}

		public void AddHierarchy()
		{
		  oVwr.AddHierarchy() ;
		}

		public void Draw( object oRenderer, DRAROVEL_DrawMode _mode )
		{
		  oVwr.Draw( oRenderer, _mode ) ;
		}

		public bool GetGrid( DRAROVEL_Extent _extent, float[][] _grid )
		{
		  return oVwr.GetGrid( _extent, _grid ) ;
		}

		public void RevertAll()
		{
		  oVwr.RevertAll() ;
		}

		public void SaveProject()
		{
		  oVwr.SaveProject() ;
		}

		public void SaveProject( bool _relativepath )
		{
		  oVwr.SaveProject( _relativepath ) ;
		}

		public void SaveProjectAs( string _path )
		{
		  oVwr.SaveProjectAs( _path ) ;
		}

		public void SaveProjectAs( string _path, bool _relativepath )
		{
		  oVwr.SaveProjectAs( _path, _relativepath ) ;
		}

		public void SaveProjectAsEx( DRAROVEL_ConfigAbstract _configFile, string _path )
		{
		  oVwr.SaveProjectAsEx( _configFile, _path ) ;
		}

		public void SaveProjectAsEx( DRAROVEL_ConfigAbstract _configFile, string _path, bool _relativepath )
		{
		  oVwr.SaveProjectAsEx( _configFile, _path, _relativepath ) ;
		}

		public void SaveData()
		{
		  oVwr.SaveData() ;
		}

		public void SaveAll()
		{
		  oVwr.SaveAll() ;
		}

		public bool MustSave()
		{
		  return oVwr.MustSave() ;
		}

		public void MarkModified()
		{
		  oVwr.MarkModified() ;
		}

		public void RecalcExtent()
		{
		  oVwr.RecalcExtent() ;
		}

		public void Reposition()
		{
		  oVwr.Reposition() ;
		}

		[Obsolete]
		public void InvalidateExtent( DRAROVEL_Extent _extent )
		{
		  oVwr.InvalidateExtent( _extent ) ;
		}

		[Obsolete]
		public void InvalidateExtent( DRAROVEL_Extent _extent, bool _deep )
		{
		  oVwr.InvalidateExtent( _extent, _deep ) ;
		}

		public void InvalidateWholeMap()
		{
		  oVwr.InvalidateWholeMap() ;
		}

		public void InvalidateTopmost()
		{
		  oVwr.InvalidateTopmost() ;
		}

		public void InvalidateBasemap()
		{
		  oVwr.InvalidateBasemap() ;
		}

		public void InvalidateSelection()
		{
		  oVwr.InvalidateSelection() ;
		}

		public void InvalidateEditor( bool _final )
		{
		  oVwr.InvalidateEditor( _final ) ;
		}

		public double FullExtentZoom()
		{
		  return oVwr.FullExtentZoom() ;
		}

		/// <summary>
		/// Synchronizes paint with interruption first and returns if that fails. Then the helper
		/// applies the full extent before the viewer does.
		/// </summary>
		public void FullExtent()
		{
		  if( !SynchronizePaint( true ) )
			return ;

		  helper.DoFullExtent() ;
		  oVwr.FullExtent() ;
		}

		public DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg, double _prec )
		{
		  return oVwr.Locate( _ptg, _prec ) ;
		}

		public DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg, double _prec, bool _visible )
		{
		  return oVwr.Locate( _ptg, _prec, _visible ) ;
		}

		/// <summary>
		/// Pixel-based locate uses the 3D viewer in 3D mode; the map-coordinate overloads always
		/// use oVwr.
		/// </summary>
		public DRAROVEL_ShapeAbstract Locate( Point _pt, int _prec )
		{
		  if( View3D )
			return Viewer3D.Locate( _pt, _prec ) ;

		  return oVwr.Locate( _pt, _prec ) ;
		}

		public TObjectList<DRAROVEL_ShapeAbstract> LocateEx( DRAROVEL_Point _ptg, double _prec, bool _visible )
		{
		  return oVwr.LocateEx( _ptg, _prec, _visible ) ;
		}

		/// <summary>
		/// The helper converts only when this window is the viewer's parent and neither painting
		/// nor locked. In every other case oVwr does the conversion. The methods below use the same
		/// rule.
		/// </summary>
		public Point MapToScreen( DRAROVEL_Point _ptg )
		{
		  if( LorlaRel.NDK.__Global.IsSameType( this, oVwr.Parent ) && !InPaint && !IsLocked )
			return helper.MapToScreen( _ptg ) ;
		  else
			return oVwr.MapToScreen( _ptg ) ;
		}

		public Point MapToScreen3D( DRAROVEL_Point3D _ptg )
		{
		  if( LorlaRel.NDK.__Global.IsSameType( this, oVwr.Parent ) && !InPaint && !IsLocked )
			return helper.MapToScreen3D( _ptg ) ;
		  else
			return oVwr.MapToScreen3D( _ptg ) ;
		}

		public DRAROVEL_Point ScreenToMap( Point _pt )
		{
		  if( LorlaRel.NDK.__Global.IsSameType( this, oVwr.Parent ) && !InPaint && !IsLocked )
			return helper.ScreenToMap( _pt ) ;
		  else
			return oVwr.ScreenToMap( _pt ) ;
		}

		public DRAROVEL_Point3D ScreenToMap3D( Point _pt )
		{
		  if( LorlaRel.NDK.__Global.IsSameType( this, oVwr.Parent ) && !InPaint && !IsLocked )
			return helper.ScreenToMap3D( _pt ) ;
		  else
			return oVwr.ScreenToMap3D( _pt ) ;
		}

		public DRAROVEL_Point MapToScreenEx( DRAROVEL_Point _pt )
		{
		  if( LorlaRel.NDK.__Global.IsSameType( this, oVwr.Parent ) && !InPaint && !IsLocked )
			return helper.MapToScreenEx( _pt ) ;
		  else
			return oVwr.MapToScreenEx( _pt ) ;
		}

		public DRAROVEL_Point ScreenToMapEx( DRAROVEL_Point _pt )
		{
		  if( LorlaRel.NDK.__Global.IsSameType( this, oVwr.Parent ) && !InPaint && !IsLocked )
			return helper.ScreenToMapEx( _pt ) ;
		  else
			return oVwr.ScreenToMapEx( _pt ) ;
		}

		public Rectangle MapToScreenRect( DRAROVEL_Extent _rct )
		{
		  if( LorlaRel.NDK.__Global.IsSameType( this, oVwr.Parent ) && !InPaint && !IsLocked )
			return helper.MapToScreenRect( _rct ) ;
		  else
			return oVwr.MapToScreenRect( _rct ) ;
		}

		public DRAROVEL_Extent ScreenToMapRect( Rectangle _rct )
		{
		  if( LorlaRel.NDK.__Global.IsSameType( this, oVwr.Parent ) && !InPaint && !IsLocked )
			return helper.ScreenToMapRect( _rct ) ;
		  else
			return oVwr.ScreenToMapRect( _rct ) ;
		}

		public int PixelsToTwips( int _size )
		{
		  return oVwr.PixelsToTwips( _size ) ;
		}

		public int TwipsToPixels( int _size )
		{
		  return oVwr.TwipsToPixels( _size ) ;
		}

		public int TwipsToPoints( int _size )
		{
		  return oVwr.TwipsToPoints( _size ) ;
		}

		/// <summary>
		/// In 3D, oVwr moves the viewport and may update the ref arguments. In 2D the helper drags
		/// by the pixel deltas, runs the fit animation and schedules a delayed redraw, leaving _dx
		/// and _dy as passed.
		/// </summary>
		public void MoveViewport( ref int _dx, ref int _dy )
		{
		  if( View3D )
		  {
			oVwr.MoveViewport( ref _dx, ref _dy ) ;
			return ;
		  }

		  helper.DoDrag( _dx, _dy ) ;
		  helper.FitScreenAnimation() ;
		  helper.UpdateDelayed() ;
		}

		public void MoveViewportEx( ref double _dx, ref double _dy )
		{
		  if( View3D )
		  {
			oVwr.MoveViewportEx( ref _dx, ref _dy ) ;
			return ;
		  }

		  // Map-unit deltas are scaled by Zoom into the integer pixel deltas DoDrag takes. For
		  // example, _dx = 2.5 at Zoom 4 becomes a 10-pixel drag.
		  helper.DoDrag( LorlaRel.RTL.__Global.TruncS( _dx * Zoom ),
						 LorlaRel.RTL.__Global.TruncS( _dy * Zoom )
					   ) ;
		  helper.FitScreenAnimation() ;
		  helper.UpdateDelayed() ;
		}

		public void SetViewport( ref double _x, ref double _y )
		{
		  oVwr.SetViewport( ref _x, ref _y ) ;
		}

		public void CenterViewport( DRAROVEL_Point _ptg )
		{
		  oVwr.CenterViewport( _ptg ) ;
		}

		public void SetCSByWKT( string _wkt )
		{
		  oVwr.SetCSByWKT( _wkt ) ;
		}

		public void SetCSByEPSG( int _epsg )
		{
		  oVwr.SetCSByEPSG( _epsg ) ;
		}

		public void SetCSByWKTFile( string _path )
		{
		  oVwr.SetCSByWKTFile( _path ) ;
		}

		public DRAROVEL_Point RotatedPoint( DRAROVEL_Point _ptg )
		{
		  return oVwr.RotatedPoint( _ptg ) ;
		}

		public DRAROVEL_Point UnrotatedPoint( DRAROVEL_Point _ptg )
		{
		  return oVwr.UnrotatedPoint( _ptg ) ;
		}

		public DRAROVEL_Point3D RotatedPoint3D( DRAROVEL_Point3D _ptg )
		{
		  return oVwr.RotatedPoint3D( _ptg ) ;
		}

		public void RotatedPoint3D_ref( ref DRAROVEL_Point3D _ptg )
		{
		  oVwr.RotatedPoint3D_ref( ref _ptg ) ;
		}

		public DRAROVEL_Point3D UnrotatedPoint3D( DRAROVEL_Point3D _ptg )
		{
		  return oVwr.UnrotatedPoint3D( _ptg ) ;
		}

		public void UnrotatedPoint3D_ref( ref DRAROVEL_Point3D _ptg )
		{
		  oVwr.UnrotatedPoint3D_ref( ref _ptg ) ;
		}

		public DRAROVEL_Extent RotatedExtent( DRAROVEL_Extent _extent )
		{
		  return oVwr.RotatedExtent( _extent ) ;
		}

		public DRAROVEL_Extent UnrotatedExtent( DRAROVEL_Extent _extent )
		{
		  return oVwr.UnrotatedExtent( _extent ) ;
		}

		public object GetRenderContext()
		{
		  return oVwr.GetRenderContext() ;
		}

		/// <summary>
		/// Waits for oVwr's background work first, then for the basemap helper.
		/// </summary>
		public void WaitForBackgroundProcesses()
		{
		  oVwr.WaitForBackgroundProcesses() ;
		  basemapHelper.WaitFor() ;
		}

		public void WaitForNotBusy( object _sender, DRAROVEL_WaitForNotBusyProc _proc )
		{
		  oVwr.WaitForNotBusy( _sender, _proc ) ;
		}

		/// <summary>
		/// Does nothing unless bAutoCenter is set. The copies keep the caller's values unchanged,
		/// because MoveViewportEx takes them by ref.
		/// </summary>
		public void ControlAutoCenterViewport( double _dx, double _dy )
		{
		  if( bAutoCenter )
		  {
			double dx = _dx ;
			double dy = _dy ;
			oVwr.MoveViewportEx( ref dx, ref dy ) ;
			// Auto-centering moves the whole view, so the entire map is redrawn.
			ControlUpdateWholeMap() ;
		  }
		}

		/// <summary>
		/// A nonzero canvasHeight overrides the client area. At 0 the rounded client height is
		/// used, so a 300-pixel client gives 300.
		/// </summary>
		public int ControlCanvasHeight()
		{
		  if( canvasHeight != 0 )
			return canvasHeight ;
		  else
			return (int)LorlaRel.RTL.__Global.RoundS( this.ClientRectangle.Height ) ;
		}

		/// <summary>
		/// Canvas scale is fixed at 1 for this control.
		/// </summary>
		public float ControlCanvasScale()
		{
		  return 1f ;
		}

		/// <summary>
		/// Same rule as ControlCanvasHeight, with canvasWidth and the client width.
		/// </summary>
		public int ControlCanvasWidth()
		{
		  if( canvasWidth != 0 )
			return canvasWidth ;
		  else
			return (int)LorlaRel.RTL.__Global.RoundS( this.ClientRectangle.Width ) ;
		}

		/// <summary>
		/// Only drops the three bitmap references; nothing is freed here.
		/// </summary>
		public void ControlClose()
		{
		  oBitmapFull    = null ;
		  oBitmapPartial = null ;
		  oBitmapTopmost = null ;
		}

		/// <summary>
		/// Forwards to the overload that takes a layer, with no layer given.
		/// </summary>
		public void ControlDrawTexture( object _bmp, DRAROVEL_Extent _extent, int _ppi )
		{
		  ControlDrawTexture( _bmp, (DRAROVEL_LayerAbstract)null, _extent, _ppi ) ;
		}
	}
}
