/*
 * Checks that projection keys from MrSID and GeoTIFF georeferencing, read against WGS 84 (EPSG
 * 4326) in metres (EPSG 9001), give projected systems. Each test fills a key struct, where NaN
 * marks an absent key, and reads the Projection parameters back. Angles given in degrees come out
 * in radians, a missing scale keeps 1, and south-oriented Transverse Mercator and Cassini keys
 * each yield a system.
 */
using System;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class ProjectionKeysTests
  {
    const double Deg = Math.PI / 180 ;

    static DRAROVEL_CSGeographicCoordinateSystem wgs()
      => (DRAROVEL_CSGeographicCoordinateSystem)DRAROVEL_CSFactory.ByEPSG( 4326 ) ;

    [Fact]
    public void MrSIDPolarStereographicKeysGiveTheStandardParallelInRadians()
    {
      // The standard parallel must come from keyProjCenterLat (71), not the origin latitude (90).
      // The central meridian must come from keyProjStraightVertPoleLong (-45), because
      // keyProjNatOriginLong is NaN.
      var keys = new DRAROVEL_LayerMrSID.MrSIDKeys {
        keyProjCoordTrans = 15, keyProjStraightVertPoleLong = -45, keyProjNatOriginLong = double.NaN,
        keyProjNatOriginLat = 90, keyProjCenterLat = 71, keyProjScaleAtNatOrigin = 1 } ;

      var cs = DRAROVEL_LayerMrSID.prepareProjectedCsFromParams( ref keys, wgs(), DRAROVEL_Utils.CSUnitsList.ByEPSG( 9001 ) ) ;

      // 71 * Deg is about 1.2391838 rad, compared to nine decimals.
      Assert.Equal( 71 * Deg, cs.Projection.Parameters.StandardParallel_1, 9 ) ;
      Assert.Equal( -45 * Deg, cs.Projection.Parameters.CentralMeridian, 9 ) ;
    }

    [Fact]
    public void MrSIDTransverseMercatorWithoutAScaleKeyKeepsScaleOne()
    {
      var keys = new DRAROVEL_LayerMrSID.MrSIDKeys {
        keyProjCoordTrans = 1, keyProjNatOriginLong = 15, keyProjNatOriginLat = 0, keyProjScaleAtNatOrigin = double.NaN } ;

      var cs = DRAROVEL_LayerMrSID.prepareProjectedCsFromParams( ref keys, wgs(), DRAROVEL_Utils.CSUnitsList.ByEPSG( 9001 ) ) ;

      Assert.Equal( 1, cs.Projection.Parameters.ScaleFactor ) ;
    }

    [Fact]
    public void GeoTiffPolarStereographicKeysGiveTheStandardParallelInRadians()
    {
      // The same polar keys as the MrSID test, plus zero false easting and northing, hold the
      // GeoTIFF reader to the same radian rule.
      var keys = new DRAROVEL_LayerTIFF.GeoKeys {
        keyProjCoordTrans = 15, keyProjStraightVertPoleLong = -45, keyProjNatOriginLong = double.NaN,
        keyProjNatOriginLat = 90, keyProjCenterLat = 71, keyProjScaleAtNatOrigin = 1,
        keyProjFalseEasting = 0, keyProjFalseNorthing = 0 } ;

      var cs = DRAROVEL_LayerTIFF.GetProjectedCoordinateSystem( ref keys, wgs(), DRAROVEL_Utils.CSUnitsList.ByEPSG( 9001 ) ) ;

      Assert.Equal( 71 * Deg, cs.Projection.Parameters.StandardParallel_1, 9 ) ;
    }

    [Fact]
    public void MrSIDSouthOrientedTransverseMercatorKeysAreNotTakenAsObliqueStereographic()
    {
      var keys = new DRAROVEL_LayerMrSID.MrSIDKeys {
        keyProjCoordTrans = 27, keyProjNatOriginLong = 25, keyProjNatOriginLat = 0, keyProjScaleAtNatOrigin = 1 } ;

      var cs = DRAROVEL_LayerMrSID.prepareProjectedCsFromParams( ref keys, wgs(), DRAROVEL_Utils.CSUnitsList.ByEPSG( 9001 ) ) ;

      Assert.NotNull( cs ) ;
      // With ?. and ?? 0, a system without a projection also passes; only EPSG 9809 fails.
      Assert.NotEqual( 9809, cs.Projection?.EPSG ?? 0 ) ;
    }

    [Fact]
    public void MrSIDCassiniKeysGiveASystem()
    {
      var keys = new DRAROVEL_LayerMrSID.MrSIDKeys {
        keyProjCoordTrans = 18, keyProjNatOriginLong = 25, keyProjNatOriginLat = 10, keyProjScaleAtNatOrigin = 1 } ;

      // Only a non-null system is asserted, not its parameters.
      Assert.NotNull( DRAROVEL_LayerMrSID.prepareProjectedCsFromParams( ref keys, wgs(), DRAROVEL_Utils.CSUnitsList.ByEPSG( 9001 ) ) ) ;
    }
  }
}
