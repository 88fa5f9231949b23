using System.Windows.Forms;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   The 3D view of a viewer window: camera modes, mouse and gesture input and the redraws
  ///   the window asks for.
  /// </summary>
  public interface IGIS_Viewer3D
  {
    DRAROVEL_Viewer3DMode Mode { get ; set ; }
    DRAROVEL_Extent3D VisibleExtent3D { get ; }
    bool InitialRedraw( DRAROVEL_Extent _extent, bool _lock ) ;
    void ControlRepaint() ;
    void UpdateWholeMap() ;
    void UpdateTopmost() ;
    void UpdateAllSelectedObjects() ;
    void DoMouseDown( short _x, short _y ) ;
    void DoMouseMove( short _x, short _y ) ;
    void DoMouseUp() ;
    void ZoomBy( double _zoom, int _x, int _y ) ;
    void GestureBegin() ;
    void GestureEnd() ;
    /// <summary>A touch gesture step: pan by _dx, _dy at _x, _y, zoom by _zoom, turn by _rx, _ry, _rzoom.</summary>
    void DoGesture( short _dx, short _dy, short _x, short _y, double _zoom, short _rx, short _ry, double _rzoom ) ;
    /// <summary>The shape shown at screen point _pt within _prec pixels, or null.</summary>
    DRAROVEL_ShapeAbstract Locate( System.Drawing.Point _pt, int _prec ) ;
    /// <summary>Starts printing the view at _width x _height pixels; gives the tile size to print in.</summary>
    System.Drawing.Point PrintBegin( int _width, int _height ) ;
    /// <summary>Prints the tile at _x, _y into _bmp.</summary>
    void PrintTile( DRAROVEL_Bitmap _bmp, int _x, int _y ) ;
    void PrintEnd() ;
  }
}
