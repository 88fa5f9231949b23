/*
 * Round-trips a small layer through a GeoPackage-backed SQL layer. buildGpkg writes a point, a
 * line and a polygon with two attribute fields into a fresh temporary folder. Each test then
 * reopens the layer configuration file, reads the database directly through connectGpkg, or both.
 * The checks cover the SQLite and GeoPackage file header, uids, fields, extent and coordinate
 * system, saving an edit and a deletion, rows whose geometry is not in GeoPackage form, and
 * refusal of another storage kind or of an unlicensed enterprise layer. Every test deletes its
 * folder in a finally block.
 */
using System.IO;
using System.Linq;
using LorlaRel.NDK;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.Tests
{
  public class SqlLayerFormatsTests
  {
    /// <summary>
    /// Makes an empty folder under the system temp path, named with a GUID in its 32-digit form so
    /// that separate runs do not share files.
    /// </summary>
    static string tempDir()
    {
      string dir = Path.Combine( Path.GetTempPath(), "lorlarel_gpkg_" + System.Guid.NewGuid().ToString( "N" ) );
      Directory.CreateDirectory( dir );
      return dir;
    }

    static string buildGpkg( string _dir )
    {
      // The layer is addressed by this configuration file; the database it builds sits beside it
      // as roads.gpkg, which the tests open by that name.
      string path = Path.Combine( _dir, "roads.ttkls" );
      var lyr = new DRAROVEL_LayerSqlGpkgSqlite();
      // An Unknown shape type lets one layer hold a point, a line and a polygon; the coordinate
      // system is set after Build and is expected back as EPSG 2180 on reopening.
      lyr.Build( path, LorlaRel.NDK.__Global.GisWholeWorld(), DRAROVEL_ShapeType.Unknown, DRAROVEL_DimensionType.XY );
      lyr.SetCSByEPSG( 2180 );
      lyr.AddField( "name", DRAROVEL_FieldType.String, 20, 0 );
      lyr.AddField( "lanes", DRAROVEL_FieldType.Number, 5, 0 );
      var pt = lyr.CreateShape( DRAROVEL_ShapeType.Point );
      pt.AddPoint( new DRAROVEL_Point( 1.5, -2.25 ) );
      pt.SetField( "name", "well" );
      var ln = lyr.CreateShape( DRAROVEL_ShapeType.Arc );
      ln.AddPoint( new DRAROVEL_Point( 0, 0 ) );
      ln.AddPoint( new DRAROVEL_Point( 10, 5 ) );
      ln.AddPoint( new DRAROVEL_Point( 20, 0 ) );
      // Only the point gets a name and only the line gets lanes, so each field stays unset on the
      // other shapes.
      ln.SetField( "lanes", 2 );
      var pg = lyr.CreateShape( DRAROVEL_ShapeType.Polygon );
      // The polygon reaches y = 30 at (4,30), which makes it the shape that sets the top of the
      // extent.
      foreach ( var p in new[] { new DRAROVEL_Point( 0, 0 ), new DRAROVEL_Point( 4, 0 ), new DRAROVEL_Point( 4, 30 ), new DRAROVEL_Point( 0, 0 ) } )
        pg.AddPoint( p );
      // Saving and disposing before returning means every test starts by reopening what was
      // written to disk.
      lyr.SaveData();
      lyr.Dispose();
      return path;
    }

    [Fact]
    public void AGeoPackageWrittenByTheLayerIsReadBackWithShapesFieldsExtentAndCoordinateSystem()
    {
      string dir = tempDir();
      try
      {
        string path = buildGpkg( dir );
        string file = Path.Combine( dir, "roads.gpkg" );
        // An SQLite file starts with its format string and holds the application id at offset 68,
        // so 72 bytes cover both checks.
        byte[] head = File.ReadAllBytes( file ).Take( 72 ).ToArray();
        Assert.Equal( "SQLite format 3", System.Text.Encoding.ASCII.GetString( head, 0, 15 ) );
        Assert.Equal( "GPKG", System.Text.Encoding.ASCII.GetString( head, 68, 4 ) );   // application_id

        var lyr = new DRAROVEL_LayerSqlGpkgSqlite { Path = path };
        Assert.True( lyr.PreRecognize( path, ref path ) );
        lyr.Open();
        try
        {
          Assert.Equal( new long[] { 1, 2, 3 }, lyr.Items.Select( s => s.Uid ).ToArray() );
          Assert.Equal( 2180, lyr.CS.EPSG );
          Assert.Equal( new[] { "name", "lanes" }, lyr.Fields.Select( f => f.NewName ).ToArray() );

          var pt = lyr.GetShape( 1 );
          Assert.Equal( DRAROVEL_ShapeType.Point, pt.ShapeType );
          Assert.Equal( -2.25, pt.GetPoint( 0, 0 ).Y );
          Assert.Equal( "well", pt.GetField( "name" ) );
          var ln = lyr.GetShape( 2 );
          Assert.Equal( DRAROVEL_ShapeType.Arc, ln.ShapeType );
          Assert.Equal( 10.0, ln.GetPoint( 0, 1 ).X );
          // The stored number is converted to long first, so the check does not depend on which
          // numeric type the field value comes back as.
          Assert.Equal( 2L, System.Convert.ToInt64( ln.GetField( "lanes" ) ) );
          Assert.Equal( DRAROVEL_ShapeType.Polygon, lyr.GetShape( 3 ).ShapeType );

          var ext = lyr.Extent;
          // Worked from the shapes: XMin 0 and XMax 20 come from the line, YMin -2.25 from the
          // point, YMax 30 from the polygon.
          Assert.Equal( new[] { 0.0, -2.25, 20.0, 30.0 }, new[] { ext.XMin, ext.YMin, ext.XMax, ext.YMax } );
        }
        finally
        {
          lyr.Dispose();
        }

        // the contents row carries the extent, the geometry blob its header
        var db = connectGpkg( dir );
        // Cursor 0 serves both queries; the second open reuses it and it is closed once at the
        // end.
        db.sqlQueryOpen( "SELECT * FROM gpkg_contents", 0 );
        Assert.Equal( 30.0, System.Convert.ToDouble( db.sqlQueryGetField( "max_y", 0 ) ) );
        Assert.Equal( "features", db.sqlQueryGetField( "data_type", 0 ) );
        db.sqlQueryOpen( "SELECT geom FROM roads WHERE fid=2", 0 );
        byte[] blob = (byte[])db.sqlQueryGetField( "geom", 0 );
        // Only the leading eight bytes of the line's stored geometry are compared, starting with
        // the GP magic.
        Assert.Equal( new byte[] { (byte)'G', (byte)'P', 0, 0x03, 0x84, 0x08, 0, 0 }, blob.Take( 8 ).ToArray() );
        db.sqlQueryClose( 0 );
        db.Dispose();
      }
      finally
      {
        Directory.Delete( dir, true );
      }
    }

    /// <summary>
    /// Connects to the folder with the database named relative to it, the same file the layer
    /// wrote; callers dispose the connection before the folder is deleted.
    /// </summary>
    static DRAROVEL_DbSqlite connectGpkg( string _dir )
    {
      var db = new DRAROVEL_DbSqlite();
      var prm = new TStringList();
      prm.Add( "Sqlite=roads.gpkg" );
      db.sqlConnect( _dir, prm );
      return db;
    }

    [Fact]
    public void SavingAChangedAndADeletedShapeRewritesTheGeoPackageRowsAndTheContentsExtent()
    {
      string dir = tempDir();
      try
      {
        string path = buildGpkg( dir );
        var lyr = new DRAROVEL_LayerSqlGpkgSqlite { Path = path };
        lyr.Open();
        lyr.GetShape( 1 ).SetField( "name", "spring" );
        // The point gets a new name and the polygon is deleted, so saving has to update one row
        // and remove another.
        lyr.GetShape( 3 ).IsDeleted = true;
        lyr.SaveData();
        lyr.Dispose();

        lyr = new DRAROVEL_LayerSqlGpkgSqlite { Path = path };
        lyr.Open();
        try
        {
          Assert.Equal( new long[] { 1, 2 }, lyr.Items.Select( s => s.Uid ).ToArray() );
          Assert.Equal( "spring", lyr.GetShape( 1 ).GetField( "name" ) );
          // The renamed point still has its x of 1.5, so the field update left its geometry
          // intact.
          Assert.Equal( 1.5, lyr.GetShape( 1 ).GetPoint( 0, 0 ).X );
        }
        finally
        {
          lyr.Dispose();
        }
        var db = connectGpkg( dir );
        db.sqlQueryOpen( "SELECT * FROM gpkg_contents", 0 );
        // With the polygon gone the top of the extent drops to 5, from the line's middle vertex
        // (10,5), so the contents row is rewritten on save.
        Assert.Equal( 5.0, System.Convert.ToDouble( db.sqlQueryGetField( "max_y", 0 ) ) );
        db.sqlQueryClose( 0 );
        db.Dispose();
      }
      finally
      {
        Directory.Delete( dir, true );
      }
    }

    [Fact]
    public void RowsWithoutAGeoPackageGeometryAreLeftOutAndOtherStoragesAreRefused()
    {
      string dir = tempDir();
      try
      {
        string path = buildGpkg( dir );
        // The two rows go straight into the feature table, past the layer.
        var db = connectGpkg( dir );
        // plain WKB of POINT(1 2) without the GP header, and an empty point flagged in the header
        db.sqlExec( "INSERT INTO roads (fid, geom) VALUES (7, X'0101000000000000000000F03F0000000000000040')" );
        db.sqlExec( "INSERT INTO roads (fid, geom) VALUES (8, X'47500011000000000101000000000000000000F87F000000000000F87F')" );
        db.Dispose();

        var lyr = new DRAROVEL_LayerSqlGpkgSqlite { Path = path };
        lyr.Open();
        // Neither inserted row shows up among the shapes, yet GetLastUid reports 8, so the uids of
        // skipped rows still count toward the highest.
        Assert.Equal( new long[] { 1, 2, 3 }, lyr.Items.Select( s => s.Uid ).ToArray() );
        Assert.Equal( 8, lyr.GetLastUid() );
        lyr.Dispose();

        // The configuration file is plain text with a Storage key; switching it to another storage
        // kind must make PreRecognize refuse the file and Open throw.
        File.WriteAllText( path, File.ReadAllText( path ).Replace( "Storage=Gpkg", "Storage=OpenGisBlob" ) );
        Assert.False( new DRAROVEL_LayerSqlGpkgSqlite().PreRecognize( path, ref path ) );
        var other = new DRAROVEL_LayerSqlGpkgSqlite { Path = path };
        Assert.Contains( "UNSUPPORTEDFEATURE", Assert.Throws<EGIS_Exception>( () => other.Open() ).Message );
        other.Dispose();
      }
      finally
      {
        Directory.Delete( dir, true );
      }
    }

    [Fact]
    public void AnEnterpriseLayerRefusesToOpenWithoutTheEnterpriseLicence()
    {
      string dir = tempDir();
      try
      {
        string path = Path.Combine( dir, "roads.ttkls" );
        // A hand-written configuration for a PostgreSQL layer: it is recognised, but opening
        // requires the enterprise licence.
        File.WriteAllText( path, "[LorlaRel Layer]\nStorage=Native\nLayer=roads\nDialect=POSTGRESQL\nLIBPQ=host=127.0.0.1 port=1 dbname=none\n" );
        var lyr = new DRAROVEL_LayerSqlLibpq { Path = path };
        Assert.True( lyr.PreRecognize( path, ref path ) );
        var ex = Assert.Throws<EGIS_Exception>( () => lyr.Open() );
        Assert.Contains( "NOTLICENSED", ex.Message );
        Assert.Contains( "DRAROVEL_LayerSqlLibpq", ex.Message );
        // The failed Open leaves the layer not opened.
        Assert.False( lyr.IsOpened );
      }
      finally
      {
        Directory.Delete( dir, true );
      }
    }
  }
}
