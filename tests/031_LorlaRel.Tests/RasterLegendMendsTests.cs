using System;
using System.Windows.Forms;
using LorlaRel.NDK.PVL;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class RasterLegendMendsTests
  {
    [Fact]
    public void AntialiasedScaleGridShrinksWithoutAGivenScale()
    {
      // 8 x 8 source whose value is its column, shrunk to 4 x 4. With no scale set the
      // destination/source ratio (0.5) is used, so destination column m samples source column 2m.
      var src = new float[ 8 ][] ;
      for ( int r = 0; r < 8; r++ )
      {
        src[ r ] = new float[ 8 ] ;
        for ( int c = 0; c < 8; c++ ) src[ r ][ c ] = c ;
      }
      var dst = new float[ 4 ][] ;
      for ( int r = 0; r < 4; r++ ) dst[ r ] = new float[ 4 ] ;

      var lp = new DRAROVEL_LayerPixel() ;
      lp.FAntialias = true ;
      lp.scaleX = 0 ;
      lp.ScaleGrid( src, dst, 0, 0 ) ;

      Assert.True( dst[ 1 ][ 2 ] > 3 && dst[ 1 ][ 2 ] < 5, $"column 2 gave {dst[ 1 ][ 2 ]}" ) ;
      Assert.True( dst[ 1 ][ 3 ] > dst[ 1 ][ 2 ] + 1 ) ;
    }

    [Fact]
    public void LegendNodeSelectedTwiceIsDeselectedOnce()
    {
      var selected = new LorlaRel.RTL.TList<DRAROVEL_TreeNode>() ;
      var tree = new DRAROVEL_TreeList( selected ) ;
      var roads = tree.AddChild( null, "roads" ) ;

      roads.Selected = true ;
      roads.Selected = true ;
      roads.Selected = false ;

      Assert.Empty( selected.ToArray() ) ;
      Assert.Null( tree.Selected ) ;
    }

    [Fact]
    public void TwoColumnRampWidgetIsAsTallAsItsLeftColumn()
    {
      using ( var form = new Form { Width = 400, Height = 300 } )
      {
        form.Show() ;
        var ctx = new DRAROVEL_PvlContext( form ) ;
        var one = new DRAROVEL_PvlColorRampWidget( ctx ) ;
        one.ShowAllVisible = false ;
        one.ShowNamesVisible = false ;
        one.Place( 300, 0, null, 0, null, 0 ) ;

        var two = new DRAROVEL_PvlColorRampWidget( ctx ) ;
        two.TwoColumns = true ;
        two.ShowAllVisible = false ;
        two.ShowNamesVisible = false ;
        two.Place( 300, 0, null, 0, null, 0 ) ;

        // Discrete and Reverse stand in the left column, under the combo, as in one column.
        Assert.Equal( one.Height, two.Height ) ;
      }
    }
  }
}
