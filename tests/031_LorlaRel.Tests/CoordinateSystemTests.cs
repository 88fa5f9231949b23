/*
 * Checks that the coordinate system factory gives equal systems from an EPSG code and from WKT
 * text. Units are shared objects, matched by authority code or, when there is none, by factor.
 * Unknown codes and unsupported text are refused.
 */
using System;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class CoordinateSystemTests
  {
    private const string NY_LONG_ISLAND =
      "PROJCS[\"NAD83 / New York Long Island (ftUS)\",GEOGCS[\"NAD83\",DATUM[\"North_American_Datum_1983\"," +
      "SPHEROID[\"GRS 1980\",6378137,298.257222101]],UNIT[\"degree\",0.0174532925199433,AUTHORITY[\"EPSG\",\"9122\"]]]," +
      "PROJECTION[\"Lambert_Conformal_Conic_2SP\"],UNIT[\"US survey foot\",0.304800609601219,AUTHORITY[\"EPSG\",\"9003\"]]," +
      "AUTHORITY[\"EPSG\",\"2263\"]]" ;

    [Fact]
    public void ByEpsgAndByWktGiveTheSameSystemWithItsUnits()
    {
      var byCode = Assert.IsType<DRAROVEL_CSProjectedCoordinateSystem>( DRAROVEL_CSFactory.ByEPSG( 2263 ) ) ;
      var byText = Assert.IsType<DRAROVEL_CSProjectedCoordinateSystem>( DRAROVEL_CSFactory.ByWKT( NY_LONG_ISLAND ) ) ;

      Assert.Equal( 2263, byText.EPSG ) ;
      Assert.Equal( "NAD83 / New York Long Island (ftUS)", byText.Name ) ;
      // The two systems are equal by value, while their units are one instance, so unit objects
      // come from one shared table.
      Assert.Equal( byCode, byText ) ;
      Assert.Same( byCode.Units, byText.Units ) ;
      Assert.Equal( 9003, byText.Units.EPSG ) ;
      // 1200/3937 metres per US survey foot is the 0.304800609601219 written in the text, compared
      // to 12 places.
      Assert.Equal( 1200.0 / 3937.0, byText.Units.Factor, 12 ) ;

      var utm = Assert.IsType<DRAROVEL_CSProjectedCoordinateSystem>( DRAROVEL_CSFactory.ByEPSG( 32633 ) ) ;
      Assert.Equal( "WGS 84 / UTM zone 33N", utm.Name ) ;
      Assert.Equal( DRAROVEL_CSUnitsType.Linear, utm.Units.UnitsType ) ;
      Assert.Equal( 1.0, utm.Units.Factor ) ;

      var wgs = Assert.IsType<DRAROVEL_CSGeographicCoordinateSystem>( DRAROVEL_CSFactory.ByWKT(
        "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563]]," +
        "UNIT[\"degree\",0.0174532925199433,AUTHORITY[\"EPSG\",\"9122\"]],AUTHORITY[\"EPSG\",\"4326\"]]" ) ) ;
      Assert.Equal( DRAROVEL_CSFactory.ByEPSG( 4326 ), wgs ) ;
      Assert.Same( ( (DRAROVEL_CSGeographicCoordinateSystem)DRAROVEL_CSFactory.ByEPSG( 4326 ) ).Units, wgs.Units ) ;
      // The code read back is that of the unit instance shared with ByEPSG(4326).
      Assert.Equal( 9102, wgs.Units.EPSG ) ;
    }

    // A unit without an authority is matched by its factor; an unknown factor keeps the text's own.
    [Theory]
    [InlineData( "UNIT[\"Meter\",1]", 9001, 1.0 )]
    [InlineData( "UNIT[\"link\",0.201168]", 0, 0.201168 )]
    public void WktUnitsWithoutCodeAreFoundByFactor( string _unit, int _epsg, double _factor )
    {
      var cs = (DRAROVEL_CSProjectedCoordinateSystem)DRAROVEL_CSFactory.ByWKT( "PROJCS[\"Local\",GEOGCS[\"WGS 84\"]," + _unit + "]" ) ;
      // The text has no AUTHORITY, so the system's code is 0 while its unit is still looked up.
      Assert.Equal( 0, cs.EPSG ) ;
      Assert.Equal( _epsg, cs.Units.EPSG ) ;
      Assert.Equal( _factor, cs.Units.Factor, 12 ) ;
    }

    [Fact]
    public void UnknownCodesAndBadTextAreRefused()
    {
      // Code 0 yields a system whose EPSG is 0 rather than null, while an unknown code such as 1
      // yields null.
      Assert.Equal( 0, DRAROVEL_CSFactory.ByEPSG( 0 ).EPSG ) ;
      Assert.Null( DRAROVEL_CSFactory.ByEPSG( 1 ) ) ;
      // A vertical system is not handled by ByWKT, which throws FormatException for it.
      Assert.Throws<FormatException>( () => DRAROVEL_CSFactory.ByWKT( "VERT_CS[\"height\"]" ) ) ;
    }
  }
}
