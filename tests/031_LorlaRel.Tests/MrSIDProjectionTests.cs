using System;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class MrSIDProjectionTests
  {
    [Fact]
    public void PolarStereographicKeysGiveTheStandardParallelInRadians()
    {
      var keys = new DRAROVEL_LayerMrSID.MrSIDKeys {
        keyProjCoordTrans = 15, keyProjStraightVertPoleLong = -45, keyProjNatOriginLong = double.NaN,
        keyProjNatOriginLat = 90, keyProjCenterLat = 71, keyProjScaleAtNatOrigin = 1 } ;
      var wgs = (DRAROVEL_CSGeographicCoordinateSystem)DRAROVEL_CSFactory.ByEPSG( 4326 ) ;

      var cs = DRAROVEL_LayerMrSID.prepareProjectedCsFromParams( ref keys, wgs, DRAROVEL_Utils.CSUnitsList.ByEPSG( 9001 ) ) ;

      Assert.Equal( 71 * Math.PI / 180, cs.Projection.Parameters.StandardParallel_1, 9 ) ;
      Assert.Equal( -45 * Math.PI / 180, cs.Projection.Parameters.CentralMeridian, 9 ) ;
    }
  }
}
