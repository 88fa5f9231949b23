//===========================================================================
//
//                                 LorlaRel NDK
//                     Map Renderer component for DOT NET (WPF)
//
//===========================================================================

#pragma warning disable 1591

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WPF
{
  /// <summary>
  ///   Codes the WPF viewer window sends its subscribers (scale bar, north arrow): the same
  ///   numbers the viewer engine uses (DRAROVEL_Viewer_Abstract.EVENT_PAINTED).
  /// </summary>
  public enum DRAROVEL_EventID
  {
    /// <summary>The viewer goes away; subscribers drop it without unsubscribing.</summary>
    CLOSE_PROJECT = 0,
    /// <summary>The map was painted; the context is the renderer.</summary>
    PAINTED = 1
  }

  /// <summary>
  ///   WPF map viewer window: the viewer engine (DRAROVEL_Viewer: layers, extent, zoom, scale,
  ///   coordinate system, subscribers) in a WPF element that paints the map through a renderer
  ///   (GDI+ unless set) into a bitmap shown by OnRender. Its canvas is the element's size in WPF
  ///   units (__Global.DEFAULT_PPI per inch).
  /// </summary>
  public partial class DRAROVEL_ViewerWnd : FrameworkElement, IGIS_Viewer, IGIS_ViewerParent, IDisposable
  {
    /// <summary>
    /// Viewer engine behind this window: every IGIS_Viewer member below forwards to it, and
    /// paintMap drives its drawing. Dispose sets it to null and SetViewer replaces it, so all
    /// forwarding members and BackgroundColor need a live engine. OnRender, Dispose and GetViewer
    /// are the only members here that cope with null.
    /// </summary>
    internal DRAROVEL_Viewer           oVwr ;
    /// <summary>
    /// Renderer used by paintMap and returned by ControlRenderer. The constructor sets it and the
    /// Renderer setter ignores null, so it is never null. The window keeps one renderer at a time
    /// and releases its context before a swap.
    /// </summary>
    internal DRAROVEL_RendererAbstract oRenderer ;

    /// <summary>Creates the window with an empty viewer engine and a GDI+ renderer.</summary>
    public DRAROVEL_ViewerWnd()
    {
      // Runs on every construction, before the engine and renderer are created.
      LorlaRel.NDK.WPF.Internal.DRAROVEL_Register.RegisterAssembly() ;

      // The window passes itself as the engine's parent, so the engine's calls to the Control*
      // members below come back to this element.
      oVwr      = new DRAROVEL_Viewer( this as IGIS_ViewerParent ) ;
      // Until the Renderer property is set, paints go through this GDI+ renderer.
      oRenderer = new LorlaRel.NDK.GdiPlus.DRAROVEL_RendererGdiPlus() ;
      // Runs on the engine right after it is created, so the hierarchy exists before any caller
      // touches Hierarchy.
      oVwr.AddHierarchy() ;

      // a new size shows more or less of the map: repaint
      SizeChanged += ( _s, _e ) => InvalidateVisual() ;
    }

    /// <summary>
    ///   Frees the engine; subscribers are told first (CLOSE_PROJECT) so they drop this viewer.
    /// </summary>
    public void Dispose()
    {
      // A second Dispose, or a paint after it, finds oVwr null. Dispose then does nothing and
      // OnRender draws nothing.
      if ( oVwr == null ) return ;
      // Subscribers are notified while the engine is still alive, so they can still read it when
      // they drop their reference. The context they receive is this window, not the engine.
      oVwr.NotifySubscribers( (int)DRAROVEL_EventID.CLOSE_PROJECT, this ) ;
      oVwr.Dispose() ;
      // After this line the forwarding members below no longer have an engine to call.
      oVwr = null ;
    }

    /// <summary>Renderer the map is painted with; a new one is used from the next paint.</summary>
    public DRAROVEL_RendererAbstract Renderer
    {
      get { return oRenderer ; }
      set
      {
        // Null and the current renderer are both ignored. Re-assigning the same object therefore
        // neither releases its context nor causes a repaint.
        if ( value == null || value == oRenderer ) return ;
        // The outgoing renderer's context is released before the swap, so it does not keep a
        // context once it is no longer used.
        oRenderer.ReleaseContext() ;
        oRenderer = value ;
        // Only schedules a repaint; the new renderer first draws on the next OnRender.
        InvalidateVisual() ;
      }
    }

    /// <summary>Map background (the viewer's Color) as a WPF colour.</summary>
    public System.Windows.Media.Color BackgroundColor
    {
      get
      {
        // Reads the engine's Color. The Color property below returns the same value in engine
        // form.
        DRAROVEL_Color c = oVwr.Color ;
        // The four channels are copied one to one, so a getter/setter round trip keeps the same
        // ARGB values. For example, A=255, R=10, G=20, B=30 stays 255/10/20/30.
        return System.Windows.Media.Color.FromArgb( c.A, c.R, c.G, c.B ) ;
      }
      // Writes to the engine's Color. The visible background changes on the next OnRender, because
      // this setter does not invalidate the element.
      set { oVwr.Color = DRAROVEL_Color.FromARGB( value.A, value.R, value.G, value.B ) ; }
    }

    /// <summary>Paints the layers into a bitmap of the element's size and shows it.</summary>
    protected override void OnRender( DrawingContext _dc )
    {
      base.OnRender( _dc ) ;
      // After Dispose nothing is drawn, not even the background.
      if ( oVwr == null ) return ;
      Rect rct = new Rect( 0, 0, ActualWidth, ActualHeight ) ;
      // The background is filled before any size or empty checks. An empty map or a zero-sized
      // canvas therefore still shows the map colour.
      _dc.DrawRectangle( new SolidColorBrush( BackgroundColor ), null, rct ) ;

      // Canvas size in WPF units, rounded by RoundS from ActualWidth and ActualHeight.
      int w = ControlCanvasWidth() ;
      int h = ControlCanvasHeight() ;
      // With no layers, or with a width or height that rounds to zero or below, no bitmap is made.
      // System.Drawing.Bitmap would throw on such sizes.
      if ( oVwr.IsEmpty || w <= 0 || h <= 0 ) return ;

      // A fresh bitmap is made for every paint. It is disposed at the end of the using block,
      // after its pixels have been copied into the BitmapSource.
      using ( var bmp = new System.Drawing.Bitmap( w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) )
      {
        paintMap( bmp ) ;
        // The bitmap is w×h pixels at 96 dpi, so one pixel maps to one WPF unit. For example, a
        // 400×300 element gives a 400×300 bitmap stretched into a 400×300 rect with no scaling.
        // The rounded size can differ from the rect by under one unit, which DrawImage stretches
        // away.
        _dc.DrawImage( toBitmapSource( bmp ), rct ) ;
      }
    }

    /// <summary>
    ///   Draws the map into _bmp through the renderer: the base map, then the selection, charts,
    ///   labels and editor the renderer kept apart (as the bitmap viewer does).
    /// </summary>
    internal void paintMap( System.Drawing.Bitmap _bmp )
    {
      // The context collects the bitmaps for this single paint and is freed in the outer finally,
      // even if the paint throws.
      var context = new DRAROVEL_RendererContext() ;
      try
      {
        // The caller's bitmap is the base map, so the drawing lands directly in _bmp.
        context.AssignBaseMap( _bmp, false ) ;
        // Selection, charts and labels start empty. The renderer may fill them with separate
        // bitmaps, which the finally block blends onto _bmp.
        context.AssignSelection( null, true ) ;
        context.AssignCharts( null, true ) ;
        context.AssignLabels( null, true ) ;

        // Releasing first drops any context left by an earlier paint or renderer before a new one
        // is built.
        oRenderer.ReleaseContext() ;
        // The renderer draws at origin (0,0) over the full bitmap size, with the engine's PPI and
        // FontScale.
        oRenderer.CreateContext( this as IGIS_ViewerParent, oVwr as IGIS_Viewer, context,
                                 LorlaRel.RTL.__Global.Point( 0, 0 ), _bmp.Width, _bmp.Height,
                                 PPI, FontScale ) ;
        try
        {
          // The labels register is reset only when the engine's temporary visible extent passes
          // GisIsNoWorld. Otherwise it is kept for this paint.
          if ( LorlaRel.NDK.__Global.GisIsNoWorld( oVwr.TemporaryVisibleExtent ) )
            oVwr.LabelsReg.Reset() ;
          oRenderer.BeforeDraw() ;
          // BeginPaintInternal comes right before Draw, and EndPaintInternal is called in the
          // finally, so the engine's paint state is closed even when Draw throws.
          oVwr.BeginPaintInternal() ;
          // All layers are drawn in a single pass through the renderer set for this paint.
          oVwr.Draw( oRenderer, DRAROVEL_DrawMode.All ) ;
        }
        finally
        {
          // Ends the engine's paint before the renderer finishes, the reverse of the order used to
          // start.
          oVwr.EndPaintInternal() ;
          oRenderer.AfterDraw() ;

          // Blending happens in the finally, so whatever was drawn before an exception still
          // reaches the bitmap.
          using ( var grph = System.Drawing.Graphics.FromImage( _bmp ) )
          {
            // Layers are blended in order onto the base map, each above the last: selection at the
            // engine's SelectionTransparency, then charts and labels at 100. Labels therefore end
            // up above charts, and charts above the selection.
            if ( context.Selection != null )
              LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( grph, context.Selection as System.Drawing.Bitmap, oVwr.SelectionTransparency ) ;
            if ( context.Charts != null )
              LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( grph, context.Charts as System.Drawing.Bitmap, 100 ) ;
            if ( context.Labels != null )
              LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( grph, context.Labels as System.Drawing.Bitmap, 100 ) ;
            // The editor is drawn last, on top of all blended layers.
            oRenderer.RenderEditor( grph ) ;
          }
          // The context is released once the bitmap is complete. A later paint or renderer swap
          // then finds nothing left over.
          oRenderer.ReleaseContext() ;
        }
      }
      finally
      {
        // FreeObject takes a ref to an object variable. The context is passed through this local,
        // so the context variable itself is left untouched.
        object obj = context ;
        LorlaRel.RTL.__Global.FreeObject( ref obj ) ;
      }
    }

    /// <summary>A WPF copy of a 32-bit ARGB bitmap.</summary>
    private static BitmapSource toBitmapSource( System.Drawing.Bitmap _bmp )
    {
      // The locked area is the whole bitmap, read in Format32bppArgb. For this format GDI+ stores
      // each pixel as bytes B, G, R, A in memory, which matches WPF's Bgra32.
      var data = _bmp.LockBits( new System.Drawing.Rectangle( 0, 0, _bmp.Width, _bmp.Height ),
                                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                System.Drawing.Imaging.PixelFormat.Format32bppArgb ) ;
      try
      {
        // The buffer size is stride × height. For example, a 400×300 bitmap has a stride of 1600
        // bytes and a 480000-byte buffer. BitmapSource.Create copies these bytes, so the result no
        // longer depends on _bmp.
        var src = BitmapSource.Create( _bmp.Width, _bmp.Height, 96, 96, PixelFormats.Bgra32, null,
                                       data.Scan0, data.Stride * _bmp.Height, data.Stride ) ;
        // Freezing makes the copy immutable, which lets WPF use it from its render thread.
        src.Freeze() ;
        return src ;
      }
      finally
      {
        // Unlocks in the finally, so the GDI+ bitmap is unlocked even if Create throws and can
        // then be disposed by the caller.
        _bmp.UnlockBits( data ) ;
      }
    }

    #region IGIS_ViewerParent

    /// <summary>
    /// Does nothing; the window is not closed from the engine.
    /// </summary>
    public void ControlClose() { }

    // no 3D view in this window: textures have nowhere to go
    public void ControlDrawTexture( object _bmp, DRAROVEL_Extent _extent, int _ppi ) { }
    /// <summary>
    /// Like the overload above, the texture is discarded.
    /// </summary>
    public void ControlDrawTexture( object _bmp, DRAROVEL_LayerAbstract _layer, DRAROVEL_Extent _extent, int _ppi ) { }

    /// <summary>
    /// Hands the engine the current renderer as an object.
    /// </summary>
    public object ControlRenderer() { return oRenderer ; }

    /// <summary>
    /// _times and _delay are ignored, and a single repaint is requested instead.
    /// </summary>
    public void ControlFlash( int _times, int _delay ) { ControlRepaint() ; }

    // the canvas is measured in WPF units, 1/96 inch each on any screen
    public int ControlSystemPPI() { return __Global.DEFAULT_PPI ; }

    /// <summary>
    /// Returns the engine's PPI, which is the same value paintMap passes to CreateContext.
    /// </summary>
    public int ControlPPI() { return PPI ; }

    /// <summary>
    /// The canvas is never scaled; ControlCanvasWidth and ControlCanvasHeight are already in the
    /// units the renderer paints in.
    /// </summary>
    public float ControlCanvasScale() { return 1f ; }

    /// <summary>
    /// The same rounding as ControlCanvasWidth, so OnRender's bitmap size matches what the engine
    /// is told.
    /// </summary>
    public int ControlCanvasHeight() { return (int)LorlaRel.RTL.__Global.RoundS( ActualHeight ) ; }

    public int ControlCanvasWidth() { return (int)LorlaRel.RTL.__Global.RoundS( ActualWidth ) ; }

    /// <summary>
    /// Safe to call from any thread. On the UI thread it invalidates directly; from another thread
    /// it queues the invalidation on the element's dispatcher and returns without waiting.
    /// </summary>
    public void ControlRepaint()
    {
      if ( Dispatcher.CheckAccess() ) InvalidateVisual() ;
      else Dispatcher.BeginInvoke( new Action( InvalidateVisual ) ) ;
    }

    public void ControlProcessMessages()
    {
      // calls from another thread are ignored, as in the WinForms window
      if ( !Dispatcher.CheckAccess() ) return ;
      // Waiting for an empty action at Background priority lets the dispatcher run pending work of
      // higher priority first, such as input and rendering. Only then does the call return.
      Dispatcher.Invoke( DispatcherPriority.Background, new Action( () => { } ) ) ;
    }

    public bool ControlUpdateSynchronize( bool _interrupt )
    {
      // A running paint is interrupted only when the caller asks for it. InPaint is then read
      // again below, so the result reflects the state after the interrupt.
      if ( InPaint && _interrupt ) Interrupt() ;
      // True only when the engine is neither painting nor busy. For example, InPaint=false and
      // IsBusy=true gives false.
      return !InPaint && !IsBusy ;
    }

    // each paint draws the whole map, so every update is a repaint
    public void ControlUpdateWholeMap() { ControlRepaint() ; }
    /// <summary>
    /// Progressive updates also repaint everything, because paintMap always draws with
    /// DrawMode.All.
    /// </summary>
    public void ControlUpdateProgressive() { ControlRepaint() ; }
    public void ControlUpdateTopmost() { ControlRepaint() ; }
    public void ControlUpdateBasemap() { ControlRepaint() ; }
    public void ControlUpdateSelection() { ControlRepaint() ; }
    /// <summary>
    /// _final makes no difference here; both cases repaint.
    /// </summary>
    public void ControlUpdateEditor( bool _final ) { ControlRepaint() ; }

    /// <summary>
    /// Mouse.OverrideCursor applies across the whole application and has UI-thread affinity, so
    /// calls from other threads leave the cursor as it is.
    /// </summary>
    public void ControlHourglassShow()
    {
      if ( Dispatcher.CheckAccess() ) Mouse.OverrideCursor = Cursors.Wait ;
    }

    /// <summary>
    /// Clearing the override restores each element's own cursor. Like ControlHourglassShow, it only
    /// acts on the UI thread.
    /// </summary>
    public void ControlHourglassHide()
    {
      if ( Dispatcher.CheckAccess() ) Mouse.OverrideCursor = null ;
    }

    /// <summary>
    /// Pumps pending UI work so the window stays responsive during long operations. It always
    /// returns false.
    /// </summary>
    public bool ControlHourglassShake()
    {
      ControlProcessMessages() ;
      return false ;
    }

    /// <summary>
    /// Does nothing; this window has no 3D mode.
    /// </summary>
    public void ControlSet3DMode( DRAROVEL_Viewer3DMode _mode ) { }

    /// <summary>
    /// The editor change event is not raised from this window.
    /// </summary>
    public void ControlRaiseEditorChangeEvent( object _sender ) { }

    /// <summary>
    /// Does nothing; the viewport is not moved from here.
    /// </summary>
    public void ControlAutoCenterViewport( double _dx, double _dy ) { }

    /// <summary>
    /// _viewer must be a DRAROVEL_Viewer, or the cast throws InvalidCastException. The previous
    /// engine is returned to the caller and is neither disposed nor notified here.
    /// </summary>
    public object SetViewer( object _viewer )
    {
      object result = oVwr ;
      oVwr = (DRAROVEL_Viewer)_viewer ;
      // Re-parenting makes the new engine send its Control* calls to this window.
      oVwr.ReParent( this as IGIS_ViewerParent ) ;
      return result ;
    }

    /// <summary>
    /// Returns null after Dispose.
    /// </summary>
    public object GetViewer() { return oVwr ; }

    #endregion

    #region IGIS_Viewer (the engine's)

    /// <summary>
    /// From here on, each member passes straight through to the engine with no work of its own. All
    /// of them need oVwr to be non-null.
    /// </summary>
    public DRAROVEL_Extent fget_BigExtent() { return oVwr.fget_BigExtent(); }
    public int fget_BigExtentMargin() { return oVwr.fget_BigExtentMargin(); }
    public void fset_BigExtentMargin( int _value ) { oVwr.fset_BigExtentMargin( _value ); }
    public bool fget_KeepScale() { return oVwr.fget_KeepScale(); }
    public void fset_KeepScale( bool _value ) { oVwr.fset_KeepScale( _value ); }
    public int fget_BusyLevel() { return oVwr.fget_BusyLevel(); }
    public string fget_BusyText() { return oVwr.fget_BusyText(); }
    public DRAROVEL_Point fget_Center() { return oVwr.fget_Center(); }
    public void fset_Center( DRAROVEL_Point _value ) { oVwr.fset_Center( _value ); }
    public DRAROVEL_Point fget_CenterPtg() { return oVwr.fget_CenterPtg(); }
    public void fset_CenterPtg( DRAROVEL_Point _value ) { oVwr.fset_CenterPtg( _value ); }
    public DRAROVEL_Color fget_Color() { return oVwr.fget_Color(); }
    public void fset_Color( DRAROVEL_Color _value ) { oVwr.fset_Color( _value ); }
    public string fget_Copyright() { return oVwr.fget_Copyright(); }
    public DRAROVEL_CSCoordinateSystem fget_CS() { return oVwr.fget_CS(); }
    public void fset_CS( DRAROVEL_CSCoordinateSystem _value ) { oVwr.fset_CS( _value ); }
    public int fget_CustomPPI() { return oVwr.fget_CustomPPI(); }
    public void fset_CustomPPI( int _value ) { oVwr.fset_CustomPPI( _value ); }
    public IGIS_Editor fget_Editor() { return oVwr.fget_Editor(); }
    public void fset_Editor( IGIS_Editor _value ) { oVwr.fset_Editor( _value ); }
    public DRAROVEL_Extent fget_Extent() { return oVwr.fget_Extent(); }
    public string fget_FileCopyrights() { return oVwr.fget_FileCopyrights(); }
    public int fget_FontScale() { return oVwr.fget_FontScale(); }
    public void fset_FontScale( int _value ) { oVwr.fset_FontScale( _value ); }
    public DRAROVEL_Extent fget_FullDrawExtent() { return oVwr.fget_FullDrawExtent(); }
    public IGIS_HierarchyManager fget_Hierarchy() { return oVwr.fget_Hierarchy(); }
    public bool fget_IncrementalPaint() { return oVwr.fget_IncrementalPaint(); }
    public void fset_IncrementalPaint( bool _value ) { oVwr.fset_IncrementalPaint( _value ); }
    /// <summary>
    /// The same flag ControlUpdateSynchronize reads through the InPaint property.
    /// </summary>
    public bool fget_InPaint() { return oVwr.fget_InPaint(); }
    public bool fget_IsBusy() { return oVwr.fget_IsBusy(); }
    public bool fget_IsEmpty() { return oVwr.fget_IsEmpty(); }
    public bool fget_IsLocked() { return oVwr.fget_IsLocked(); }
    public bool fget_IsTopmost() { return oVwr.fget_IsTopmost(); }
    public TObjectList<DRAROVEL_LayerAbstract> fget_Items() { return oVwr.fget_Items(); }
    public DRAROVEL_LabelsAreaAbstract fget_LabelsReg() { return oVwr.fget_LabelsReg(); }
    public double fget_Level() { return oVwr.fget_Level(); }
    public void fset_Level( double _value ) { oVwr.fset_Level( _value ); }
    public DRAROVEL_MultiUser fget_MultiUserMode() { return oVwr.fget_MultiUserMode(); }
    public void fset_MultiUserMode( DRAROVEL_MultiUser _value ) { oVwr.fset_MultiUserMode( _value ); }
    public TStringList fget_CustomData() { return oVwr.fget_CustomData(); }
    public int fget_OverlappedExtentMargin() { return oVwr.fget_OverlappedExtentMargin(); }
    public void fset_OverlappedExtentMargin( int _value ) { oVwr.fset_OverlappedExtentMargin( _value ); }
    /// <summary>
    /// The engine's PPI. ControlPPI returns the same value and paintMap passes it to the renderer.
    /// </summary>
    public int fget_PPI() { return oVwr.fget_PPI(); }
    public DRAROVEL_ConfigAbstract fget_ProjectFile() { return oVwr.fget_ProjectFile(); }
    public void fset_ProjectFile( DRAROVEL_ConfigAbstract _value ) { oVwr.fset_ProjectFile( _value ); }
    public string fget_ProjectName() { return oVwr.fget_ProjectName(); }
    public int fget_DelayedUpdate() { return oVwr.fget_DelayedUpdate(); }
    public void fset_DelayedUpdate( int _value ) { oVwr.fset_DelayedUpdate( _value ); }
    public int fget_ProgressiveUpdate() { return oVwr.fget_ProgressiveUpdate(); }
    public void fset_ProgressiveUpdate( int _value ) { oVwr.fset_ProgressiveUpdate( _value ); }
    public bool fget_RestrictedDrag() { return oVwr.fget_RestrictedDrag(); }
    public void fset_RestrictedDrag( bool _value ) { oVwr.fset_RestrictedDrag( _value ); }
    public DRAROVEL_Extent fget_RestrictedExtent() { return oVwr.fget_RestrictedExtent(); }
    public void fset_RestrictedExtent( DRAROVEL_Extent _value ) { oVwr.fset_RestrictedExtent( _value ); }
    public double fget_RotationAngle() { return oVwr.fget_RotationAngle(); }
    public void fset_RotationAngle( double _value ) { oVwr.fset_RotationAngle( _value ); }
    public DRAROVEL_Point fget_RotationPoint() { return oVwr.fget_RotationPoint(); }
    public void fset_RotationPoint( DRAROVEL_Point _value ) { oVwr.fset_RotationPoint( _value ); }
    public double fget_ScaleAsFloat() { return oVwr.fget_ScaleAsFloat(); }
    public void fset_ScaleAsFloat( double _value ) { oVwr.fset_ScaleAsFloat( _value ); }
    public string fget_ScaleAsText() { return oVwr.fget_ScaleAsText(); }
    public void fset_ScaleAsText( string _value ) { oVwr.fset_ScaleAsText( _value ); }
    public DRAROVEL_Color fget_SelectionGisColor() { return oVwr.fget_SelectionGisColor(); }
    public void fset_SelectionGisColor( DRAROVEL_Color _value ) { oVwr.fset_SelectionGisColor( _value ); }
    public bool fget_SelectionOutlineOnly() { return oVwr.fget_SelectionOutlineOnly(); }
    public void fset_SelectionOutlineOnly( bool _value ) { oVwr.fset_SelectionOutlineOnly( _value ); }
    /// <summary>
    /// The value used as the opacity when paintMap blends the selection bitmap.
    /// </summary>
    public int fget_SelectionTransparency() { return oVwr.fget_SelectionTransparency(); }
    public void fset_SelectionTransparency( int _value ) { oVwr.fset_SelectionTransparency( _value ); }
    public int fget_SelectionWidth() { return oVwr.fget_SelectionWidth(); }
    public void fset_SelectionWidth( int _value ) { oVwr.fset_SelectionWidth( _value ); }
    /// <summary>
    /// The engine's own value. It may differ from ControlSystemPPI, which this window fixes at
    /// DEFAULT_PPI.
    /// </summary>
    public int fget_SystemPPI() { return oVwr.fget_SystemPPI(); }
    public IGIS_ViewerParent fget_ViewerParent() { return oVwr.fget_ViewerParent(); }
    public DRAROVEL_Point fget_Viewport() { return oVwr.fget_Viewport(); }
    public void fset_Viewport( DRAROVEL_Point _value ) { oVwr.fset_Viewport( _value ); }
    public DRAROVEL_Extent fget_VisibleExtent() { return oVwr.fget_VisibleExtent(); }
    public void fset_VisibleExtent( DRAROVEL_Extent _value ) { oVwr.fset_VisibleExtent( _value ); }
    public bool fget_UseAnimations() { return oVwr.fget_UseAnimations(); }
    public void fset_UseAnimations( bool _value ) { oVwr.fset_UseAnimations( _value ); }
    public bool fget_UseRTree() { return oVwr.fget_UseRTree(); }
    public void fset_UseRTree( bool _value ) { oVwr.fset_UseRTree( _value ); }
    public double fget_Zoom() { return oVwr.fget_Zoom(); }
    public void fset_Zoom( double _value ) { oVwr.fset_Zoom( _value ); }
    public double fget_ZoomEx() { return oVwr.fget_ZoomEx(); }
    public void fset_ZoomEx( double _value ) { oVwr.fset_ZoomEx( _value ); }
    public bool fget_UponDestroy() { return oVwr.fget_UponDestroy(); }
    public double fget_TemporaryScaleInternal() { return oVwr.fget_TemporaryScaleInternal(); }
    public void fset_TemporaryScaleInternal( double _value ) { oVwr.fset_TemporaryScaleInternal( _value ); }
    /// <summary>
    /// The extent paintMap tests with GisIsNoWorld before deciding to reset the labels register.
    /// </summary>
    public DRAROVEL_Extent fget_TemporaryVisibleExtent() { return oVwr.fget_TemporaryVisibleExtent(); }
    public void fset_TemporaryVisibleExtent( DRAROVEL_Extent _value ) { oVwr.fset_TemporaryVisibleExtent( _value ); }
    public string Copyright { get { return oVwr.Copyright; } }
    public TStringList CustomData { get { return oVwr.CustomData; } }
    public DRAROVEL_Extent BigExtent { get { return oVwr.BigExtent; } }
    public int BigExtentMargin { get { return oVwr.BigExtentMargin; } set { oVwr.BigExtentMargin = value; } }
    public int BusyLevel { get { return oVwr.BusyLevel; } }
    public string BusyText { get { return oVwr.BusyText; } }
    public DRAROVEL_Point Center { get { return oVwr.Center; } set { oVwr.Center = value; } }
    public DRAROVEL_Point CenterPtg { get { return oVwr.CenterPtg; } set { oVwr.CenterPtg = value; } }
    /// <summary>
    /// The same value as BackgroundColor, in the engine's colour type.
    /// </summary>
    public DRAROVEL_Color Color { get { return oVwr.Color; } set { oVwr.Color = value; } }
    public DRAROVEL_CSCoordinateSystem CS { get { return oVwr.CS; } set { oVwr.CS = value; } }
    public int CustomPPI { get { return oVwr.CustomPPI; } set { oVwr.CustomPPI = value; } }
    public IGIS_Editor Editor { get { return oVwr.Editor; } set { oVwr.Editor = value; } }
    public DRAROVEL_Extent Extent { get { return oVwr.Extent; } }
    public string FileCopyrights { get { return oVwr.FileCopyrights; } }
    /// <summary>
    /// Passed to CreateContext on every paint, so a change takes effect from the next OnRender.
    /// </summary>
    public int FontScale { get { return oVwr.FontScale; } set { oVwr.FontScale = value; } }
    public DRAROVEL_Extent FullDrawExtent { get { return oVwr.FullDrawExtent; } }
    public IGIS_HierarchyManager Hierarchy { get { return oVwr.Hierarchy; } }
    public bool IncrementalPaint { get { return oVwr.IncrementalPaint; } set { oVwr.IncrementalPaint = value; } }
    public bool InPaint { get { return oVwr.InPaint; } }
    public bool IsBusy { get { return oVwr.IsBusy; } }
    public bool IsEmpty { get { return oVwr.IsEmpty; } }
    public bool IsLocked { get { return oVwr.IsLocked; } }
    public bool IsTopmost { get { return oVwr.IsTopmost; } }
    public TObjectList<DRAROVEL_LayerAbstract> Items { get { return oVwr.Items; } }
    public DRAROVEL_LabelsAreaAbstract LabelsReg { get { return oVwr.LabelsReg; } }
    public double Level { get { return oVwr.Level; } set { oVwr.Level = value; } }
    public DRAROVEL_MultiUser MultiUserMode { get { return oVwr.MultiUserMode; } set { oVwr.MultiUserMode = value; } }
    public int OverlappedExtentMargin { get { return oVwr.OverlappedExtentMargin; } set { oVwr.OverlappedExtentMargin = value; } }
    /// <summary>
    /// Read-only here; the engine alone decides it.
    /// </summary>
    public int PPI { get { return oVwr.PPI; } }
    public DRAROVEL_ConfigAbstract ProjectFile { get { return oVwr.ProjectFile; } set { oVwr.ProjectFile = value; } }
    public string ProjectName { get { return oVwr.ProjectName; } }
    public bool RestrictedDrag { get { return oVwr.RestrictedDrag; } set { oVwr.RestrictedDrag = value; } }
    public DRAROVEL_Extent RestrictedExtent { get { return oVwr.RestrictedExtent; } set { oVwr.RestrictedExtent = value; } }
    public double RotationAngle { get { return oVwr.RotationAngle; } set { oVwr.RotationAngle = value; } }
    public DRAROVEL_Point RotationPoint { get { return oVwr.RotationPoint; } set { oVwr.RotationPoint = value; } }
    public double ScaleAsFloat { get { return oVwr.ScaleAsFloat; } set { oVwr.ScaleAsFloat = value; } }
    public string ScaleAsText { get { return oVwr.ScaleAsText; } set { oVwr.ScaleAsText = value; } }
    public DRAROVEL_Color SelectionGisColor { get { return oVwr.SelectionGisColor; } set { oVwr.SelectionGisColor = value; } }
    public bool SelectionOutlineOnly { get { return oVwr.SelectionOutlineOnly; } set { oVwr.SelectionOutlineOnly = value; } }
    /// <summary>
    /// Feeds paintMap's selection blend, like fget_SelectionTransparency.
    /// </summary>
    public int SelectionTransparency { get { return oVwr.SelectionTransparency; } set { oVwr.SelectionTransparency = value; } }
    public int SelectionWidth { get { return oVwr.SelectionWidth; } set { oVwr.SelectionWidth = value; } }
    public int SystemPPI { get { return oVwr.SystemPPI; } }
    public IGIS_ViewerParent ViewerParent { get { return oVwr.ViewerParent; } }
    public DRAROVEL_Point Viewport { get { return oVwr.Viewport; } set { oVwr.Viewport = value; } }
    public DRAROVEL_Extent VisibleExtent { get { return oVwr.VisibleExtent; } set { oVwr.VisibleExtent = value; } }
    public bool UseRTree { get { return oVwr.UseRTree; } set { oVwr.UseRTree = value; } }
    public double Zoom { get { return oVwr.Zoom; } set { oVwr.Zoom = value; } }
    public double ZoomEx { get { return oVwr.ZoomEx; } set { oVwr.ZoomEx = value; } }
    public bool UponDestroy { get { return oVwr.UponDestroy; } }
    public double TemporaryScaleInternal { get { return oVwr.TemporaryScaleInternal; } set { oVwr.TemporaryScaleInternal = value; } }
    /// <summary>
    /// Also read by paintMap through the engine field directly, not through this property.
    /// </summary>
    public DRAROVEL_Extent TemporaryVisibleExtent { get { return oVwr.TemporaryVisibleExtent; } set { oVwr.TemporaryVisibleExtent = value; } }
    public long ChangeHash() { return oVwr.ChangeHash(); }
    public void Subscribe( IGIS_Subscribe _control ) { oVwr.Subscribe( _control ); }
    public void UnSubscribe( IGIS_Subscribe _control ) { oVwr.UnSubscribe( _control ); }
    /// <summary>
    /// Dispose uses this path with CLOSE_PROJECT, and this window as the context.
    /// </summary>
    public void NotifySubscribers( int _event, object _context ) { oVwr.NotifySubscribers( _event, _context ); }
    public bool NotifyPaintException( string _message, System.Exception _exception ) { return oVwr.NotifyPaintException( _message, _exception ); }
    public void Lock() { oVwr.Lock(); }
    public void Unlock() { oVwr.Unlock(); }
    public void Unlock( bool _redraw ) { oVwr.Unlock( _redraw ); }
    /// <summary>
    /// Called by ControlUpdateSynchronize when an interrupt is requested during a paint.
    /// </summary>
    public void Interrupt() { oVwr.Interrupt(); }
    public bool HourglassActive() { return oVwr.HourglassActive(); }
    public void HourglassPrepare() { oVwr.HourglassPrepare(); }
    public void HourglassRelease() { oVwr.HourglassRelease(); }
    public bool HourglassShake() { return oVwr.HourglassShake(); }
    public void HourglassRestart() { oVwr.HourglassRestart(); }
    public void BusyPrepare( object _sender, string _text ) { oVwr.BusyPrepare( _sender, _text ); }
    public void BusyRelease( object _sender ) { oVwr.BusyRelease( _sender ); }
    public void BusyShake( object _sender, long _pos, long _end, ref bool _abort ) { oVwr.BusyShake( _sender, _pos, _end, ref _abort ); }
    public void RaiseBusyEvent( object _sender, DRAROVEL_BusyEventArgs _e ) { oVwr.RaiseBusyEvent( _sender, _e ); }
    public void RaiseHelpEvent( object _sender, DRAROVEL_HelpEventArgs _e ) { oVwr.RaiseHelpEvent( _sender, _e ); }
    public DRAROVEL_BusyEvent AssignedBusyEvent() { return oVwr.AssignedBusyEvent(); }
    public DRAROVEL_HelpEvent AssignedHelpEvent() { return oVwr.AssignedHelpEvent(); }
    public object StorePaintState() { return oVwr.StorePaintState(); }
    public void RestorePaintState( ref object _state ) { oVwr.RestorePaintState( ref _state ); }
    /// <summary>
    /// paintMap pairs BeginPaintInternal and EndPaintInternal on the engine itself. Callers using
    /// these forwards should pair them the same way.
    /// </summary>
    public void BeginPaintInternal() { oVwr.BeginPaintInternal(); }
    public void EndPaintInternal() { oVwr.EndPaintInternal(); }
    public bool SynchronizePaint( bool _interrupt ) { return oVwr.SynchronizePaint( _interrupt ); }
    /// <summary>
    /// Changes only the engine's parent; unlike SetViewer, the window keeps the same engine.
    /// </summary>
    public IGIS_ViewerParent ReParent( IGIS_ViewerParent _parent ) { return oVwr.ReParent( _parent ); }
    public IGIS_Viewer AttachLayer( DRAROVEL_LayerAbstract _layer ) { return oVwr.AttachLayer( _layer ); }
    public void Open( string _path ) { oVwr.Open( _path ); }
    public void Open( string _path, bool _strict ) { oVwr.Open( _path, _strict ); }
    public void OpenEx( DRAROVEL_ConfigAbstract _configFile, string _path ) { oVwr.OpenEx( _configFile, _path ); }
    public void OpenEx( DRAROVEL_ConfigAbstract _configFile, string _path, bool _strict ) { oVwr.OpenEx( _configFile, _path, _strict ); }
    public void Close() { oVwr.Close(); }
    public void ReadConfig() { oVwr.ReadConfig(); }
    public void RereadConfig() { oVwr.RereadConfig(); }
    public void WriteConfig() { oVwr.WriteConfig(); }
    public void Add( DRAROVEL_LayerAbstract _layer ) { oVwr.Add( _layer ); }
    public DRAROVEL_LayerAbstract Get( string _name ) { return oVwr.Get( _name ); }
    public void Delete( string _name ) { oVwr.Delete( _name ); }
    /// <summary>
    /// The constructor already calls this on the engine once.
    /// </summary>
    public void AddHierarchy() { oVwr.AddHierarchy(); }
    /// <summary>
    /// The renderer is passed as an object. paintMap passes oRenderer with DrawMode.All.
    /// </summary>
    public void Draw( object _renderer, DRAROVEL_DrawMode _mode ) { oVwr.Draw( _renderer, _mode ); }
    public bool GetGrid( DRAROVEL_Extent _extent, float[][] _grid ) { return oVwr.GetGrid( _extent, _grid ); }
    public void RevertAll() { oVwr.RevertAll(); }
    public void SaveProject() { oVwr.SaveProject(); }
    public void SaveProject( bool _relativepath ) { oVwr.SaveProject( _relativepath ); }
    public void SaveProjectAs( string _path ) { oVwr.SaveProjectAs( _path ); }
    public void SaveProjectAs( string _path, bool _relativepath ) { oVwr.SaveProjectAs( _path, _relativepath ); }
    public void SaveProjectAsEx( DRAROVEL_ConfigAbstract _configFile, string _path ) { oVwr.SaveProjectAsEx( _configFile, _path ); }
    public void SaveProjectAsEx( DRAROVEL_ConfigAbstract _configFile, string _path, bool _relativepath ) { oVwr.SaveProjectAsEx( _configFile, _path, _relativepath ); }
    public void SaveData() { oVwr.SaveData(); }
    public void SaveAll() { oVwr.SaveAll(); }
    public bool MustSave() { return oVwr.MustSave(); }
    public void MarkModified() { oVwr.MarkModified(); }
    public void RecalcExtent() { oVwr.RecalcExtent(); }
    public void Reposition() { oVwr.Reposition(); }
    public void InvalidateExtent( DRAROVEL_Extent _extent ) { oVwr.InvalidateExtent( _extent ); }
    public void InvalidateExtent( DRAROVEL_Extent _extent, bool _deep ) { oVwr.InvalidateExtent( _extent, _deep ); }
    /// <summary>
    /// Forwards to the engine only; this window repaints only when the engine calls back into a
    /// Control* method.
    /// </summary>
    public void InvalidateWholeMap() { oVwr.InvalidateWholeMap(); }
    public void InvalidateTopmost() { oVwr.InvalidateTopmost(); }
    public void InvalidateBasemap() { oVwr.InvalidateBasemap(); }
    public void InvalidateSelection() { oVwr.InvalidateSelection(); }
    public void InvalidateEditor( bool _final ) { oVwr.InvalidateEditor( _final ); }
    public double FullExtentZoom() { return oVwr.FullExtentZoom(); }
    public void FullExtent() { oVwr.FullExtent(); }
    public DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg, double _prec ) { return oVwr.Locate( _ptg, _prec ); }
    public DRAROVEL_ShapeAbstract Locate( DRAROVEL_Point _ptg, double _prec, bool _visible ) { return oVwr.Locate( _ptg, _prec, _visible ); }
    public DRAROVEL_ShapeAbstract Locate( System.Drawing.Point _pt, int _prec ) { return oVwr.Locate( _pt, _prec ); }
    public TObjectList<DRAROVEL_ShapeAbstract> LocateEx( DRAROVEL_Point _ptg, double _prec, bool _visible ) { return oVwr.LocateEx( _ptg, _prec, _visible ); }
    /// <summary>
    /// Converts between map and screen coordinates using the engine's current extent and canvas
    /// size. The canvas size comes from ControlCanvasWidth and ControlCanvasHeight.
    /// </summary>
    public System.Drawing.Point MapToScreen( DRAROVEL_Point _ptg ) { return oVwr.MapToScreen( _ptg ); }
    public System.Drawing.Point MapToScreen3D( DRAROVEL_Point3D _ptg ) { return oVwr.MapToScreen3D( _ptg ); }
    public DRAROVEL_Point ScreenToMap( System.Drawing.Point _pt ) { return oVwr.ScreenToMap( _pt ); }
    public DRAROVEL_Point3D ScreenToMap3D( System.Drawing.Point _pt ) { return oVwr.ScreenToMap3D( _pt ); }
    public DRAROVEL_Point MapToScreenEx( DRAROVEL_Point _pt ) { return oVwr.MapToScreenEx( _pt ); }
    public DRAROVEL_Point ScreenToMapEx( DRAROVEL_Point _pt ) { return oVwr.ScreenToMapEx( _pt ); }
    public System.Drawing.Rectangle MapToScreenRect( DRAROVEL_Extent _rct ) { return oVwr.MapToScreenRect( _rct ); }
    public DRAROVEL_Extent ScreenToMapRect( System.Drawing.Rectangle _rct ) { return oVwr.ScreenToMapRect( _rct ); }
    public int PixelsToTwips( int _size ) { return oVwr.PixelsToTwips( _size ); }
    public int TwipsToPixels( int _size ) { return oVwr.TwipsToPixels( _size ); }
    public int TwipsToPoints( int _size ) { return oVwr.TwipsToPoints( _size ); }
    /// <summary>
    /// The ref arguments go straight to the engine, so any change it makes to them reaches the
    /// caller.
    /// </summary>
    public void MoveViewport( ref int _dx, ref int _dy ) { oVwr.MoveViewport( ref _dx, ref _dy ); }
    public void MoveViewportEx( ref double _dx, ref double _dy ) { oVwr.MoveViewportEx( ref _dx, ref _dy ); }
    public void SetViewport( ref double _x, ref double _y ) { oVwr.SetViewport( ref _x, ref _y ); }
    public void CenterViewport( DRAROVEL_Point _ptg ) { oVwr.CenterViewport( _ptg ); }
    public void SetCSByWKT( string _wkt ) { oVwr.SetCSByWKT( _wkt ); }
    public void SetCSByEPSG( int _epsg ) { oVwr.SetCSByEPSG( _epsg ); }
    public void SetCSByWKTFile( string _path ) { oVwr.SetCSByWKTFile( _path ); }
    public DRAROVEL_Point RotatedPoint( DRAROVEL_Point _ptg ) { return oVwr.RotatedPoint( _ptg ); }
    public DRAROVEL_Point UnrotatedPoint( DRAROVEL_Point _ptg ) { return oVwr.UnrotatedPoint( _ptg ); }
    public DRAROVEL_Point3D RotatedPoint3D( DRAROVEL_Point3D _ptg ) { return oVwr.RotatedPoint3D( _ptg ); }
    public void RotatedPoint3D_ref( ref DRAROVEL_Point3D _ptg ) { oVwr.RotatedPoint3D_ref( ref _ptg ); }
    public DRAROVEL_Point3D UnrotatedPoint3D( DRAROVEL_Point3D _ptg ) { return oVwr.UnrotatedPoint3D( _ptg ); }
    public void UnrotatedPoint3D_ref( ref DRAROVEL_Point3D _ptg ) { oVwr.UnrotatedPoint3D_ref( ref _ptg ); }
    public DRAROVEL_Extent RotatedExtent( DRAROVEL_Extent _extent ) { return oVwr.RotatedExtent( _extent ); }
    public DRAROVEL_Extent UnrotatedExtent( DRAROVEL_Extent _extent ) { return oVwr.UnrotatedExtent( _extent ); }
    /// <summary>
    /// Returns the engine's render context, not the DRAROVEL_RendererContext that paintMap builds
    /// and frees on each paint.
    /// </summary>
    public object GetRenderContext() { return oVwr.GetRenderContext(); }
    public void WaitForBackgroundProcesses() { oVwr.WaitForBackgroundProcesses(); }
    /// <summary>
    /// Passes the sender and callback unchanged; the engine decides when _proc runs.
    /// </summary>
    public void WaitForNotBusy( object _sender, DRAROVEL_WaitForNotBusyProc _proc ) { oVwr.WaitForNotBusy( _sender, _proc ); }

    #endregion
  }
}
#pragma warning restore 1591
