/*
 * Tests the ADO.NET database layer against a SQLite file and checks the native PostgreSQL
 * connection. The first test connects through a parameter list and creates a table. It fills one
 * row through named parameters in table slot 0, reads it back through query slot 0, and checks the
 * reported field structure. The second test checks that a refused connection surfaces libpq's
 * message.
 */
using System.Collections.Generic;
using System.IO;
using LorlaRel.NDK;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.Tests
{
  public class DbAdoNetTests
  {
    [Fact]
    public void RecordsWrittenThroughParametersAreReadBackWithTheirStructure()
    {
      string dir = Path.Combine( Path.GetTempPath(), "lorlarel_db_" + System.Guid.NewGuid().ToString( "N" ) );
      Directory.CreateDirectory( dir );
      var prm = new TStringList();
      prm.Add( "ADONET=Data Source=layers.db" );           // relative: taken from the folder given
      prm.Add( "Provider=Mono.Data.Sqlite" );

      var db = new DRAROVEL_DbAdoNet();
      var executed = new List<string>();
      // Every executed statement is recorded, which is checked below for the CREATE TABLE.
      db.SQLExecuteEvent = s => executed.Add( s );
      db.sqlConnect( dir, prm );
      try
      {
        db.sqlExec( "CREATE TABLE roads (uid INTEGER, name TEXT, width REAL)" );
        // Slot 0 ties together the append statement, its parameters, the field values and the
        // post; the parameters carry a p prefix while sqlTableSetField takes the plain column
        // names.
        db.sqlTableAppend( 0, "INSERT INTO roads (uid, name, width) VALUES (@puid, @pname, @pwidth)" );
        db.sqlTableCreateParam( 0, "@puid", DRAROVEL_DataType.Integer, DRAROVEL_SubDataType.Unknown, 0 );
        db.sqlTableCreateParam( 0, "@pname", DRAROVEL_DataType.String, DRAROVEL_SubDataType.Unknown, 20 );
        db.sqlTableCreateParam( 0, "@pwidth", DRAROVEL_DataType.Float, DRAROVEL_SubDataType.Unknown, 0 );
        db.sqlTableSetField( 0, "uid", 7, 0 );
        db.sqlTableSetField( 0, "name", "O'Neil Street", 0 );  // a quote is safe as a parameter
        db.sqlTablePost( 0 );                                   // width never set: NULL

        db.sqlQueryOpen( "SELECT uid, name, width FROM roads", 0 );
        Assert.False( db.sqlQueryEof( 0 ) );
        Assert.Equal( "O'Neil Street", db.sqlQueryGetField( "name", 0 ) );
        // Looking up "UID" finds the column uid, so field names match ignoring case;
        // Convert.ToInt64 keeps the check independent of the boxed integer type the provider
        // returns.
        Assert.Equal( 7L, System.Convert.ToInt64( db.sqlQueryGetFieldById( db.sqlQueryGetFieldIndex( "UID", 0 ), 0 ) ) );
        Assert.IsType<System.DBNull>( db.sqlQueryGetField( "width", 0 ) );

        var fields = new List<string>();
        // Only the name and type arguments of the callback are used: INTEGER reports as Number,
        // TEXT as String and REAL as Float.
        db.sqlQueryStructure( "roads", "uid", ( u, n, t, w, d, s, b ) => fields.Add( n + ":" + t ) );
        Assert.Equal( new[] { "uid:Number", "name:String", "width:Float" }, fields );

        db.sqlQueryMoveNext( 0 );
        // Only one row was inserted, so a single MoveNext reaches the end.
        Assert.True( db.sqlQueryEof( 0 ) );
        Assert.Contains( "CREATE TABLE roads (uid INTEGER, name TEXT, width REAL)", executed );
        Assert.True( File.Exists( Path.Combine( dir, "layers.db" ) ) );
      }
      finally
      {
        // Disposing first releases the database file before its folder is deleted.
        db.Dispose();
        Directory.Delete( dir, true );
      }
    }
  }
}

namespace LorlaRel.Tests
{
  public class PgSqlNativeConnectionTests
  {
    [Fact]
    public void ARefusedConnectionRaisesTheServerMessageOfLibpq()
    {
      var conn = new Internal.PgSqlNativeConnection();
      // connect_timeout limits the wait to 2 seconds should the attempt hang instead of being
      // refused.
      conn.Params.Add( "LIBPQ=host=127.0.0.1 port=1 connect_timeout=2" );   // nothing listens on port 1
      try
      {
        var e = Assert.Throws<EGIS_Exception>( () => conn.Open() );
        // The exception's Subject carries the server message, which names the host that was tried.
        Assert.Contains( "127.0.0.1", e.Subject );
      }
      finally
      {
        conn.Dispose();
      }
    }
  }
}
