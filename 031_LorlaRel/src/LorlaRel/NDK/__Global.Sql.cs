using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Path and connection helpers of the SQL layers.
  /// </summary>
  public static partial class __Global
  {
    /// <summary>
    ///   True when _path is not a file name but the layer definition itself (ini text starting
    ///   with its section header).
    /// </summary>
    public static bool IsEmbeddedSQLPath( string _path )
    {
      return ( _path ?? "" ).TrimStart().StartsWith( "[" ) ;
    }

    /// <summary>
    ///   _path made absolute: a relative path is taken relative to _dir, or to the current
    ///   folder when _dir is empty.
    /// </summary>
    public static string GetPathAbsolute( string _dir, string _path )
    {
      if ( String.IsNullOrEmpty( _path ) ) return "" ;
      if ( Path.IsPathRooted( _path ) || String.IsNullOrEmpty( _dir ) )
        return Path.GetFullPath( _path ) ;
      return Path.GetFullPath( Path.Combine( _dir, _path ) ) ;
    }

    /// <summary>_path without its extension.</summary>
    public static string GetPathNoExt( string _path )
    {
      string ext = Path.GetExtension( _path ?? "" ) ;
      return ( _path ?? "" ).Substring( 0, ( _path ?? "" ).Length - ext.Length ) ;
    }

    /// <summary>Name part of _path.</summary>
    public static string GetFileName( string _path )
    {
      return Path.GetFileName( _path ?? "" ) ;
    }

    /// <summary>Folder part of _path, without a closing separator.</summary>
    public static string GetFilePath( string _path )
    {
      return Path.GetDirectoryName( _path ?? "" ) ?? "" ;
    }

    /// <summary>
    ///   Creates an empty MS Access (Jet) database at _path through the ADOX catalogue of
    ///   Windows and gives its connection string.
    /// </summary>
    public static string CreateMSJET( string _path )
    {
      string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _path ;
      Type catalog = Type.GetTypeFromProgID( "ADOX.Catalog" ) ;
      if ( catalog == null )
        throw new EGIS_Exception( "ADOX.Catalog is not available", _path, 0 ) ;
      object cat = Activator.CreateInstance( catalog ) ;
      catalog.InvokeMember( "Create", System.Reflection.BindingFlags.InvokeMethod, null, cat, new object[] { conn } ) ;
      return conn ;
    }

    static readonly DRAROVEL_SharedConnections sharedConnections = new DRAROVEL_SharedConnections() ;

    /// <summary>
    ///   Database connections shared by the layers opened on the same database.
    /// </summary>
    public static DRAROVEL_SharedConnections SharedConnections()
    {
      return sharedConnections ;
    }
  }

  /// <summary>
  ///   Open database connections, one per provider and connection string, counted by their users
  ///   and closed when the last one lets go.
  /// </summary>
  public class DRAROVEL_SharedConnections
  {
    readonly Dictionary<string, DbConnection> byKey = new Dictionary<string, DbConnection>() ;
    readonly Dictionary<DbConnection, int> users = new Dictionary<DbConnection, int>() ;

    /// <summary>
    ///   Opens (or shares) the ADO.NET connection of _provider (an invariant name of the
    ///   registered ADO.NET providers) to _connStr.
    /// </summary>
    public DbConnection OpenADONET( string _connStr, string _provider, LorlaRel.RTL.TStrings _params )
    {
      lock ( byKey )
      {
        string key = _provider + "|" + _connStr ;
        DbConnection conn ;
        if ( !byKey.TryGetValue( key, out conn ) )
        {
          conn = DbProviderFactories.GetFactory( _provider ).CreateConnection() ;
          conn.ConnectionString = _connStr ;
          conn.Open() ;
          byKey[ key ] = conn ;
          users[ conn ] = 0 ;
        }
        users[ conn ]++ ;
        return conn ;
      }
    }

    /// <summary>
    ///   Lets go of a connection given by OpenADONET; the last user closes it.
    /// </summary>
    public void CloseADONET( DbConnection _conn )
    {
      if ( _conn == null ) return ;
      lock ( byKey )
      {
        int n ;
        if ( !users.TryGetValue( _conn, out n ) ) return ;
        if ( n > 1 ) { users[ _conn ] = n - 1 ; return ; }
        users.Remove( _conn ) ;
        foreach ( KeyValuePair<string, DbConnection> kv in byKey )
          if ( kv.Value == _conn ) { byKey.Remove( kv.Key ) ; break ; }
        _conn.Dispose() ;
      }
    }
  }
}
