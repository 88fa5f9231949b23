using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Base of the GeoPackage layers (storage "Gpkg"): the layer is a features table of a
  ///   GeoPackage database with its rows in the gpkg_contents, gpkg_geometry_columns and
  ///   gpkg_spatial_ref_sys tables. The feature id column is the shape uid; the geometry column
  ///   holds the GeoPackage geometry blob: its header ("GP", version, flags, srs id, envelope)
  ///   followed by the shape as ISO WKB.
  /// </summary>
  public abstract class DRAROVEL_LayerSqlGpkgAbstract : DRAROVEL_LayerSqlAbstract
  {
    /// <summary>application_id of a GeoPackage file ("GPKG").</summary>
    internal const int GPKG_APPLICATION_ID = 0x47504B47 ;

    /// <summary>user_version of a GeoPackage 1.2 file.</summary>
    internal const int GPKG_USER_VERSION = 10200 ;

    /// <summary>Table id of the metadata writes.</summary>
    internal const int ID_META = 1 ;

    /// <summary>Sizes of the envelope by the envelope code of the blob flags.</summary>
    internal static readonly int[] ENVELOPE_SIZE = { 0, 32, 48, 48, 64 } ;

    /// <summary>Feature id column of the table.</summary>
    internal string FFidColumn = "fid" ;

    /// <summary>Geometry column of the table (from gpkg_geometry_columns).</summary>
    internal string FGeomColumn = "geom" ;

    /// <summary>Spatial reference id of the geometries.</summary>
    internal int FSrsId ;

    #region geometry blob

    /// <summary>
    ///   The GeoPackage geometry blob of _shp: little-endian header with the xy envelope (none
    ///   for a point) and the srs id _srsId, then the WKB.
    /// </summary>
    internal static byte[] GpkgBlob( DRAROVEL_Shape _shp, int _srsId )
    {
      object wkb = null ;
      _shp.ExportToWKB( ref wkb ) ;
      byte[] body = (byte[])wkb ;
      bool empty = _shp.GetNumPoints() == 0 ;
      int env = ( empty || _shp.ShapeType == DRAROVEL_ShapeType.Point ) ? 0 : 1 ;

      byte[] res = new byte[ 8 + ENVELOPE_SIZE[env] + body.Length ] ;
      res[0] = (byte)'G' ;
      res[1] = (byte)'P' ;
      res[2] = 0 ;
      res[3] = (byte)( 0x01 | ( env << 1 ) | ( empty ? 0x10 : 0 ) ) ;
      Array.Copy( BitConverter.GetBytes( _srsId ), 0, res, 4, 4 ) ;
      if ( env == 1 ) {
        DRAROVEL_Extent ext = _shp.Extent ;
        double[] ev = { ext.XMin, ext.XMax, ext.YMin, ext.YMax } ;
        for ( int i = 0 ; i < ev.Length ; i++ )
          Array.Copy( BitConverter.GetBytes( ev[i] ), 0, res, 8 + 8 * i, 8 ) ;
      }
      Array.Copy( body, 0, res, 8 + ENVELOPE_SIZE[env], body.Length ) ;
      return res ;
    }

    /// <summary>
    ///   The WKB part of the GeoPackage geometry blob _blob; null for an empty geometry.
    /// </summary>
    /// <exception cref="EGIS_Exception">
    ///   GIS_RS_ERR_FILEBADFORMAT for data that is not a GeoPackage blob; GIS_RS_ERR_UNSUPPORTEDFEATURE
    ///   for an extended geometry
    /// </exception>
    internal static DRAROVEL_Bytes GpkgWkb( DRAROVEL_Bytes _blob )
    {
      if ( _blob == null || _blob.Memory == null || _blob.Size == 0 )
        return null ;
      byte[] buf = _blob.Memory ;
      int ofs = _blob.Offset ;
      if ( _blob.Size < 8 || buf[ofs] != (byte)'G' || buf[ofs + 1] != (byte)'P' )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEBADFORMAT ), "GPKG", 0 ) ;
      int flags = buf[ofs + 3] ;
      if ( ( flags & 0x20 ) != 0 )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), "GPKG", 0 ) ;
      int env = ( flags >> 1 ) & 0x07 ;
      if ( env >= ENVELOPE_SIZE.Length )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEBADFORMAT ), "GPKG", 0 ) ;
      int hdr = 8 + ENVELOPE_SIZE[env] ;
      if ( ( flags & 0x10 ) != 0 || hdr >= _blob.Size )
        return null ;
      return new DRAROVEL_Bytes( buf, ofs + hdr, _blob.Size - hdr ) ;
    }

    /// <summary>Geometry type name of gpkg_geometry_columns for the layer's shape type.</summary>
    internal static string gpkgTypeName( DRAROVEL_ShapeType _type )
    {
      switch ( _type ) {
        case DRAROVEL_ShapeType.Point      : return "POINT" ;
        case DRAROVEL_ShapeType.MultiPoint : return "MULTIPOINT" ;
        default                            : return "GEOMETRY" ;
      }
    }

    /// <summary>Shape type of a geometry type name of gpkg_geometry_columns.</summary>
    internal static DRAROVEL_ShapeType gpkgShapeType( string _name )
    {
      switch ( LorlaRel.RTL.__Global.UpperCase( _name ?? "" ) ) {
        case "POINT"           : return DRAROVEL_ShapeType.Point ;
        case "MULTIPOINT"      : return DRAROVEL_ShapeType.MultiPoint ;
        case "LINESTRING"      :
        case "MULTILINESTRING" :
        case "CURVE"           :
        case "MULTICURVE"      : return DRAROVEL_ShapeType.Arc ;
        case "POLYGON"         :
        case "MULTIPOLYGON"    :
        case "SURFACE"         :
        case "MULTISURFACE"    : return DRAROVEL_ShapeType.Polygon ;
        default                : return DRAROVEL_ShapeType.Unknown ;
      }
    }

    /// <summary>Column type of a field in a GeoPackage table.</summary>
    internal static string gpkgColumnType( DRAROVEL_FieldInfo _f )
    {
      switch ( _f.FieldType ) {
        case DRAROVEL_FieldType.Number  : return _f.NewDecimal == 0 ? "INTEGER" : "REAL" ;
        case DRAROVEL_FieldType.Float   : return "REAL" ;
        case DRAROVEL_FieldType.Boolean : return "BOOLEAN" ;
        case DRAROVEL_FieldType.Date    : return "DATETIME" ;
        default                         : return _f.NewWidth > 0 ? String.Format( "TEXT({0})", _f.NewWidth ) : "TEXT" ;
      }
    }

    #endregion

    #region hooks

    protected internal override void macroParseConfig()
    {
      base.macroParseConfig() ;
      if ( storageName != LorlaRel.RTL.__Global.UpperCase( "Gpkg" ) )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ),
                                  FSQLParameters.get_Values( "Storage" ), 0 ) ;
    }

    protected internal override void sqlTablePost( int _id )
    {
      oGisDb.sqlTablePost( _id ) ;
    }

    protected internal override void sqlTableAppend( int _id, string _table )
    {
      List<string> cols = gpkgColumns() ;
      cols.Insert( 0, FFidColumn ) ;
      StringBuilder names = new StringBuilder() ;
      StringBuilder values = new StringBuilder() ;
      for ( int i = 0 ; i < cols.Count ; i++ ) {
        if ( i > 0 ) { names.Append( ", " ) ; values.Append( ", " ) ; }
        names.Append( cols[i] ) ;
        values.Append( oGisDb.ParameterPrefix ).Append( cols[i] ) ;
      }
      oGisDb.sqlTableAppend( _id, oGisDb.sqlTablePrepared( _id ) ? ""
                                  : String.Format( "INSERT INTO {0} ({1}) VALUES ({2})", _table, names, values ) ) ;
    }

    protected internal override void sqlTableOpenWrite( int _id, string _table, string _uidCol, long _uidVal )
    {
      List<string> cols = gpkgColumns() ;
      StringBuilder sets = new StringBuilder() ;
      for ( int i = 0 ; i < cols.Count ; i++ ) {
        if ( i > 0 ) sets.Append( ", " ) ;
        sets.Append( cols[i] ).Append( '=' ).Append( oGisDb.ParameterPrefix ).Append( cols[i] ) ;
      }
      oGisDb.sqlTableOpenWrite( _id, oGisDb.sqlTablePrepared( _id ) ? ""
                                     : String.Format( "UPDATE {0} SET {1} WHERE {2}={3}{2}", _table, sets, _uidCol, oGisDb.ParameterPrefix ) ) ;
      oGisDb.sqlTableSetField( _id, _uidCol, _uidVal, 0 ) ;
    }

    /// <summary>Sets the geometry column _name to the GeoPackage blob of _shp.</summary>
    protected internal override void sqlTableSetGeometry( int _id, string _name, DRAROVEL_Shape _shp )
    {
      oGisDb.sqlTableSetGeometry( _id, _name, GpkgBlob( _shp, FSrsId ), null ) ;
    }

    /// <summary>
    ///   Reads the geometry blob of the current row of _cursor into the cursor's shape of its
    ///   type. A missing, empty or unreadable geometry leaves the cursor with no current shape.
    /// </summary>
    protected internal override void sqlQueryGetGeometry( long _uid, DRAROVEL_ShapeType _shapetype, int _cursor,
                                                          DRAROVEL_DimensionType _dim )
    {
      int size = 0 ;
      DRAROVEL_Shape shp = null ;
      cursorSql[_cursor].currShape = null ;
      DRAROVEL_Bytes blob = oGisDb.sqlQueryGetGeomPtr( FGeomColumn, "", _cursor, ref size ) ;
      try {
        try {
          shp = DRAROVEL_GeometryFactory.GisCreateShapeFromWKB( GpkgWkb( blob ), this, _uid ) ;
        }
        catch ( EGIS_Exception ) {
          shp = null ;
        }
        if ( shp == null ) return ;

        recreateCursorShape( _cursor, shp, _uid ) ;
      }
      finally {
        if ( shp != null ) shp.Dispose() ;
        oGisDb.sqlQueryUnPrepareGetGeom( _cursor ) ;
      }
    }

    protected internal override object sqlQueryGetGEOUID( int _cursor )
    {
      return oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ), _cursor ) ;
    }

    protected internal override string sqlQueryNameGEOUID( int _cursor )
    {
      return FFidColumn ;
    }

    protected internal override int bindFieldInternal( string _name, int _cursor )
    {
      return oGisDb.sqlBindField( _name, _cursor ) ;
    }

    protected internal override object getBindedFieldInternal( object _shape, int _field, int _cursor )
    {
      DRAROVEL_Shape shp = _shape as DRAROVEL_Shape ;
      if ( shp == null )
        return LorlaRel.RTL.__Global.Unassigned() ;

      if ( shp.IsEditable && macroFetchRecord( shp.Uid, _cursor ) )
        oGisDb.sqlGetBindedField( -1, true, _cursor ) ;

      bool refetch = cursorSql[_cursor].currShape == null || cursorSql[_cursor].currShape.Uid != shp.Uid ;
      if ( refetch )
        cursorSql[_cursor].currShape = GetShape( shp.Uid, _cursor ) ;
      return oGisDb.sqlGetBindedField( _field, refetch, _cursor ) ;
    }

    #endregion

    #region tables

    /// <summary>Columns a record is written to: the geometry, then the fields.</summary>
    internal List<string> gpkgColumns()
    {
      List<string> cols = new List<string>() ;
      cols.Add( FGeomColumn ) ;
      foreach ( DRAROVEL_FieldInfo f in FFields )
        if ( !f.Deleted )
          cols.Add( f.NewName ) ;
      return cols ;
    }

    internal bool isGpkgReserved( string _name )
    {
      return String.Equals( _name, FFidColumn, StringComparison.OrdinalIgnoreCase ) ||
             String.Equals( _name, FGeomColumn, StringComparison.OrdinalIgnoreCase ) ;
    }

    /// <summary>Runs the parameterised command _sql on table id ID_META with the values _values.</summary>
    internal void metaExec( string _sql, params object[] _values )
    {
      oGisDb.sqlTableOpenWrite( ID_META, _sql ) ;
      for ( int i = 0 ; i < _values.Length ; i++ ) {
        oGisDb.sqlTableCreateParam( ID_META, oGisDb.ParameterPrefix + "v" + i, DRAROVEL_DataType.Unknown, DRAROVEL_SubDataType.Unknown, 0 ) ;
        oGisDb.sqlTableSetField( ID_META, "v" + i, _values[i], 0 ) ;
      }
      oGisDb.sqlTableExec( ID_META ) ;
      oGisDb.sqlTableClose( ID_META ) ;
    }

    /// <summary>Parameter names v0..v(n-1) for metaExec.</summary>
    internal string metaParams( int _count )
    {
      StringBuilder sb = new StringBuilder() ;
      for ( int i = 0 ; i < _count ; i++ ) {
        if ( i > 0 ) sb.Append( ", " ) ;
        sb.Append( oGisDb.ParameterPrefix ).Append( 'v' ).Append( i ) ;
      }
      return sb.ToString() ;
    }

    /// <summary>True when the query _sql on cursor 1 gives a row whose column _col is _value (any case).</summary>
    internal bool metaHas( string _sql, string _col, object _value )
    {
      const int cursor = 1 ;
      oGisDb.sqlQueryOpen( _sql, cursor ) ;
      try {
        while ( !oGisDb.sqlQueryEof( cursor ) ) {
          if ( String.Equals( Convert.ToString( oGisDb.sqlQueryGetField( _col, cursor ), CultureInfo.InvariantCulture ),
                              Convert.ToString( _value, CultureInfo.InvariantCulture ), StringComparison.OrdinalIgnoreCase ) )
            return true ;
          oGisDb.sqlQueryMoveNext( cursor ) ;
        }
        return false ;
      }
      finally {
        oGisDb.sqlQueryClose( cursor ) ;
      }
    }

    /// <summary>
    ///   Creates the GeoPackage tables the file lacks (with the three spatial reference systems
    ///   every GeoPackage holds), that of the layer's coordinate system, and the features table
    ///   with its contents and geometry column rows.
    /// </summary>
    protected internal override void macroTableCreate()
    {
      oGisDb.sqlExec( "PRAGMA application_id = " + GPKG_APPLICATION_ID.ToString( CultureInfo.InvariantCulture ) ) ;
      oGisDb.sqlExec( "PRAGMA user_version = " + GPKG_USER_VERSION.ToString( CultureInfo.InvariantCulture ) ) ;
      oGisDb.sqlExec( "CREATE TABLE IF NOT EXISTS gpkg_spatial_ref_sys (srs_name TEXT NOT NULL, " +
                      "srs_id INTEGER NOT NULL PRIMARY KEY, organization TEXT NOT NULL, " +
                      "organization_coordsys_id INTEGER NOT NULL, definition TEXT NOT NULL, description TEXT)" ) ;
      oGisDb.sqlExec( "CREATE TABLE IF NOT EXISTS gpkg_contents (table_name TEXT NOT NULL PRIMARY KEY, " +
                      "data_type TEXT NOT NULL, identifier TEXT UNIQUE, description TEXT DEFAULT '', " +
                      "last_change DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%dT%H:%M:%fZ','now')), " +
                      "min_x DOUBLE, min_y DOUBLE, max_x DOUBLE, max_y DOUBLE, srs_id INTEGER, " +
                      "CONSTRAINT fk_gc_r_srs_id FOREIGN KEY (srs_id) REFERENCES gpkg_spatial_ref_sys(srs_id))" ) ;
      oGisDb.sqlExec( "CREATE TABLE IF NOT EXISTS gpkg_geometry_columns (table_name TEXT NOT NULL, " +
                      "column_name TEXT NOT NULL, geometry_type_name TEXT NOT NULL, srs_id INTEGER NOT NULL, " +
                      "z TINYINT NOT NULL, m TINYINT NOT NULL, CONSTRAINT pk_geom_cols PRIMARY KEY (table_name, column_name), " +
                      "CONSTRAINT fk_gc_tn FOREIGN KEY (table_name) REFERENCES gpkg_contents(table_name), " +
                      "CONSTRAINT fk_gc_srs FOREIGN KEY (srs_id) REFERENCES gpkg_spatial_ref_sys (srs_id))" ) ;

      string ins = "INSERT INTO gpkg_spatial_ref_sys (srs_name, srs_id, organization, organization_coordsys_id, definition, description) " +
                   "VALUES (" + metaParams( 6 ) + ")" ;
      const string srs = "SELECT srs_id FROM gpkg_spatial_ref_sys" ;
      if ( !metaHas( srs, "srs_id", -1 ) )
        metaExec( ins, "Undefined cartesian SRS", -1, "NONE", -1, "undefined", "undefined cartesian coordinate reference system" ) ;
      if ( !metaHas( srs, "srs_id", 0 ) )
        metaExec( ins, "Undefined geographic SRS", 0, "NONE", 0, "undefined", "undefined geographic coordinate reference system" ) ;
      if ( !metaHas( srs, "srs_id", 4326 ) )
        metaExec( ins, "WGS 84 geodetic", 4326, "EPSG", 4326, DRAROVEL_CSFactory.ByEPSG( 4326 ).FullWKT,
                  "longitude/latitude coordinates in decimal degrees on the WGS 84 spheroid" ) ;
      FSrsId = CS == null ? 0 : Math.Max( 0, CS.EPSG ) ;
      if ( !metaHas( srs, "srs_id", FSrsId ) )
        metaExec( ins, CS.Name, FSrsId, "EPSG", FSrsId, CS.FullWKT, "" ) ;

      StringBuilder sb = new StringBuilder() ;
      sb.Append( "CREATE TABLE " ).Append( FCurrTable ).Append( " (" ).Append( FFidColumn )
        .Append( " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, " ).Append( FGeomColumn ).Append( ' ' )
        .Append( gpkgTypeName( DefaultShapeType ) ) ;
      foreach ( DRAROVEL_FieldInfo f in FFields )
        if ( !f.Deleted )
          sb.Append( ", " ).Append( f.NewName ).Append( ' ' ).Append( gpkgColumnType( f ) ) ;
      sb.Append( ')' ) ;
      oGisDb.sqlExec( sb.ToString() ) ;

      metaExec( "INSERT INTO gpkg_contents (table_name, data_type, identifier, srs_id) VALUES (" + metaParams( 4 ) + ")",
                FCurrTable, "features", FCurrTable, FSrsId ) ;
      metaExec( "INSERT INTO gpkg_geometry_columns (table_name, column_name, geometry_type_name, srs_id, z, m) VALUES (" +
                metaParams( 6 ) + ")",
                FCurrTable, FGeomColumn, gpkgTypeName( DefaultShapeType ), FSrsId,
                DefaultDimension == DRAROVEL_DimensionType.XYZ || DefaultDimension == DRAROVEL_DimensionType.XYZM ? 2 : 0,
                DefaultDimension == DRAROVEL_DimensionType.XYM || DefaultDimension == DRAROVEL_DimensionType.XYZM ? 2 : 0 ) ;
      FTableExists = true ;
    }

    /// <summary>
    ///   Creates the table with the fields of _layer when there is none yet, else adds the
    ///   columns of the fields added since the table was read or written.
    /// </summary>
    protected internal override void macroTableAlter( DRAROVEL_LayerVector _layer )
    {
      if ( !FTableExists ) {
        macroTableCreate() ;
        return ;
      }
      foreach ( DRAROVEL_FieldInfo f in _layer.Fields )
        if ( !f.Deleted && !f.Saved )
          oGisDb.sqlExec( String.Format( "ALTER TABLE {0} ADD COLUMN {1} {2}", FCurrTable, f.NewName, gpkgColumnType( f ) ) ) ;
    }

    /// <summary>
    ///   Reads the layer's rows of gpkg_geometry_columns and gpkg_spatial_ref_sys (geometry
    ///   column, shape type, dimension, coordinate system), then the features table: its columns
    ///   become the fields, each row with a geometry a shape. A row whose geometry cannot be read
    ///   is left out.
    /// </summary>
    protected internal override void macroQueryStructure()
    {
      const int meta = 1 ;
      bool found = false ;
      oGisDb.sqlQueryOpen( "SELECT * FROM gpkg_geometry_columns", meta ) ;
      try {
        while ( !oGisDb.sqlQueryEof( meta ) ) {
          if ( String.Equals( Convert.ToString( oGisDb.sqlQueryGetField( "table_name", meta ) ), FCurrTable,
                              StringComparison.OrdinalIgnoreCase ) ) {
            found = true ;
            FGeomColumn = Convert.ToString( oGisDb.sqlQueryGetField( "column_name", meta ) ) ;
            DefaultShapeType = gpkgShapeType( Convert.ToString( oGisDb.sqlQueryGetField( "geometry_type_name", meta ) ) ) ;
            FSrsId = Convert.ToInt32( oGisDb.sqlQueryGetField( "srs_id", meta ), CultureInfo.InvariantCulture ) ;
            bool z = Convert.ToInt32( oGisDb.sqlQueryGetField( "z", meta ), CultureInfo.InvariantCulture ) != 0 ;
            bool m = Convert.ToInt32( oGisDb.sqlQueryGetField( "m", meta ), CultureInfo.InvariantCulture ) != 0 ;
            DefaultDimension = z ? ( m ? DRAROVEL_DimensionType.XYZM : DRAROVEL_DimensionType.XYZ )
                                 : ( m ? DRAROVEL_DimensionType.XYM : DRAROVEL_DimensionType.XY ) ;
            break ;
          }
          oGisDb.sqlQueryMoveNext( meta ) ;
        }
      }
      finally {
        oGisDb.sqlQueryClose( meta ) ;
      }
      if ( !found )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_FILEBADFORMAT ), FCurrTable, 0 ) ;

      oGisDb.sqlQueryOpen( "SELECT * FROM gpkg_spatial_ref_sys", meta ) ;
      try {
        while ( !oGisDb.sqlQueryEof( meta ) ) {
          if ( Convert.ToInt32( oGisDb.sqlQueryGetField( "srs_id", meta ), CultureInfo.InvariantCulture ) == FSrsId ) {
            string org = Convert.ToString( oGisDb.sqlQueryGetField( "organization", meta ) ) ;
            int code = Convert.ToInt32( oGisDb.sqlQueryGetField( "organization_coordsys_id", meta ), CultureInfo.InvariantCulture ) ;
            string def = Convert.ToString( oGisDb.sqlQueryGetField( "definition", meta ) ) ;
            if ( String.Equals( org, "EPSG", StringComparison.OrdinalIgnoreCase ) && code > 0 )
              SetCSByEPSG( code ) ;
            else if ( !LorlaRel.RTL.__Global.IsStringEmpty( def ) && !String.Equals( def, "undefined", StringComparison.OrdinalIgnoreCase ) )
              SetCSByWKT( def ) ;
            break ;
          }
          oGisDb.sqlQueryMoveNext( meta ) ;
        }
      }
      finally {
        oGisDb.sqlQueryClose( meta ) ;
      }

      const int cursor = 0 ;
      FItems.Clear() ;
      FFields.Clear() ;
      FStoredUids.Clear() ;
      FLastUid = 0 ;

      oGisDb.sqlQueryOpen( "SELECT * FROM " + FCurrTable, cursor ) ;
      FTableExists = true ;
      oGisDb.sqlQueryStructure( FCurrTable, FFidColumn, ( _uidName, _name, _type, _width, _decimal, _saved, _binary ) => {
        if ( isGpkgReserved( _name ) || FindField( _name ) >= 0 ) return ;
        AddFieldInternal( _name, _type, _width, _decimal ) ;
        FFields[ FFields.Count - 1 ].Saved = _saved ;
      } ) ;

      int[] bound = new int[ FFields.Count ] ;
      for ( int i = 0 ; i < FFields.Count ; i++ )
        bound[i] = bindFieldInternal( FFields[i].NewName, cursor ) ;

      while ( !oGisDb.sqlQueryEof( cursor ) ) {
        long uid = Convert.ToInt64( sqlQueryGetGEOUID( cursor ), CultureInfo.InvariantCulture ) ;
        FStoredUids.Add( uid ) ;
        if ( uid > FLastUid ) FLastUid = uid ;

        cursorSql[cursor].currShape = null ;
        sqlQueryGetGeometry( uid, DefaultShapeType, cursor, DefaultDimension ) ;
        DRAROVEL_Shape cur = cursorSql[cursor].currShape ;
        if ( cur != null ) {
          DRAROVEL_Shape shp = copyShape( cur, uid ) ;
          for ( int i = 0 ; i < FFields.Count ; i++ ) {
            object v = getBindedFieldInternal( cur, bound[i], cursor ) ;
            shp.FValues.Add( v is DBNull ? null : v ) ;
          }
          FItems.Add( shp ) ;
        }
        oGisDb.sqlQueryMoveNext( cursor ) ;
      }
      oGisDb.sqlQueryClose( cursor ) ;
    }

    /// <summary>Writes _shp: a row of a new shape is appended, that of a stored one rewritten.</summary>
    protected internal override void macroShapeUpdate( DRAROVEL_Shape _shp, bool _import )
    {
      if ( FStoredUids.Contains( _shp.Uid ) )
        sqlTableOpenWrite( ID_TABLE, FCurrTable, FFidColumn, _shp.Uid ) ;
      else {
        sqlTableAppend( ID_TABLE, FCurrTable ) ;
        oGisDb.sqlTableSetField( ID_TABLE, FFidColumn, _shp.Uid, 0 ) ;
      }
      sqlTableSetGeometry( ID_TABLE, FGeomColumn, _shp ) ;
      foreach ( DRAROVEL_FieldInfo f in FFields ) {
        if ( f.Deleted ) continue ;
        object v = _shp.GetFieldEx( f.NewName ) ;
        if ( v is DateTime )   // GeoPackage DATETIME: ISO 8601 text
          v = ( (DateTime)v ).ToString( "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture ) ;
        oGisDb.sqlTableSetField( ID_TABLE, f.NewName, v is DBNull ? null : v, f.NewWidth ) ;
      }
      sqlTablePost( ID_TABLE ) ;
      FStoredUids.Add( _shp.Uid ) ;
    }

    /// <summary>Deletes the row of the shape _uid.</summary>
    protected internal override void macroShapeDelete( long _uid )
    {
      metaExec( String.Format( "DELETE FROM {0} WHERE {1}={2}", FCurrTable, FFidColumn, metaParams( 1 ) ), _uid ) ;
      FStoredUids.Remove( _uid ) ;
    }

    /// <summary>
    ///   Ends writing: the contents row of the layer gets its extent and the time of the change,
    ///   then the transaction is committed.
    /// </summary>
    protected internal override void macroUpdateEnd()
    {
      DRAROVEL_Extent ext = Extent ;
      bool has = ext.XMin <= ext.XMax && ext.YMin <= ext.YMax ;
      metaExec( "UPDATE gpkg_contents SET min_x=" + metaParams( 1 ) + ", min_y=" + oGisDb.ParameterPrefix + "v1, max_x=" +
                oGisDb.ParameterPrefix + "v2, max_y=" + oGisDb.ParameterPrefix + "v3, last_change=" + oGisDb.ParameterPrefix +
                "v4 WHERE table_name=" + oGisDb.ParameterPrefix + "v5",
                has ? (object)ext.XMin : null, has ? (object)ext.YMin : null,
                has ? (object)ext.XMax : null, has ? (object)ext.YMax : null,
                DateTime.UtcNow.ToString( "yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture ), FCurrTable ) ;
      base.macroUpdateEnd() ;
    }

    #endregion

    public new abstract class MetaClass : DRAROVEL_LayerSqlAbstract.MetaClass
    {
      protected internal MetaClass()
      {
      }
    }
  }
}
