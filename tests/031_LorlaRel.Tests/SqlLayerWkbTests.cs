/*
 * Writes a point, a line and a two-part 3D polygon to an SQLite layer that stores geometry as WKB,
 * then reopens it to check that coordinates, parts, dimension and fields come back. One test adds
 * a row with a cut-short geometry straight through the database and expects it to be skipped. The
 * other saves a field change and a deletion and reads the result back. Each test works in its own
 * temporary folder, removed in a finally block.
 */
using System.IO;
using System.Linq;
using LorlaRel.NDK;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.Tests
{
  public class SqlLayerWkbTests
  {
    static DRAROVEL_LayerSqlOgisSqlite open( string _path )
    {
      // Opens the layer from its configuration file; callers own the result and must dispose it.
      var lyr = new DRAROVEL_LayerSqlOgisSqlite { Path = _path };
      lyr.Open();
      return lyr;
    }

    static string buildLayer( string _dir )
    {
      string path = Path.Combine( _dir, "roads.ttkls" );
      var lyr = new DRAROVEL_LayerSqlOgisSqlite();
      // An Unknown shape type allows mixed shapes in one layer; the database is created as
      // roads.sqlite beside the configuration file.
      lyr.Build( path, LorlaRel.NDK.__Global.GisWholeWorld(), DRAROVEL_ShapeType.Unknown, DRAROVEL_DimensionType.XY );
      lyr.AddField( "name", DRAROVEL_FieldType.String, 20, 0 );
      var pt = lyr.CreateShape( DRAROVEL_ShapeType.Point );
      pt.AddPoint( new DRAROVEL_Point( 1.5, -2.25 ) );
      pt.SetField( "name", "well" );
      var ln = lyr.CreateShape( DRAROVEL_ShapeType.Arc );
      ln.AddPoint( new DRAROVEL_Point( 0, 0 ) );
      ln.AddPoint( new DRAROVEL_Point( 10, 5 ) );
      ln.AddPoint( new DRAROVEL_Point( 20, 0 ) );
      // Only the polygon is XYZ, so the dimension has to be kept per shape rather than per layer.
      var pg = lyr.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XYZ );
      foreach ( var p in new[] { new DRAROVEL_Point3D( 0, 0, 1 ), new DRAROVEL_Point3D( 4, 0, 2 ), new DRAROVEL_Point3D( 4, 4, 3 ), new DRAROVEL_Point3D( 0, 0, 1 ) } )
        pg.AddPoint3D( p );
      // AddPart starts a second ring, so the first ring, with z 1, 2 and 3, stays part 0.
      pg.AddPart();
      foreach ( var p in new[] { new DRAROVEL_Point3D( 1, 1, 0 ), new DRAROVEL_Point3D( 2, 1, 0 ), new DRAROVEL_Point3D( 2, 2, 0 ), new DRAROVEL_Point3D( 1, 1, 0 ) } )
        pg.AddPoint3D( p );
      lyr.SaveData();
      lyr.Dispose();
      return path;
    }

    static string tempDir()
    {
      string dir = Path.Combine( Path.GetTempPath(), "lorlarel_sql_" + System.Guid.NewGuid().ToString( "N" ) );
      Directory.CreateDirectory( dir );
      return dir;
    }

    [Fact]
    public void ShapesWrittenToSqliteAsWkbAreReadBackAndABrokenBlobIsLeftOut()
    {
      string dir = tempDir();
      try
      {
        string path = buildLayer( dir );
        Assert.True( File.Exists( Path.Combine( dir, "roads.sqlite" ) ) );

        // a record whose geometry blob is cut short
        var db = new DRAROVEL_DbSqlite();
        var prm = new TStringList();
        prm.Add( "Sqlite=roads.sqlite" );
        db.sqlConnect( dir, prm );
        // The row takes uid 99 but its geometry blob is too short to read.
        db.sqlExec( "INSERT INTO roads (UID, SHAPETYPE, GEOMETRY) VALUES (99, 16, X'0102000000050000')" );
        db.Dispose();

        var lyr = open( path );
        try
        {
          Assert.True( new DRAROVEL_LayerSqlOgisSqlite().PreRecognize( path, ref path ) );
          Assert.Equal( new long[] { 1, 2, 3 }, lyr.Items.Select( s => s.Uid ).ToArray() );
          // The broken row is left out of Items, yet its uid 99 still counts as the last uid.
          Assert.Equal( 99, lyr.GetLastUid() );

          var pt = lyr.GetShape( 1 );
          Assert.Equal( DRAROVEL_ShapeType.Point, pt.ShapeType );
          Assert.Equal( 1.5, pt.GetPoint( 0, 0 ).X );
          Assert.Equal( -2.25, pt.GetPoint( 0, 0 ).Y );
          Assert.Equal( "well", pt.GetField( "name" ) );

          var ln = lyr.GetShape( 2 );
          Assert.Equal( DRAROVEL_ShapeType.Arc, ln.ShapeType );
          Assert.Equal( 3, ln.GetPartSize( 0 ) );
          Assert.Equal( 10.0, ln.GetPoint( 0, 1 ).X );
          // The line never got a name, so the field reads back as DBNull rather than as an empty
          // string.
          Assert.IsType<System.DBNull>( ln.GetField( "name" ) );

          var pg = lyr.GetShape( 3 );
          Assert.Equal( DRAROVEL_ShapeType.Polygon, pg.ShapeType );
          Assert.Equal( DRAROVEL_DimensionType.XYZ, pg.Dimension );
          Assert.Equal( 2, pg.GetNumParts() );
          // The third vertex of part 0 is (4,4,3) and of part 1 is (2,2,0), which gives Z 3 and Y
          // 2.
          Assert.Equal( 3.0, pg.GetPoint3D( 0, 2 ).Z );
          Assert.Equal( 2.0, pg.GetPoint3D( 1, 2 ).Y );
        }
        finally
        {
          lyr.Dispose();
        }
      }
      finally
      {
        Directory.Delete( dir, true );
      }
    }

    [Fact]
    public void SavingAChangedAndADeletedShapeUpdatesAndDeletesTheirRecords()
    {
      string dir = tempDir();
      try
      {
        string path = buildLayer( dir );
        var lyr = open( path );
        lyr.GetShape( 1 ).SetField( "name", "spring" );
        lyr.GetShape( 2 ).IsDeleted = true;
        lyr.SaveData();
        lyr.Dispose();

        lyr = open( path );
        try
        {
          // The deleted line (uid 2) is gone and the remaining uids keep their numbers.
          Assert.Equal( new long[] { 1, 3 }, lyr.Items.Select( s => s.Uid ).ToArray() );
          Assert.Equal( "spring", lyr.GetShape( 1 ).GetField( "name" ) );
          Assert.Equal( 1.5, lyr.GetShape( 1 ).GetPoint( 0, 0 ).X );
        }
        finally
        {
          lyr.Dispose();
        }
      }
      finally
      {
        Directory.Delete( dir, true );
      }
    }
  }
}
