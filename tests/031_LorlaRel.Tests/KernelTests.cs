/*
 * Exercises helpers on the global NDK and RTL classes: extent intersection and union, Pascal-style
 * Format, string and number functions, and colour conversions between RGB, HSL, BGR and WinForms
 * colours. Each test only builds local values and asserts on the results.
 */
using LorlaRel.NDK;
using Xunit;
using Rtl = LorlaRel.RTL.__Global;
using Ndk = LorlaRel.NDK.__Global;

// Mono 6.8 now and then crashes (SIGSEGV) when test classes load this large assembly's types side by side.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace LorlaRel.Tests
{
  public class KernelTests
  {
    [Fact]
    public void ExtentsIntersectAndUnite()
    {
      var a = Ndk.GisExtent( 0, 0, 10, 10 );
      var b = Ndk.GisExtent( 5, -5, 20, 5 );

      // a spans 0..10 in x and y, and b spans 5..20 in x and -5..5 in y, so the overlap is
      // 5,0..10,5 and the union is 0,-5..20,10.
      Assert.True( Ndk.GisIsSameExtent( Ndk.GisExtent( 5, 0, 10, 5 ), Ndk.GisCommonExtent( a, b ) ) );
      Assert.True( Ndk.GisIsSameExtent( Ndk.GisExtent( 0, -5, 20, 10 ), Ndk.GisMaxExtent( a, b ) ) );
      // Disjoint extents give the no-world value, and uniting the no-world value with a leaves a
      // unchanged.
      Assert.True( Ndk.GisIsNoWorld( Ndk.GisCommonExtent( a, Ndk.GisExtent( 11, 11, 12, 12 ) ) ) );
      Assert.True( Ndk.GisIsSameExtent( a, Ndk.GisMaxExtent( Ndk.GisNoWorld(), a ) ) );
      Assert.True( Ndk.GisIsContainExtent( Ndk.GisExtent( 1, 1, 2, 2 ), a ) );
      Assert.Equal( 100, Ndk.GisExtentArea( a ) );
    }

    [Fact]
    public void FormatFollowsPascalPatterns()
    {
      Assert.Equal( "x=42", Rtl.Format( "%s=%d", "x", 42 ) );
      Assert.Equal( "1.500%", Rtl.Format( "%.3f%%", 1.5 ) );
      Assert.Equal( "[    x]", Rtl.Format( "[%5s]", "x" ) );
      Assert.Throws<System.FormatException>( () => Rtl.Format( "%s %s", "x" ) );
    }

    [Fact]
    public void StringsAreZeroBased()
    {
      // Pos returns a zero-based index, or -1 when the text is absent. Copy starts at a zero-based
      // index and clips a count that runs past the end. With a last StringReplace argument of 1
      // every space is replaced; with 0 only the first one is.
      Assert.Equal( 2, Rtl.Pos( "c", "abcd" ) );
      Assert.Equal( -1, Rtl.Pos( "z", "abcd" ) );
      Assert.Equal( "bc", Rtl.Copy( "abcd", 1, 2 ) );
      Assert.Equal( "d", Rtl.Copy( "abcd", 3, 4096 ) );
      Assert.Equal( "a-b-c", Rtl.StringReplace( "a b c", " ", "-", 1 ) );
      Assert.Equal( "a-b c", Rtl.StringReplace( "a b c", " ", "-", 0 ) );
      Assert.Equal( 255, Rtl.StrToInt( "$FF" ) );
      Assert.Throws<System.FormatException>( () => Rtl.StrToInt( "x1" ) );
      Assert.Equal( 3, Rtl.RoundS( 2.5 ) );
      Assert.Equal( -2, Rtl.TruncS( -2.7 ) );
    }

    [Fact]
    public void ColorRoundTripsThroughHsl()
    {
      var c = DRAROVEL_Color.FromRGB( 249, 170, 6 );
      double h = 0, s = 0, l = 0;
      c.ToHSL( ref h, ref s, ref l );
      Assert.Equal( c, DRAROVEL_Color.FromHSL( h, s, l ) );
      Assert.Equal( 0x0006AAF9u, DRAROVEL_Color.FromBGR( 0x0006AAF9 ).ToABGR() & 0xFFFFFF );
      Assert.Equal( System.Drawing.Color.FromArgb( 255, 249, 170, 6 ).ToArgb(), Rtl.WinFormsColor( c ).ToArgb() );
    }
  }
}
