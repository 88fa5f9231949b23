/*
 * Checks how a gradient map becomes concrete colour maps: the class count picks a sub-map, and
 * discrete mode produces reversed bands, while the ramp's own stops stay unchanged.
 */
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class ColorRampTests
  {
    private static DRAROVEL_ColorMap Stop( double _index, uint _rgb )
    {
      // FromRGB takes a 0xRRGGBB value; the assertions read it back with an opaque FF alpha byte
      // in front.
      return new DRAROVEL_ColorMap { Index = _index, RGB = DRAROVEL_Color.FromRGB( _rgb ) } ;
    }

    [Fact]
    public void RampPicksSubMapForClassCountAndMakesReversedDiscreteBands()
    {
      var ramp = new DRAROVEL_GradientMap(
        "test",
        new[] { Stop( 0, 0xFF0000 ), Stop( 50, 0x00FF00 ), Stop( 100, 0x0000FF ) },
        new[] { new DRAROVEL_ColorMapEx { Colors = new[] { DRAROVEL_Color.FromRGB( 0x111111 ), DRAROVEL_Color.FromRGB( 0x222222 ) } } },
        DRAROVEL_ColorSchema.Sequential ) ;

      // Two classes match the two-colour sub-map, so the colours come from it (0x222222 at the
      // end) while the indices span 0 to 100.
      var two = ramp.RealizeColorMap( DRAROVEL_ColorMapMode.Continuous, 2 ) ;
      Assert.Equal( new[] { 0.0, 100.0 }, new[] { two[0].Index, two[1].Index } ) ;
      Assert.Equal( 0xFF222222u, two[1].RGB.ARGB ) ;

      var bands = ramp.RealizeColorMap( DRAROVEL_ColorMapMode.Discrete, 0, true ) ;
      Assert.Equal( 6, bands.Length ) ;
      // Three stops give six entries with band edges at thirds of 0..100, so entry 1 sits at
      // 100/3; reversed, the blue stop comes first and the red stop last.
      Assert.Equal( 0xFF0000FFu, bands[0].RGB.ARGB ) ;
      Assert.Equal( 100.0 / 3, bands[1].Index, 6 ) ;
      Assert.Equal( 0xFFFF0000u, bands[5].RGB.ARGB ) ;
      // Realizing a map leaves the ramp's own Map untouched.
      Assert.Equal( 0xFF00FF00u, ramp.Map[1].RGB.ARGB ) ;
    }
  }
}
