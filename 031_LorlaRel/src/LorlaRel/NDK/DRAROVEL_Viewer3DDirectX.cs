// Stand-in for the 3D viewer (Direct3D 9 on the window handle), which is not part of these sources: it gets no device, so InitialRedraw fails and View3D stays off.
using System;
using System.Drawing;

namespace LorlaRel.NDK
{
  /// <summary>The 3D view of a viewer window (base of the Direct3D view).</summary>
  public abstract class DRAROVEL_Viewer3DBase : DRAROVEL_ObjectDisposable, IGIS_Viewer3D
  {
    protected readonly IGIS_Viewer FViewer ;
    protected DRAROVEL_Extent3D FVisibleExtent3D ;

    protected DRAROVEL_Viewer3DBase( IGIS_Viewer _viewer, DRAROVEL_Extent _extent )
    {
      FViewer = _viewer ;
      FVisibleExtent3D.XMin = _extent.XMin ; FVisibleExtent3D.YMin = _extent.YMin ;
      FVisibleExtent3D.XMax = _extent.XMax ; FVisibleExtent3D.YMax = _extent.YMax ;
    }

    /// <summary>True while the view draws.</summary>
    public bool IsBusy { get ; protected set ; }

    public DRAROVEL_Viewer3DMode Mode { get ; set ; } = DRAROVEL_Viewer3DMode.CameraPosition ;

    public DRAROVEL_Extent3D VisibleExtent3D { get { return FVisibleExtent3D ; } }

    public abstract bool InitialRedraw( DRAROVEL_Extent _extent, bool _lock ) ;
    public virtual void ControlRepaint() { }
    public virtual void UpdateWholeMap() { }
    public virtual void UpdateTopmost() { }
    public virtual void UpdateAllSelectedObjects() { }
    public virtual void DoMouseDown( short _x, short _y ) { }
    public virtual void DoMouseMove( short _x, short _y ) { }
    public virtual void DoMouseUp() { }
    public virtual void ZoomBy( double _zoom, int _x, int _y ) { }
    public virtual void GestureBegin() { }
    public virtual void GestureEnd() { }
    public virtual void DoGesture( short _dx, short _dy, short _x, short _y, double _zoom, short _rx, short _ry, double _rzoom ) { }
    public virtual DRAROVEL_ShapeAbstract Locate( Point _pt, int _prec ) { return null ; }
    public virtual Point PrintBegin( int _width, int _height ) { return new Point( Math.Max( 1, _width ), Math.Max( 1, _height ) ) ; }
    public virtual void PrintTile( DRAROVEL_Bitmap _bmp, int _x, int _y ) { }
    public virtual void PrintEnd() { }
  }

  /// <summary>The Direct3D 9 view on window _handle: no device here, so it never draws.</summary>
  public class DRAROVEL_Viewer3DDirectX : DRAROVEL_Viewer3DBase
  {
    public DRAROVEL_Viewer3DDirectX( IntPtr _handle, IGIS_Viewer _viewer, DRAROVEL_Extent _extent, bool _lock )
      : base( _viewer, _extent )
    {
    }

    /// <summary>False: there is no Direct3D device to draw the first frame with.</summary>
    public override bool InitialRedraw( DRAROVEL_Extent _extent, bool _lock )
    {
      return false ;
    }
  }
}
