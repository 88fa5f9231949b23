/*
 * Tests the GeoJSON vector layer. It reads a feature collection from a file or a stream, taking
 * the EPSG from the crs member along with the shapes and typed fields. It saves edits back while
 * keeping a backup of the old file, and exports one shape type into a new file. It also tells the
 * kind of source from a path or text.
 */
using System.IO;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class GeoJsonLayerTests
  {
    /// <summary>
    /// One 3D point whose name holds escaped quotes and whose depth is an integer, and one closed
    /// polygon ring of four points with a real depth; the crs names EPSG 32633.
    /// </summary>
    private const string Collection =
      "{\"type\":\"FeatureCollection\",\"crs\":{\"type\":\"name\",\"properties\":{\"name\":\"urn:ogc:def:crs:EPSG::32633\"}}," +
      "\"features\":[" +
      "{\"type\":\"Feature\",\"geometry\":{\"type\":\"Point\",\"coordinates\":[500000.5,5500000,12]},\"properties\":{\"name\":\"well \\\"A\\\"\",\"depth\":3}}," +
      "{\"type\":\"Feature\",\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[[[0,0],[10,0],[10,10],[0,0]]]},\"properties\":{\"name\":\"lot\",\"depth\":2.5}}]}";

    [Fact]
    public void GeoJsonIsReadIntoAVectorLayerAndSavedBack()
    {
      string dir = Path.Combine( Path.GetTempPath(), "lorlarel_geojson_" + System.Guid.NewGuid().ToString( "N" ) );
      Directory.CreateDirectory( dir );
      try {
        string path = Path.Combine( dir, "wells.geojson" );
        File.WriteAllText( path, Collection );

        var lv = new DRAROVEL_LayerJSON { Path = path, Name = "wells" };
        lv.Open();

        Assert.Equal( 2, lv.Items.Count );
        Assert.Equal( 32633, lv.CS.EPSG );
        // The layer's default shape type is Polygon, although Items[0] is a Point.
        Assert.Equal( DRAROVEL_ShapeType.Polygon, lv.DefaultShapeType );
        var well = lv.Items[0];
        Assert.Equal( DRAROVEL_ShapeType.Point, well.ShapeType );
        Assert.Equal( 500000.5, well.GetPoint3D( 0, 0 ).X );
        // The JSON escapes are decoded, leaving plain quote characters in the value.
        Assert.Equal( "well \"A\"", well.GetField( "name" ) );
        // "depth" was first an integer, then a real: it stays Number but keeps 7 decimals.
        var depth = lv.FieldInfo( lv.FindField( "DEPTH" ) );
        // FindField found the lower-case property from "DEPTH", so field lookup ignores case.
        Assert.Equal( DRAROVEL_FieldType.Number, depth.FieldType );
        Assert.Equal( 7, depth.NewDecimal );

        lv.Items[1].SetField( "name", "lot 2" );
        // SaveData rewrites the file at Path and keeps the previous one under the name
        // GetBackupName gives, which is checked at the end.
        lv.SaveData();

        // A second layer reads the saved file, with no Name set.
        var back = new DRAROVEL_LayerJSON { Path = path };
        back.Open();
        Assert.Equal( 2, back.Items.Count );
        Assert.Equal( 32633, back.CS.EPSG );
        Assert.Equal( "lot 2", back.Items[1].GetField( "name" ) );
        Assert.Equal( 2.5, System.Convert.ToDouble( back.Items[1].GetField( "depth" ) ) );
        // The ring is saved with all four points, its closing point included.
        Assert.Equal( 4, back.Items[1].GetPartSize( 0 ) );
        Assert.True( File.Exists( __Global.GetBackupName( path ) ) );
      } finally {
        Directory.Delete( dir, true );
      }
    }

    // A layer given a stream instead of a path reads its features from the stream.
    [Fact]
    public void GeoJsonIsReadFromAnAssignedStream()
    {
      var lv = new DRAROVEL_LayerJSON { Name = "wells",
                                        Stream = new MemoryStream( System.Text.Encoding.UTF8.GetBytes( Collection ) ) };
      lv.Open();
      Assert.Equal( 2, lv.Items.Count );
      Assert.Equal( "lot", lv.Items[1].GetField( "name" ) );
    }

    // Exporting only the polygons skips the point that comes first: the file stays valid
    // GeoJSON and reads back with the one polygon.
    [Fact]
    public void ExportOfOneShapeTypeWritesValidGeoJson()
    {
      string dir = Path.Combine( Path.GetTempPath(), "lorlarel_geojson_" + System.Guid.NewGuid().ToString( "N" ) );
      Directory.CreateDirectory( dir );
      try {
        string src = Path.Combine( dir, "all.geojson" );
        File.WriteAllText( src, Collection );
        var all = new DRAROVEL_LayerJSON { Path = src, Name = "all" };
        all.Open();

        string path = Path.Combine( dir, "lots.geojson" );
        var lots = new DRAROVEL_LayerJSON { Path = path, Name = "lots" };
        lots.ImportLayer( all, __Global.GisWholeWorld(), DRAROVEL_ShapeType.Polygon, "", false );
        // A skipped first feature must not leave a separator before the first one written, which
        // would show up as "[,".
        Assert.DoesNotContain( "[,", File.ReadAllText( path ) );

        var back = new DRAROVEL_LayerJSON { Path = path };
        back.Open();
        Assert.Equal( 1, back.Items.Count );
        Assert.Equal( DRAROVEL_ShapeType.Polygon, back.Items[0].ShapeType );
      } finally {
        Directory.Delete( dir, true );
      }
    }

    [Theory]
    [InlineData( "https://host/a?f=geojson", DRAROVEL_GeoJSONSourceType.Service )]
    [InlineData( "{\"type\":\"Point\"}", DRAROVEL_GeoJSONSourceType.Text )]
    [InlineData( "c:/data/x.JSON", DRAROVEL_GeoJSONSourceType.File )]
    [InlineData( "c:/data/x.shp", DRAROVEL_GeoJSONSourceType.Unknown )]
    public void SourceKindFollowsThePath( string _path, DRAROVEL_GeoJSONSourceType _kind )
    {
      // A URL with a query is a service, JSON text is inline text, a .JSON extension is a file
      // whatever its case, and anything else, such as .shp, is unknown.
      Assert.Equal( _kind, new DRAROVEL_LayerJSON().DetectSource( _path ) );
    }
  }
}
