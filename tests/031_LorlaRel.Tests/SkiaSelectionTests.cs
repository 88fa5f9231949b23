using System.Drawing;
using LorlaRel.NDK;
using LorlaRel.NDK.Common;
using LorlaRel.NDK.SkiaSharp;
using SkiaSharp;
using Xunit;

namespace LorlaRel.Tests
{
  // The SkiaSharp renderer on a 200x100 bitmap viewer showing 0..200 x 0..100 (one unit a
  // pixel): the highlight of selected point and multipoint shapes, and a topmost raster drawn
  // again from its cache.
  public class SkiaSelectionTests
  {
    private static readonly SKColor Red = new SKColor( 255, 0, 0 ) ;

    // Blue markers of the default size (150 twips, 10 px) at the given x,y pairs, as one point
    // shape each or, with _multi, as one multipoint shape; all shapes selected.
    private static DRAROVEL_ViewerBmp Viewer( DRAROVEL_RendererSkiaSharp _renderer, bool _multi, params double[] _xy )
    {
      var lv = new DRAROVEL_LayerVector { Name = "pts" } ;
      lv.SetCSByEPSG( 3857 ) ;
      lv.Params.Marker.Color = DRAROVEL_Color.Blue ;
      DRAROVEL_Shape shp = null ;
      for ( int i = 0; i + 1 < _xy.Length; i += 2 )
      {
        if ( shp == null || !_multi )
        {
          shp = lv.CreateShape( _multi ? DRAROVEL_ShapeType.MultiPoint : DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XY ) ;
          shp.AddPart() ;
          shp.IsSelected = true ;
        }
        shp.AddPoint( new DRAROVEL_Point( _xy[ i ], _xy[ i + 1 ] ) ) ;
      }
      var vwr = new DRAROVEL_ViewerBmp( 200, 100, _renderer ) ;
      vwr.Color = DRAROVEL_Color.White ;
      vwr.Add( lv ) ;
      vwr.VisibleExtent = new DRAROVEL_Extent( 0, 0, 200, 100 ) ;
      return vwr ;
    }

    // Draws the viewer's layers with _renderer into a white SkiaSharp bitmap, the way the bitmap
    // viewer draws, but with no separate selection bitmap: the selection goes onto the map.
    private static SKBitmap DrawToSkia( DRAROVEL_ViewerBmp _vwr, DRAROVEL_RendererSkiaSharp _renderer )
    {
      var bmp = new SKBitmap( 200, 100 ) ;
      bmp.Erase( SKColors.White ) ;
      var context = new DRAROVEL_RendererContext() ;
      context.AssignBaseMap( bmp, false ) ;
      _renderer.CreateContext( _vwr, _vwr, context, new Point( 0, 0 ), 200, 100, 96, 100 ) ;
      _renderer.BeforeDraw() ;
      _vwr.BeginPaintInternal() ;
      try
      {
        _vwr.Draw( _renderer, DRAROVEL_DrawMode.All ) ;
      }
      finally
      {
        _vwr.EndPaintInternal() ;
        _renderer.AfterDraw() ;
        _renderer.ReleaseContext() ;
      }
      return bmp ;
    }

    // A selected point gets a square in the selection colour (red) over its blue marker.
    [Fact]
    public void SelectedPointIsHighlighted()
    {
      var renderer = new DRAROVEL_RendererSkiaSharp() ;
      SKBitmap bmp = DrawToSkia( Viewer( renderer, false, 50, 50 ), renderer ) ;
      Assert.Equal( Red, bmp.GetPixel( 50, 50 ) ) ;
      Assert.Equal( SKColors.White, bmp.GetPixel( 80, 50 ) ) ;
    }

    // A selected multipoint gets the selection square at each of its points, in red.
    [Fact]
    public void SelectedMultiPointIsHighlightedAtEachPoint()
    {
      var renderer = new DRAROVEL_RendererSkiaSharp() ;
      SKBitmap bmp = DrawToSkia( Viewer( renderer, true, 50, 50, 150, 30 ), renderer ) ;
      Assert.Equal( Red, bmp.GetPixel( 50, 50 ) ) ;
      Assert.Equal( Red, bmp.GetPixel( 150, 70 ) ) ;
      Assert.Equal( SKColors.White, bmp.GetPixel( 100, 50 ) ) ;
    }

    // A topmost raster (4 x 2 pixels, left half red, right half blue) keeps its drawn image as a
    // cache; the next draw of the same view paints that cache over the whole view.
    [Fact]
    public void TopmostRasterIsRedrawnFromItsCache()
    {
      var ext = new DRAROVEL_Extent( 0, 0, 200, 100 ) ;
      var lp = new DRAROVEL_LayerPixel { Name = "img" } ;
      lp.Build( false, DRAROVEL_CSFactory.ByEPSG( 3857 ), ext, 4, 2 ) ;
      var lck = lp.LockPixels( new Rectangle( 0, 0, 4, 2 ), true ) ;
      for ( int y = 0; y < 2; y++ )
        for ( int x = 0; x < 4; x++ )
          lck.Bitmap[ lck.BitmapPos( x, y ) ] = x < 2 ? unchecked( (int)0xFFFF0000 ) : unchecked( (int)0xFF0000FF ) ;
      lp.UnlockPixels( ref lck ) ;
      lp.IsTopmost = true ;

      var vwr = new DRAROVEL_ViewerBmp( 200, 100, new DRAROVEL_RendererSkiaSharp() ) ;
      vwr.Add( lp ) ;
      vwr.Draw() ;
      Assert.NotNull( lp.RendererCache ) ;
      vwr.Draw() ;
      var bmp = (Bitmap)vwr.Bitmap ;
      Assert.Equal( Color.Red.ToArgb(), bmp.GetPixel( 10, 10 ).ToArgb() ) ;
      Assert.Equal( Color.Red.ToArgb(), bmp.GetPixel( 90, 90 ).ToArgb() ) ;
      Assert.Equal( Color.Blue.ToArgb(), bmp.GetPixel( 110, 10 ).ToArgb() ) ;
      Assert.Equal( Color.Blue.ToArgb(), bmp.GetPixel( 190, 90 ).ToArgb() ) ;
    }
  }
}
