using System;
using System.Drawing;
using System.Threading;
using LorlaRel.NDK.Common;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   The base map of a viewer window: the layers marked Basemap painted into a bitmap of their
  ///   own for the requested size and extent, which the window draws (scaled while the view moves)
  ///   under the map. Hash changes with each new bitmap; Lock/UnlockBitmap keep the bitmap from
  ///   being replaced while it is drawn.
  /// </summary>
  public class DRAROVEL_BasemapHelper : DRAROVEL_ObjectDisposable
  {
    private readonly IGIS_Viewer FViewer ;
    private readonly DRAROVEL_ViewerBmp FBmpViewer ;
    private readonly object FLock = new object() ;
    private DRAROVEL_Bitmap FBitmap ;
    private DRAROVEL_Extent FExtent ;
    private long FHash ;
    private int FWidth, FHeight ;
    private DRAROVEL_Point FRotationPoint ;
    private double FRotationAngle ;
    private long FViewerHash = -1 ;

    /// <summary>_viewer is the window (also its IGIS_ViewerParent); _bmpViewer is kept with it.</summary>
    public DRAROVEL_BasemapHelper( IGIS_Viewer _viewer, DRAROVEL_ViewerBmp _bmpViewer )
    {
      FViewer    = _viewer ;
      FBmpViewer = _bmpViewer ;
    }

    protected internal override void doDestroy()
    {
      Reset() ;
      FBmpViewer?.Dispose() ;
      base.doDestroy() ;
    }

    /// <summary>The painted base map (null before the first request with base map layers).</summary>
    public DRAROVEL_Bitmap Bitmap { get { return FBitmap ; } }

    /// <summary>The extent of Bitmap.</summary>
    public DRAROVEL_Extent Extent { get { return FExtent ; } }

    /// <summary>Changes with each newly painted bitmap.</summary>
    public long Hash { get { return FHash ; } }

    /// <summary>True when there is a base map bitmap to draw.</summary>
    public bool Active()
    {
      return FBitmap != null ;
    }

    public void LockBitmap()
    {
      Monitor.Enter( FLock ) ;
    }

    public void UnlockBitmap()
    {
      Monitor.Exit( FLock ) ;
    }

    /// <summary>Waits until no one draws the bitmap.</summary>
    public void WaitFor()
    {
      LockBitmap() ;
      UnlockBitmap() ;
    }

    /// <summary>Forgets the bitmap; the next request paints anew.</summary>
    public void Reset()
    {
      lock ( FLock )
      {
        if ( FBitmap != null )
          FBitmap.Dispose() ;
        FBitmap = null ;
        FViewerHash = -1 ;
      }
    }

    /// <summary>
    ///   Asks for the base map of _width x _height pixels showing _extent (turned by _angle
    ///   round _point); paints it when the request or the map changed and base map layers exist.
    /// </summary>
    public void Request( int _width, int _height, DRAROVEL_Extent _extent, DRAROVEL_Point _point, double _angle )
    {
      var parent = FViewer as IGIS_ViewerParent ;
      if ( parent == null || _width < 1 || _height < 1 || FViewer.IsEmpty )
        return ;

      bool any = false ;
      foreach ( DRAROVEL_LayerAbstract la in FViewer.Items )
      {
        var l = la as DRAROVEL_Layer ;
        if ( l != null && l.Active && l.Basemap ) { any = true ; break ; }
      }
      if ( !any )
      {
        if ( FBitmap != null ) Reset() ;
        return ;
      }

      long vhash = FViewer.ChangeHash() ;
      if ( FBitmap != null && _width == FWidth && _height == FHeight && vhash == FViewerHash &&
           LorlaRel.NDK.__Global.GisIsSameExtent( _extent, FExtent ) &&
           _angle == FRotationAngle && _point.X == FRotationPoint.X && _point.Y == FRotationPoint.Y )
        return ;

      var bmp = new DRAROVEL_Bitmap( _width, _height ) ;
      using ( Graphics gr = Graphics.FromImage( (System.Drawing.Bitmap)bmp.NativeBitmap ) )
        gr.Clear( Color.Transparent ) ;

      var rnd = ( parent.ControlRenderer() as DRAROVEL_RendererAbstract )?.CreateInstance() ;
      if ( rnd == null )
        return ;
      var rc = new DRAROVEL_RendererContext() ;
      try
      {
        rc.AssignBaseMap( bmp.NativeBitmap, false ) ;
        rnd.CreateContext( parent, FViewer, rc, new Point( 0, 0 ), _width, _height, FViewer.PPI, FViewer.FontScale ) ;
        rnd.BeforeDraw() ;
        try
        {
          foreach ( DRAROVEL_LayerAbstract la in FViewer.Items.ToArray() )
          {
            var l = la as DRAROVEL_Layer ;
            if ( l == null || !l.Active || !l.Basemap ) continue ;
            l.Renderer = rnd ;
            try { l.DrawEx( _extent ) ; }
            finally { l.Renderer = null ; }
          }
        }
        finally
        {
          rnd.AfterDraw() ;
          rnd.ReleaseContext() ;
        }
      }
      finally
      {
        rc.Dispose() ;
      }

      lock ( FLock )
      {
        FBitmap?.Dispose() ;
        FBitmap = bmp ;
        FExtent = _extent ;
        FWidth = _width ;
        FHeight = _height ;
        FRotationPoint = _point ;
        FRotationAngle = _angle ;
        FViewerHash = vhash ;
        FHash++ ;
      }
    }
  }
}
