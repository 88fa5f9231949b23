using System;
using System.Data.Common;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   SQLite database connection of the SQL layers, through the ADO.NET SQLite provider. The
  ///   settings name the database file by the key "Sqlite" (relative to the settings file).
  ///   Parameters of a command are made when a value is first set for them.
  /// </summary>
  public class DRAROVEL_DbSqlite : DRAROVEL_DbAdoNet
  {
    /// <summary>ADO.NET provider used when the settings name none.</summary>
    internal static string defaultProvider()
    {
      return Type.GetType( "Mono.Runtime" ) != null ? "Mono.Data.Sqlite" : "System.Data.SQLite" ;
    }

    /// <inheritdoc/>
    public override void sqlConnect( String _folder, LorlaRel.RTL.TStrings _sqlParameters )
    {
      string db = _sqlParameters.get_Values( "Sqlite" ) ;
      if ( LorlaRel.RTL.__Global.IsStringEmpty( db ) )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "Sqlite", 0 ) ;
      string provider = _sqlParameters.get_Values( "Provider" ) ;
      if ( LorlaRel.RTL.__Global.IsStringEmpty( provider ) )
        provider = defaultProvider() ;
      string conn = sqlPathAbsolute( _folder, "Data Source=" + db, ';', "Data Source", '=' ) ;
      adoConnection = __Global.SharedConnections().OpenADONET( conn, provider, _sqlParameters ) ;
      if ( LorlaRel.RTL.__Global.IsStringEmpty( CurrentSQLDialect ) )
        CurrentSQLDialect = "SQLITE" ;
    }

    /// <summary>
    ///   Writes the settings file of a new layer at _path: storage, layer, dialect and the
    ///   database file beside it, named after the layer file (a GeoPackage as .gpkg). An existing file is left as is.
    /// </summary>
    public override void sqlBuild( String _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                   String _storage, String _layerName )
    {
      buildSettingsFile( _path, _storage, _layerName, "SQLITE", ( file, pth ) =>
        file.WriteString( "Sqlite", __Global.GetFileName( __Global.GetPathNoExt( pth ) ) +
                                    ( String.Equals( _storage, "Gpkg", StringComparison.OrdinalIgnoreCase ) ? ".gpkg" : ".sqlite" ), "" ) ) ;
    }

    /// <summary>
    ///   An empty _query keeps the command already prepared for table _id.
    /// </summary>
    public override void sqlTableOpenWrite( Int32 _id, String _query )
    {
      if ( LorlaRel.RTL.__Global.IsStringEmpty( _query ) && sqlTablePrepared( _id ) )
        return ;
      base.sqlTableOpenWrite( _id, _query ) ;
    }

    internal void ensureParam( Int32 _id, String _name )
    {
      if ( LorlaRel.RTL.__Global.IsStringEmpty( _name ) || ( adoTables[_id] == null ) ) return ;
      if ( adoTables[_id].Parameters.IndexOf( ParameterPrefix + _name ) >= 0 ) return ;
      if ( adoTables[_id].Parameters.IndexOf( _name ) >= 0 ) return ;
      DbParameter param = adoTables[_id].CreateParameter() ;
      param.ParameterName = ParameterPrefix + _name ;
      param.Value = DBNull.Value ;
      adoTables[_id].Parameters.Add( param ) ;
    }

    /// <inheritdoc/>
    public override void sqlTableSetField( Int32 _id, String _name, Object _val, Int32 _defSize )
    {
      ensureParam( _id, _name ) ;
      base.sqlTableSetField( _id, _name, _val, _defSize ) ;
    }

    /// <inheritdoc/>
    public override void sqlTableSetGeometry( Int32 _id, string _name, Object _data, DRAROVEL_MemoryStream _blob )
    {
      ensureParam( _id, _name ) ;
      base.sqlTableSetGeometry( _id, _name, _data, _blob ) ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_DbAbstract.MetaClass GetMetaClass()
    {
      return DRAROVEL_DbSqlite.MetaClass.Instance ;
    }

    public new class MetaClass : DRAROVEL_DbAdoNet.MetaClass
    {
      public static readonly new DRAROVEL_DbSqlite.MetaClass Instance = new DRAROVEL_DbSqlite.MetaClass() ;

      protected internal MetaClass()
      {
      }

      public override Type ActualType()
      {
        return typeof( DRAROVEL_DbSqlite ) ;
      }

      public override Object @new()
      {
        return new DRAROVEL_DbSqlite() ;
      }
    }
  }
}
