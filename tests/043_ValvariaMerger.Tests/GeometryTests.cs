/*
 * Tests geometry helpers: the merge precision derived from a project coordinate system's linear
 * unit, equality of coordinate systems given as an EPSG code or as WKT text, the end vertices of
 * parsed WKT shapes, and a round trip of points written to WKT and parsed back.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using Valvaria.Merger.Geometry.Services;
using Valvaria.Merger.Helpers;

namespace Valvaria.Merger.Tests;

public class GeometryTests
{
    [Theory]
    [InlineData("EPSG:25832", 2.0)]
    [InlineData("PROJCS[\"NAD83 / NY (ftUS)\",GEOGCS[\"NAD83\",UNIT[\"degree\",0.0174532925199433]],UNIT[\"US survey foot\",0.304800609601219]]", 6.561666667)]
    [InlineData("EPSG:4326", null)]
    [InlineData("EPSG:0", null)]
    public void Precision_FollowsTheLinearUnitOfTheProjectSystem(string coordinateSystem, double? expected)
    {
        var precision = new ProjectCSPrecisionService().GetPrecision(SystemCoordinateHelper.GetCoordinateSystem(coordinateSystem));

        // Rounding to nine decimals lets the foot-based value match the literal.
        Assert.Equal(expected, precision.HasValue ? Math.Round(precision.Value, 9) : null);
    }

    [Fact]
    public void CoordinateSystems_FromCodeAndText_AreEqualByEpsg() =>
        Assert.True(SystemCoordinateHelper.AreCoordinateSystemsEqual("EPSG:25832",
            "PROJCS[\"ETRS89 / UTM zone 32N\",UNIT[\"metre\",1,AUTHORITY[\"EPSG\",\"9001\"]],AUTHORITY[\"EPSG\",\"25832\"]]"));

    [Theory]
    [InlineData("LINESTRING Z (0 0 0, 1 1 1, 2 2 5)", "0 0 0|2 2 5")]
    [InlineData("LINESTRING(0 0,3 4)", "0 0 0|3 4 0")]
    [InlineData("POINT Z (1.5 2 3)", "1.5 2 3")]
    [InlineData("MULTIPOINT Z ((1 1 1), (2 2 2))", "")]
    public void ShapeEndVertices_OfParsedWkt(string wkt, string expected)
    {
        var service = new ShapeWKTService();

        var ends = service.GetShapeEndVertices(service.GetShapeWKT(wkt, null));

        Assert.Equal(expected, string.Join("|", ends));
    }

    [Fact]
    public void Wkt_WrittenAndReadBack_KeepsThePoints()
    {
        var points = new List<Point3D> { new(1, 2, 3), new(4.25, 5, -6) };

        // The points are written as a measured LineString and parsed back, and the assert compares
        // them by value with the originals.
        var shape = ShapeWKT.Parse(points.ToWKTString(WKTType.LineString, MeasurementType.Measurement));

        Assert.Equal("LINESTRING Z (1 2 3, 4.25 5 -6)", shape.ToWKTString());
        Assert.Equal(points, shape.Points);
    }
}
