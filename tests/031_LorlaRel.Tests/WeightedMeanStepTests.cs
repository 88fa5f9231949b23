/*
 * Fills a 3 x 3 float grid in UTM zone 33, ten metres a cell, and runs the weighted mean pipeline
 * step from it into a second grid with the same system, extent and size. It then checks the
 * smoothed centre cell. The pipeline finds both layers through the variable names given to SetVar.
 */
using Internal;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class WeightedMeanStepTests
  {
    // The weighted mean step run with its defaults (3 x 3 block) weighs the centre cell by its
    // default mask: (1+2+3+4+5+6+7+8 + 2*9) / 10, not the plain mean 5 of the nine cells.
    [Fact]
    public void WeightedMeanStepWeighsTheBlockByItsDefaultMask()
    {
      var cs = DRAROVEL_CSFactory.ByEPSG( 32633 ) ;
      var ext = new DRAROVEL_Extent( 500000, 5499970, 500030, 5500000 ) ;
      // Row-major order puts the 9 at index 4 in the centre cell, the only cell with all eight
      // neighbours inside the grid.
      float[] cells = { 1, 2, 3, 4, 9, 6, 7, 8, 5 } ;
      var src = new DRAROVEL_LayerPixel() ;
      src.Build( true, cs, ext, 3, 3 ) ;
      var lck = src.LockPixels( ext, cs, true ) ;
      for ( int r = 0 ; r < 3 ; r++ )
        for ( int c = 0 ; c < 3 ; c++ )
          lck.Grid[ r ][ c ] = cells[ r * 3 + c ] ;
      src.UnlockPixels( ref lck ) ;
      var dst = new DRAROVEL_LayerPixel() ;
      dst.Build( true, cs, ext, 3, 3 ) ;

      var pipeline = new DRAROVEL_Pipeline() ;
      pipeline.SetVar( "dem", src ) ;
      pipeline.SetVar( "smooth", dst ) ;
      var op = new PipelineFilterWeightedMean( pipeline, "WeightedMean", 1 ) ;
      Assert.True( pipeline.Execute( op, "Source", "dem", "Destination", "smooth" ),
                   string.Join( "; ", pipeline.Errors ) ) ;

      lck = dst.LockPixels( ext, cs, false ) ;
      Assert.Equal( 5.4, lck.Grid[ 1 ][ 1 ], 4 ) ;
      dst.UnlockPixels( ref lck ) ;
    }
  }
}
