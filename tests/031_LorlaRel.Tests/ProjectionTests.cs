/*
 * Checks projection classes by projecting a longitude and latitude given in radians and then
 * unprojecting the result. The forward coordinates are compared with reference figures and the
 * round trip with the input.
 */
using System;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class ProjectionTests
  {
    private static double Rad( double _deg ) => _deg * Math.PI / 180 ;

    /// <summary>
    /// Project3D_Ref and Unproject3D_Ref change the same point in place, so the forward result is
    /// copied out before it is overwritten.
    /// </summary>
    private static DRAROVEL_Point3D RoundTrip( DRAROVEL_CSProjAbstract _proj, double _lonDeg, double _latDeg, out DRAROVEL_Point3D _projected )
    {
      var p = new DRAROVEL_Point3D( Rad( _lonDeg ), Rad( _latDeg ), 0 ) ;
      _proj.Project3D_Ref( ref p ) ;
      _projected = p ;
      _proj.Unproject3D_Ref( ref p ) ;
      return p ;
    }

    // EPSG guidance note 7-2 examples: Amersfoort / RD New (oblique stereographic on Bessel 1841)
    // and WGS 84 / UPS North (polar stereographic variant A).
    [Fact]
    public void StereographicMatchesEpsgExamples()
    {
      var rd = new DRAROVEL_CSProjObliqueStereographic( 28992, "" ) ;
      // Semi-major axis in metres and inverse flattening.
      rd.SetEllipsoid( 6377397.155, 299.1528128 ) ;
      rd.Parameters = new DRAROVEL_CSProjParameters {
        LatitudeOfOrigin = Rad( 52.156160556 ), CentralMeridian = Rad( 5.387638889 ),
        ScaleFactor = 0.9999079, FalseEasting = 155000, FalseNorthing = 463000 } ;
      var back = RoundTrip( rd, 6, 53, out var xy ) ;
      // The tolerance of 0.01 is in metres; the round trip is checked to 9 decimals in radians.
      Assert.Equal( 196105.283, xy.X, 0.01 ) ;
      Assert.Equal( 557057.739, xy.Y, 0.01 ) ;
      Assert.Equal( Rad( 6 ), back.X, 9 ) ;
      Assert.Equal( Rad( 53 ), back.Y, 9 ) ;

      var ups = new DRAROVEL_CSProjStereographic( 32661, "" ) ;
      ups.Parameters = new DRAROVEL_CSProjParameters {
        LatitudeOfOrigin = Rad( 90 ), StandardParallel_1 = Rad( 90 ), ScaleFactor = 0.994,
        FalseEasting = 2000000, FalseNorthing = 2000000 } ;
      back = RoundTrip( ups, 44, 73, out xy ) ;
      Assert.Equal( 3320416.75, xy.X, 0.01 ) ;
      Assert.Equal( 632668.43, xy.Y, 0.01 ) ;
      Assert.Equal( Rad( 44 ), back.X, 9 ) ;
      Assert.Equal( Rad( 73 ), back.Y, 9 ) ;
    }

    [Fact]
    public void OrthographicFlagsTheFarSide()
    {
      var proj = new DRAROVEL_CSProjOrthographic( 0, "" ) ;
      var back = RoundTrip( proj, 30, 0, out var xy ) ;
      // No ellipsoid is set; the expected x = 6378137 * sin(30°) = 3189068.5 assumes a sphere of
      // that radius centred on longitude 0.
      Assert.Equal( 6378137 * 0.5, xy.X, 3 ) ;
      Assert.Equal( Rad( 30 ), back.X, 9 ) ;

      // Longitude 120 lies more than 90 degrees from the centre, on the far side: X comes back as
      // 1.7e+308 and Error is set.
      RoundTrip( proj, 120, 0, out xy ) ;
      Assert.Equal( 1.7e+308, xy.X ) ;
      Assert.Equal( 100, proj.Error ) ;
    }
  }
}
