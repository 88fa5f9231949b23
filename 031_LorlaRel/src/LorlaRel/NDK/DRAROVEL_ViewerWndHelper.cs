using System;
using System.Drawing;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Navigation and update helper of a viewer window: drags and zooms move the engine's view at
  ///   once, while the bitmap of the last paint run is shown scaled into the new view
  ///   (ScaledRect) until a new run, started after DelayedTime (UpdateDelayed) or at once
  ///   (UpdateImmediate), has painted the new view. Also tracks taps and touch gestures.
  /// </summary>
  public class DRAROVEL_ViewerWndHelper : DRAROVEL_GestureHelper
  {
    private readonly DRAROVEL_Viewer FViewer ;
    private readonly DRAROVEL_ViewerWndHelperRunEvent FRun ;
    private readonly DRAROVEL_ViewerWndHelperSynchronizeEvent FSynchronize ;
    private readonly System.Windows.Forms.Timer FDelay ;
    private DRAROVEL_ViewerWndHelperRun FCurrent ;
    private DRAROVEL_Extent FOriginalExtent ;
    private Rectangle FOriginalRect ;
    private bool FHasOriginal ;

    /// <summary>
    ///   _run paints a run, _synchronize hands its bitmap to the window, _tap reports a tap,
    ///   double tap or long tap (GestureState.DownCount 1, 2, 3).
    /// </summary>
    public DRAROVEL_ViewerWndHelper(
      DRAROVEL_Viewer                         _viewer,
      DRAROVEL_ViewerWndHelperRunEvent         _run,
      DRAROVEL_ViewerWndHelperSynchronizeEvent _synchronize,
      DRAROVEL_ViewerWndHelperSimpleEvent      _tap
    ) : base( null, _tap == null ? (DRAROVEL_GestureHelperSimpleEvent)null : new DRAROVEL_GestureHelperSimpleEvent( _tap ) )
    {
      FViewer      = _viewer ;
      FRun         = _run ;
      FSynchronize = _synchronize ;
      FDelay       = new System.Windows.Forms.Timer() ;
      FDelay.Tick += ( s, e ) => UpdateImmediate() ;
      DelayedTime  = 300 ;
    }

    protected internal override void doDestroy()
    {
      FDelay.Dispose() ;
      base.doDestroy() ;
    }

    /// <summary>Milliseconds between UpdateDelayed and the paint run.</summary>
    public uint DelayedTime { get ; set ; }

    /// <summary>Whether a resize keeps the scale (else it keeps the extent).</summary>
    public bool KeepScale { get ; set ; }

    #region updates

    /// <summary>Starts a paint run after DelayedTime; an earlier pending start is replaced.</summary>
    public void UpdateDelayed()
    {
      FDelay.Stop() ;
      FDelay.Interval = (int)Math.Max( 1, Math.Min( DelayedTime, int.MaxValue ) ) ;
      FDelay.Start() ;
    }

    /// <summary>Paints a run now.</summary>
    public void UpdateImmediate()
    {
      FDelay.Stop() ;
      if ( FRun == null || FCurrent != null )
        return ;
      FCurrent = new DRAROVEL_ViewerWndHelperRun( this, FSynchronize ) ;
      try
      {
        FRun( this, FCurrent ) ;
      }
      finally
      {
        FCurrent = null ;
      }
    }

    /// <summary>Drops a pending run and breaks the one painting.</summary>
    public void UpdateCancel()
    {
      FDelay.Stop() ;
      if ( FCurrent != null )
        FCurrent.FBreak = true ;
    }

    /// <summary>
    ///   Drops a pending run; true when a run is painting right now (the caller then leaves the
    ///   input alone).
    /// </summary>
    public bool UpdateCancelOptional()
    {
      FDelay.Stop() ;
      return FCurrent != null ;
    }

    /// <summary>True while a run waits for its start.</summary>
    public bool UpdatePending()
    {
      return FDelay.Enabled ;
    }

    /// <summary>Records the extent the coming run paints (the engine's view).</summary>
    public void SetVisibleExtent()
    {
      FCurrentExtent = FViewer.VisibleExtent ;
    }
    private DRAROVEL_Extent FCurrentExtent ;

    /// <summary>The painted run _hlp becomes what the window shows.</summary>
    public void Reset( DRAROVEL_ViewerWndHelperRun _hlp )
    {
      FOriginalExtent = _hlp.Extent ;
      FOriginalRect   = new Rectangle( 0, 0, _hlp.Width, _hlp.Height ) ;
      FHasOriginal    = true ;
    }

    #endregion

    #region extents

    /// <summary>The extent the window shows now.</summary>
    public DRAROVEL_Extent ActualExtent()
    {
      return FViewer.VisibleExtent ;
    }

    /// <summary>The pixels of the last painted bitmap.</summary>
    public Rectangle OriginalRect
    {
      get { return FOriginalRect ; }
    }

    /// <summary>True when the view moved or zoomed since the last painted run.</summary>
    public bool IsScaled()
    {
      if ( !FHasOriginal )
        return false ;
      RectangleF r = ScaledRect( 1f ) ;
      return Math.Abs( r.Left - FOriginalRect.Left ) > 0.5 || Math.Abs( r.Top - FOriginalRect.Top ) > 0.5 ||
             Math.Abs( r.Width - FOriginalRect.Width ) > 0.5 || Math.Abs( r.Height - FOriginalRect.Height ) > 0.5 ;
    }

    /// <summary>Where the last painted bitmap lies in the view now, times _scale.</summary>
    public RectangleF ScaledRect( float _scale )
    {
      if ( !FHasOriginal )
        return new RectangleF( 0, 0, FOriginalRect.Width * _scale, FOriginalRect.Height * _scale ) ;
      return ScaledRect( FOriginalExtent, FOriginalRect.Width, FOriginalRect.Height, _scale ) ;
    }

    /// <summary>Where a _width x _height bitmap of _extent lies in the view now, times _scale.</summary>
    public RectangleF ScaledRect( DRAROVEL_Extent _extent, int _width, int _height, float _scale )
    {
      DRAROVEL_Point a = FViewer.MapToScreenEx( new DRAROVEL_Point( _extent.XMin, _extent.YMax ) ) ;
      DRAROVEL_Point b = FViewer.MapToScreenEx( new DRAROVEL_Point( _extent.XMax, _extent.YMin ) ) ;
      return new RectangleF( (float)( a.X * _scale ), (float)( a.Y * _scale ),
                             (float)( ( b.X - a.X ) * _scale ), (float)( ( b.Y - a.Y ) * _scale ) ) ;
    }

    #endregion

    #region navigation

    /// <summary>Moves the view by _dx, _dy pixels (right, down).</summary>
    public void DoDrag( int _dx, int _dy )
    {
      FViewer.MoveViewport( ref _dx, ref _dy ) ;
    }

    /// <summary>
    ///   Zooms by _zoom (2 = twice as near) keeping the map point under _x, _y in place. With
    ///   _restricted the zoom keeps to the restricted extent (as Zoom does, else as ZoomEx);
    ///   _animated asks for the move to be shown gradually, which this helper does at once.
    /// </summary>
    public void DoZoom( double _x, double _y, double _zoom, bool _restricted, bool _animated )
    {
      if ( _zoom <= 0 || FViewer.Zoom <= 0 )
        return ;
      DRAROVEL_Point ptg = FViewer.ScreenToMapEx( new DRAROVEL_Point( _x, _y ) ) ;
      if ( _restricted )
        FViewer.Zoom = FViewer.Zoom * _zoom ;
      else
        FViewer.ZoomEx = FViewer.ZoomEx * _zoom ;
      DRAROVEL_Point now = FViewer.MapToScreenEx( ptg ) ;
      int dx = (int)Math.Round( now.X - _x ) ;
      int dy = (int)Math.Round( now.Y - _y ) ;
      if ( dx != 0 || dy != 0 )
        FViewer.MoveViewport( ref dx, ref dy ) ;
    }

    /// <summary>Zooms to the screen rectangle with corners _x1, _y1 and _x2, _y2.</summary>
    public void DoZoom( double _x1, double _y1, double _x2, double _y2 )
    {
      var r = Rectangle.FromLTRB( (int)Math.Min( _x1, _x2 ), (int)Math.Min( _y1, _y2 ),
                                  (int)Math.Max( _x1, _x2 ), (int)Math.Max( _y1, _y2 ) ) ;
      if ( r.Width < 1 || r.Height < 1 )
        return ;
      FViewer.VisibleExtent = FViewer.ScreenToMapRect( r ) ;
    }

    /// <summary>Shows the full extent.</summary>
    public void DoFullExtent()
    {
      FViewer.FullExtent() ;
    }

    /// <summary>Ends a drag or zoom: the scaled bitmap is shown in the final view.</summary>
    public void FitScreenAnimation()
    {
      FViewer.ViewerParent?.ControlRepaint() ;
    }

    #endregion

    #region coordinates

    public Point MapToScreen( DRAROVEL_Point _ptg ) { return FViewer.MapToScreen( _ptg ) ; }
    public Point MapToScreen3D( DRAROVEL_Point3D _ptg ) { return FViewer.MapToScreen3D( _ptg ) ; }
    public DRAROVEL_Point MapToScreenEx( DRAROVEL_Point _pt ) { return FViewer.MapToScreenEx( _pt ) ; }
    public Rectangle MapToScreenRect( DRAROVEL_Extent _rct ) { return FViewer.MapToScreenRect( _rct ) ; }
    public DRAROVEL_Point ScreenToMap( Point _pt ) { return FViewer.ScreenToMap( _pt ) ; }
    public DRAROVEL_Point3D ScreenToMap3D( Point _pt ) { return FViewer.ScreenToMap3D( _pt ) ; }
    public DRAROVEL_Point ScreenToMapEx( DRAROVEL_Point _pt ) { return FViewer.ScreenToMapEx( _pt ) ; }
    public DRAROVEL_Extent ScreenToMapRect( Rectangle _rct ) { return FViewer.ScreenToMapRect( _rct ) ; }

    #endregion

    #region gestures

    /// <summary>True while a touch gesture runs.</summary>
    public bool GestureActive()
    {
      return GestureState.GestureCnt > 0 ;
    }

    /// <summary>A touch gesture starts; a pending run waits for its end.</summary>
    public void GestureBegin()
    {
      FDelay.Stop() ;
      GestureState.GestureCnt++ ;
    }

    /// <summary>A touch gesture ends; with _all every running gesture ends.</summary>
    public void GestureEnd( bool _all )
    {
      if ( _all || GestureState.GestureCnt <= 1 )
        GestureState.GestureCnt = 0 ;
      else
        GestureState.GestureCnt-- ;
    }

    public void GestureMouseDown( bool _shift, bool _alt, bool _ctrl, bool _left, bool _right, bool _middle,
                                  bool _touch, bool _pen, double _x, double _y )
    {
      GestureMouseDown( _shift, _alt, _ctrl, _left, _right, _middle, _x, _y ) ;
    }

    public void GestureMouseMove( bool _shift, bool _alt, bool _ctrl, bool _left, bool _right, bool _middle,
                                  bool _touch, bool _pen, double _x, double _y )
    {
      if ( _touch || _pen )
        GestureMouseMoveEx( _shift, _alt, _ctrl, _left, _right, _middle, _x, _y ) ;
      else
        GestureMouseMove( _shift, _alt, _ctrl, _left, _right, _middle, _x, _y ) ;
    }

    public void GestureMouseUp( bool _shift, bool _alt, bool _ctrl, bool _left, bool _right, bool _middle,
                                bool _touch, bool _pen, double _x, double _y )
    {
      GestureMouseUp( _shift, _alt, _ctrl, _left, _right, _middle, _x, _y ) ;
    }

    #endregion
  }
}
