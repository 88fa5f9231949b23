using System.Drawing;
using LorlaRel.NDK;
using LorlaRel.NDK.Common;
using LorlaRel.NDK.GdiPlus;
using LorlaRel.NDK.SkiaSharp;
using Xunit;

namespace LorlaRel.Tests
{
  // The bitmap viewer (DRAROVEL_ViewerBmp over the DRAROVEL_Viewer engine) on a 200x100 bitmap:
  // drawing a vector layer through the GDI+ and the SkiaSharp renderer, then the extent, zoom,
  // centre and scale rules of the engine under it.
  public class ViewerEngineTests
  {
    private static readonly Color Back = Color.FromArgb( 255, 255, 255 ) ;

    // A polygon layer (a square x0..x1, y0..y1) in _color with no outline.
    private static DRAROVEL_LayerVector Square( string _name, double _x0, double _y0, double _x1, double _y1, DRAROVEL_Color _color )
    {
      var lv = new DRAROVEL_LayerVector { Name = _name } ;
      lv.SetCSByEPSG( 3857 ) ;
      var shp = lv.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XY ) ;
      shp.AddPart() ;
      shp.AddPoint( new DRAROVEL_Point( _x0, _y0 ) ) ;
      shp.AddPoint( new DRAROVEL_Point( _x1, _y0 ) ) ;
      shp.AddPoint( new DRAROVEL_Point( _x1, _y1 ) ) ;
      shp.AddPoint( new DRAROVEL_Point( _x0, _y1 ) ) ;
      lv.Params.Area.Color = _color ;
      lv.Params.Area.OutlineWidth = 0 ;
      return lv ;
    }

    private static DRAROVEL_LayerVector Points( string _name, params double[] _xy )
    {
      var lv = new DRAROVEL_LayerVector { Name = _name } ;
      lv.SetCSByEPSG( 3857 ) ;
      for ( int i = 0; i + 1 < _xy.Length; i += 2 )
      {
        var shp = lv.CreateShape( DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XY ) ;
        shp.AddPart() ;
        shp.AddPoint( new DRAROVEL_Point( _xy[ i ], _xy[ i + 1 ] ) ) ;
      }
      return lv ;
    }

    private static DRAROVEL_ViewerBmp Viewer( DRAROVEL_RendererAbstract _renderer, params DRAROVEL_Layer[] _layers )
    {
      var vwr = new DRAROVEL_ViewerBmp( 200, 100, _renderer ) ;
      vwr.Color = DRAROVEL_Color.White ;
      foreach ( var l in _layers ) vwr.Add( l ) ;
      return vwr ;
    }

    private static Color Pixel( DRAROVEL_ViewerBmp _vwr, int _x, int _y )
    {
      Color c = ( (Bitmap)_vwr.Bitmap ).GetPixel( _x, _y ) ;
      return Color.FromArgb( c.R, c.G, c.B ) ;
    }

    // The square 0..100 x 0..100 shown in -100..300 x 0..100 covers pixels 50..100 across:
    // red there, background to both sides.
    [Fact]
    public void GdiPlusRendererDrawsTheLayerInItsColour()
    {
      var vwr = Viewer( new DRAROVEL_RendererGdiPlus(), Square( "sq", 0, 0, 100, 100, DRAROVEL_Color.Red ) ) ;
      vwr.VisibleExtent = new DRAROVEL_Extent( -100, 0, 300, 100 ) ;
      vwr.Draw() ;
      Assert.Equal( Color.FromArgb( 255, 0, 0 ), Pixel( vwr, 75, 50 ) ) ;
      Assert.Equal( Back, Pixel( vwr, 20, 50 ) ) ;
      Assert.Equal( Back, Pixel( vwr, 150, 50 ) ) ;
    }

    [Fact]
    public void SkiaRendererDrawsTheLayerInItsColour()
    {
      var vwr = Viewer( new DRAROVEL_RendererSkiaSharp(), Square( "sq", 0, 0, 100, 100, DRAROVEL_Color.Blue ) ) ;
      vwr.VisibleExtent = new DRAROVEL_Extent( -100, 0, 300, 100 ) ;
      vwr.Draw() ;
      Assert.Equal( Color.FromArgb( 0, 0, 255 ), Pixel( vwr, 75, 50 ) ) ;
      Assert.Equal( Back, Pixel( vwr, 20, 50 ) ) ;
      Assert.Equal( Back, Pixel( vwr, 150, 50 ) ) ;
    }

    // The first layer shows its whole extent centred: 0..400 x 0..100 on 200x100 pixels gives
    // half a pixel per unit, and the corners map to the bitmap's edges.
    [Fact]
    public void FirstLayerShowsItsFullExtentAndMapsToScreen()
    {
      var vwr = Viewer( new DRAROVEL_RendererGdiPlus(), Points( "a", 0, 0, 400, 100 ) ) ;
      Assert.Equal( 3857, vwr.CS.EPSG ) ;
      Assert.Equal( 0.5, vwr.Zoom, 9 ) ;
      Assert.Equal( new Point( 0, 75 ), vwr.MapToScreen( new DRAROVEL_Point( 0, 0 ) ) ) ;
      Assert.Equal( new Point( 200, 25 ), vwr.MapToScreen( new DRAROVEL_Point( 400, 100 ) ) ) ;
      DRAROVEL_Point back = vwr.ScreenToMap( new Point( 100, 50 ) ) ;
      Assert.Equal( 200, back.X, 9 ) ;
      Assert.Equal( 50, back.Y, 9 ) ;
    }

