/*
 * Checks the WKT and EWKT text built from shapes assembled by a small helper: a 2D point and a 3D
 * arc with two parts.
 */
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class GeometryFactoryTests
  {
    private static DRAROVEL_Shape Shape( DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim, params double[][] _parts )
    {
      var shp = new DRAROVEL_LayerVector().CreateShape( _type, _dim ) ;
      foreach ( var part in _parts )
      {
        shp.AddPart() ;
        // Each part array is read as x, y, z triples, so its length must be a multiple of three;
        // XY shapes still get a z, but the expected WKT shows only x and y.
        for ( int i = 0; i < part.Length; i += 3 )
          shp.AddPoint3D( new DRAROVEL_Point3D( part[ i ], part[ i + 1 ], part[ i + 2 ] ) ) ;
      }
      return shp ;
    }

    [Fact]
    public void ShapesExportToWkt()
    {
      var pt = Shape( DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XY, new[] { 1.5, 2, 0.0 } ) ;
      Assert.Equal( "POINT(1.5 2)", DRAROVEL_GeometryFactory.GisExportPointToWKT( pt ) ) ;

      var arc = Shape( DRAROVEL_ShapeType.Arc, DRAROVEL_DimensionType.XYZ,
                       new[] { 0, 0, 1, 10, 0, 2.0 }, new[] { 5, 5, 3, 6, 6, 4.0 } ) ;
      Assert.Equal( "SRID=4326;MULTILINESTRING Z((0 0 1,10 0 2),(5 5 3,6 6 4))", DRAROVEL_GeometryFactory.GisExportArcToEWKT( arc, 4326 ) ) ;
    }
  }
}