    // A new zoom keeps the centre; a new centre keeps the zoom: both move the conversion and
    // the drawing.
    [Fact]
    public void ZoomAndCenterChangeTheConversion()
    {
      var vwr = Viewer( new DRAROVEL_RendererGdiPlus(), Points( "a", 0, 0, 400, 100 ), Square( "sq", 290, 65, 310, 85, DRAROVEL_Color.Red ) ) ;
      var p = new DRAROVEL_Point( 300, 75 ) ;
      Assert.Equal( new Point( 150, 38 ), vwr.MapToScreen( p ) ) ;

      vwr.Zoom = 1 ;
      Assert.Equal( new Point( 200, 25 ), vwr.MapToScreen( p ) ) ;
      Assert.Equal( new Point( 100, 50 ), vwr.MapToScreen( new DRAROVEL_Point( 200, 50 ) ) ) ;

      vwr.Center = p ;
      Assert.Equal( 1, vwr.Zoom, 9 ) ;
      Assert.Equal( new Point( 100, 50 ), vwr.MapToScreen( p ) ) ;
      Assert.Equal( 200, vwr.VisibleExtent.XMin, 9 ) ;
      Assert.Equal( 125, vwr.VisibleExtent.YMax, 9 ) ;
      vwr.Draw() ;
      Assert.Equal( Color.FromArgb( 255, 0, 0 ), Pixel( vwr, 100, 50 ) ) ;
      Assert.Equal( Back, Pixel( vwr, 150, 50 ) ) ;
    }

    // Scale of a metre system at 96 PPI is zoom * 0.0254 / 96; the text form rounds N of 1:N, and
    // setting the text sets the zoom back.
    [Fact]
    public void ScaleFollowsZoomAndRoundsItsText()
    {
      var vwr = Viewer( new DRAROVEL_RendererGdiPlus(), Points( "a", 0, 0, 400, 100 ) ) ;
      Assert.Equal( 0.5 * 0.0254 / 96, vwr.ScaleAsFloat, 12 ) ;
      Assert.Equal( "1:7559", vwr.ScaleAsText ) ;   // 96 / 0.0127 = 7559.05...

      vwr.ScaleAsText = "1:5000" ;
      Assert.Equal( 96 / ( 5000 * 0.0254 ), vwr.Zoom, 9 ) ;
      Assert.Equal( "1:5000", vwr.ScaleAsText ) ;
      Assert.Throws<EGIS_Exception>( () => vwr.ScaleAsText = "1:x" ) ;
    }

    // Screen rectangles of map extents are rounded to whole pixels; a single point layer gets a
    // unit square about it as its view.
    [Fact]
    public void ExtentsRoundToPixelsAndAPointGetsAUnitSquare()
    {
      var vwr = Viewer( new DRAROVEL_RendererGdiPlus(), Points( "a", 0, 0, 400, 100 ) ) ;
      Rectangle r = vwr.MapToScreenRect( new DRAROVEL_Extent( 1.2, 10.4, 3.3, 20.6 ) ) ;
      Assert.Equal( Rectangle.FromLTRB( 1, 65, 2, 70 ), r ) ;

      var one = Viewer( new DRAROVEL_RendererGdiPlus(), Points( "p", 10, 20 ) ) ;
      Assert.Equal( 100, one.Zoom, 9 ) ;
      Assert.Equal( new Point( 100, 50 ), one.MapToScreen( new DRAROVEL_Point( 10, 20 ) ) ) ;
    }

    // Layers draw bottom first, so the last added covers the others; a layer wholly outside the
    // visible extent draws nothing.
    [Fact]
    public void LayersDrawBottomFirstAndOutsideOnesDrawNothing()
    {
      var vwr = Viewer( new DRAROVEL_RendererGdiPlus(),
                        Square( "under", 0, 0, 100, 100, DRAROVEL_Color.Red ),
                        Square( "over", 50, 0, 100, 100, DRAROVEL_Color.Blue ) ) ;
      vwr.VisibleExtent = new DRAROVEL_Extent( 0, 0, 200, 100 ) ;
      vwr.Draw() ;
      Assert.Equal( Color.FromArgb( 255, 0, 0 ), Pixel( vwr, 25, 50 ) ) ;
      Assert.Equal( Color.FromArgb( 0, 0, 255 ), Pixel( vwr, 75, 50 ) ) ;

      var far = Viewer( new DRAROVEL_RendererGdiPlus(), Points( "a", 0, 0, 200, 100 ), Square( "far", 5000, 5000, 6000, 6000, DRAROVEL_Color.Red ) ) ;
      far.VisibleExtent = new DRAROVEL_Extent( 0, 0, 200, 100 ) ;
      far.Draw() ;
      var bmp = (Bitmap)far.Bitmap ;
      for ( int y = 0; y < bmp.Height; y += 7 )
        for ( int x = 0; x < bmp.Width; x += 7 )
          Assert.NotEqual( Color.FromArgb( 255, 0, 0 ), Pixel( far, x, y ) ) ;
    }

    // While locked the engine only marks the map invalid; the last Unlock repaints once.
    [Fact]
    public void LockHoldsRepaintsUntilTheLastUnlock()
    {
      var vwr = Viewer( new DRAROVEL_RendererGdiPlus(), Points( "a", 0, 0, 400, 100 ) ) ;
      int paints = 0 ;
      vwr.AfterPaintEvent += ( s, e ) => paints++ ;
      vwr.Lock() ;
      vwr.Lock() ;
      vwr.Zoom = 2 ;
      vwr.Center = new DRAROVEL_Point( 10, 10 ) ;
      vwr.Unlock() ;
      Assert.Equal( 0, paints ) ;
      vwr.Unlock() ;
      Assert.Equal( 1, paints ) ;
      Assert.False( vwr.IsLocked ) ;
    }
  }
}
