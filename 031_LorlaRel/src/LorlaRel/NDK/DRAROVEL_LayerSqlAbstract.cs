using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Base of the SQL layers that keep a layer in one table: a uid column, the shape type, the
  ///   shape extent, the geometry column and one column per field. Opening reads the table
  ///   through cursor 0; SaveData writes the shapes changed since through the commands of table
  ///   id ID_TABLE inside one transaction. Each layer class gives the driver (oGisDb), how the
  ///   geometry is written and read, and how the commands are prepared.
  /// </summary>
  public abstract class DRAROVEL_LayerSqlAbstract : DRAROVEL_LayerVectorSqlAbstract
  {
    /// <summary>Table id of the layer's table in the driver.</summary>
    protected internal const int ID_TABLE  = 0 ;

    /// <summary>Table id of the delete command.</summary>
    protected internal const int ID_DELETE = 2 ;

    internal const string COL_UID       = "UID" ;
    internal const string COL_SHAPETYPE = "SHAPETYPE" ;
    internal const string COL_GEOMETRY  = "GEOMETRY" ;
    internal static readonly string[] COL_EXTENT = { "XMIN", "YMIN", "XMAX", "YMAX" } ;

    /// <summary>
    ///   Per cursor: the current shape and one reusable shape of each type it is read into.
    /// </summary>
    public struct T_cursorSql_LayerSql
    {
      public bool                      curInUse ;
      public DRAROVEL_Shape            currShape ;
      public DRAROVEL_ShapePoint       currPoint ;
      public DRAROVEL_ShapeMultiPoint  currMultipoint ;
      public DRAROVEL_ShapeArc         currArc ;
      public DRAROVEL_ShapePolygon     currPolygon ;
      public DRAROVEL_ShapeMultiPatch  currMultiPatch ;
    }

    protected internal T_cursorSql_LayerSql[] cursorSql = new T_cursorSql_LayerSql[0] ;

    /// <summary>Uids the table holds (read or written), so SaveData knows update from append.</summary>
    internal readonly HashSet<long> FStoredUids = new HashSet<long>() ;

    /// <summary>True once the table exists in the database.</summary>
    internal bool FTableExists ;

    #region hooks of the layer classes

    /// <summary>Writes the prepared record of table _id.</summary>
    protected internal abstract void sqlTablePost( int _id ) ;

    /// <summary>Prepares table _id for a new record of _table.</summary>
    protected internal abstract void sqlTableAppend( int _id, string _table ) ;

    /// <summary>Prepares table _id to rewrite the record of _table whose _uidCol is _uidVal.</summary>
    protected internal abstract void sqlTableOpenWrite( int _id, string _table, string _uidCol, long _uidVal ) ;

    /// <summary>Sets the geometry column _name of the prepared record to the shape _shp.</summary>
    protected internal abstract void sqlTableSetGeometry( int _id, string _name, DRAROVEL_Shape _shp ) ;

    /// <summary>
    ///   Reads the geometry of the current row of _cursor into cursorSql[_cursor].currShape
    ///   (left null when there is none).
    /// </summary>
    protected internal abstract void sqlQueryGetGeometry( long _uid, DRAROVEL_ShapeType _shapetype, int _cursor,
                                                          DRAROVEL_DimensionType _dim ) ;

    protected internal abstract object sqlQueryGetGEOUID( int _cursor ) ;

    protected internal abstract string sqlQueryNameGEOUID( int _cursor ) ;

    protected internal abstract int bindFieldInternal( string _name, int _cursor ) ;

    protected internal abstract object getBindedFieldInternal( object _shape, int _field, int _cursor ) ;

    #endregion

    #region commands

    /// <summary>Name of the uid column: 0 plain, 1 qualified by the table.</summary>
    protected internal string getCmdGEOUID( int _index )
    {
      return _index == 0 ? COL_UID : FCurrTable + "." + COL_UID ;
    }

    protected internal string getCmdGEOMETRY()
    {
      return COL_GEOMETRY ;
    }

    /// <summary>Columns a record is written to: shape type, extent, geometry, then the fields.</summary>
    internal List<string> writeColumns()
    {
      List<string> cols = new List<string>() ;
      cols.Add( COL_SHAPETYPE ) ;
      cols.AddRange( COL_EXTENT ) ;
      cols.Add( COL_GEOMETRY ) ;
      foreach ( DRAROVEL_FieldInfo f in FFields )
        if ( !f.Deleted )
          cols.Add( f.NewName ) ;
      return cols ;
    }

    /// <summary>INSERT of a record of _table, a parameter per column.</summary>
    protected internal string prepareAppendCommand( string _table )
    {
      List<string> cols = writeColumns() ;
      cols.Insert( 0, COL_UID ) ;
      StringBuilder names = new StringBuilder() ;
      StringBuilder values = new StringBuilder() ;
      for ( int i = 0 ; i < cols.Count ; i++ ) {
        if ( i > 0 ) { names.Append( ", " ) ; values.Append( ", " ) ; }
        names.Append( cols[i] ) ;
        values.Append( oGisDb.ParameterPrefix ).Append( cols[i] ) ;
      }
      return String.Format( "INSERT INTO {0} ({1}) VALUES ({2})", _table, names, values ) ;
    }

    /// <summary>UPDATE of the record of _table picked by the parameter of _uidCol.</summary>
    protected internal string prepareUpdateCommand( string _table, string _uidCol )
    {
      return prepareUpdateCmd( _table, String.Format( "{0}={1}{0}", _uidCol, oGisDb.ParameterPrefix ) ) ;
    }

    /// <summary>
    ///   Filter picking the record of the shape _uid by the uid parameter (set with the record's
    ///   values); empty for -1 (a new record).
    /// </summary>
    protected internal string prepareFilterUid( long _uid )
    {
      return _uid < 0 ? "" : String.Format( "{0}={1}{0}", COL_UID, oGisDb.ParameterPrefix ) ;
    }

    /// <summary>INSERT of a record of _table; an append writes no existing record, so _filter is not used.</summary>
    protected internal string prepareAppendCmd( string _table, string _filter )
    {
      return prepareAppendCommand( _table ) ;
    }

    /// <summary>UPDATE of the records of _table picked by _filter.</summary>
    protected internal string prepareUpdateCmd( string _table, string _filter )
    {
      List<string> cols = writeColumns() ;
      StringBuilder sets = new StringBuilder() ;
      for ( int i = 0 ; i < cols.Count ; i++ ) {
        if ( i > 0 ) sets.Append( ", " ) ;
        sets.Append( cols[i] ).Append( '=' ).Append( oGisDb.ParameterPrefix ).Append( cols[i] ) ;
      }
      return String.Format( "UPDATE {0} SET {1} WHERE {2}", _table, sets, _filter ) ;
    }

    /// <summary>The append command, for drivers whose parameters are made by macroAppendParams.</summary>
    protected internal string prepareAppendParams( string _table )
    {
      return prepareAppendCommand( _table ) ;
    }

    /// <summary>The update command, for drivers whose parameters are made by macroAppendParams.</summary>
    protected internal string prepareUpdateParams( string _table, string _uidCol )
    {
      return prepareUpdateCommand( _table, _uidCol ) ;
    }

    /// <summary>Creates the parameters of the prepared command of the layer table.</summary>
    protected internal void macroAppendParams( string _table )
    {
      string pfx = oGisDb.ParameterPrefix ;
      oGisDb.sqlTableCreateParam( ID_TABLE, pfx + COL_UID, DRAROVEL_DataType.LargeInt, DRAROVEL_SubDataType.Unknown, 0 ) ;
      oGisDb.sqlTableCreateParam( ID_TABLE, pfx + COL_SHAPETYPE, DRAROVEL_DataType.Integer, DRAROVEL_SubDataType.Unknown, 0 ) ;
      foreach ( string c in COL_EXTENT )
        oGisDb.sqlTableCreateParam( ID_TABLE, pfx + c, DRAROVEL_DataType.Float, DRAROVEL_SubDataType.Unknown, 0 ) ;
      oGisDb.sqlTableCreateParam( ID_TABLE, pfx + COL_GEOMETRY, DRAROVEL_DataType.Blob, DRAROVEL_SubDataType.Unknown, 0 ) ;
      foreach ( DRAROVEL_FieldInfo f in FFields )
        if ( !f.Deleted )
          oGisDb.sqlTableCreateParam( ID_TABLE, pfx + f.NewName, fieldDataType( f ), DRAROVEL_SubDataType.Unknown, f.NewWidth ) ;
    }

    internal static DRAROVEL_DataType fieldDataType( DRAROVEL_FieldInfo _f )
    {
      switch ( _f.FieldType ) {
        case DRAROVEL_FieldType.Number  : return _f.NewDecimal == 0 ? DRAROVEL_DataType.LargeInt : DRAROVEL_DataType.Float ;
        case DRAROVEL_FieldType.Float   : return DRAROVEL_DataType.Float ;
        case DRAROVEL_FieldType.Boolean : return DRAROVEL_DataType.Boolean ;
        case DRAROVEL_FieldType.Date    : return DRAROVEL_DataType.DateTime ;
        default                         : return DRAROVEL_DataType.String ;
      }
    }

    /// <summary>Column type of a field in the dialect of the database.</summary>
    internal string sqlColumnType( DRAROVEL_FieldInfo _f )
    {
      switch ( _f.FieldType ) {
        case DRAROVEL_FieldType.Number  :
          return _f.NewDecimal == 0 ? "INTEGER"
                                    : String.Format( "NUMERIC({0},{1})", Math.Max( _f.NewWidth, _f.NewDecimal + 1 ), _f.NewDecimal ) ;
        case DRAROVEL_FieldType.Float   : return "FLOAT" ;
        case DRAROVEL_FieldType.Boolean : return "SMALLINT" ;
        case DRAROVEL_FieldType.Date    : return ( oGisDb.IsMsSql || oGisDb.IsMsJet ) ? "DATETIME" : "TIMESTAMP" ;
        default                         : return String.Format( "VARCHAR({0})", Math.Max( 1, _f.NewWidth ) ) ;
      }
    }

    internal string sqlBlobType()
    {
      if ( oGisDb.IsMsSql      ) return "VARBINARY(MAX)" ;
      if ( oGisDb.IsPostgreSql ) return "BYTEA" ;
      if ( oGisDb.IsMsJet      ) return "LONGBINARY" ;
      return "BLOB" ;
    }

    /// <summary>Creates the layer table with its fields.</summary>
    protected internal virtual void macroTableCreate()
    {
      StringBuilder sb = new StringBuilder() ;
      sb.Append( "CREATE TABLE " ).Append( FCurrTable ).Append( " (" ).Append( COL_UID ).Append( " INTEGER NOT NULL PRIMARY KEY, " ) ;
      sb.Append( COL_SHAPETYPE ).Append( " INTEGER" ) ;
      foreach ( string c in COL_EXTENT )
        sb.Append( ", " ).Append( c ).Append( " FLOAT" ) ;
      sb.Append( ", " ).Append( COL_GEOMETRY ).Append( ' ' ).Append( sqlBlobType() ) ;
      foreach ( DRAROVEL_FieldInfo f in FFields )
        if ( !f.Deleted )
          sb.Append( ", " ).Append( f.NewName ).Append( ' ' ).Append( sqlColumnType( f ) ) ;
      sb.Append( ')' ) ;
      oGisDb.sqlExec( sb.ToString() ) ;
      FTableExists = true ;
    }

    /// <summary>
    ///   Creates the table with the fields of _layer when the layer has none yet, else adds the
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
          oGisDb.sqlExec( String.Format( "ALTER TABLE {0} ADD {1} {2}", FCurrTable, f.NewName, sqlColumnType( f ) ) ) ;
    }

    #endregion

    #region cursors

    /// <summary>
    ///   Hands out a cursor with a reusable shape of each type; cursors past 1 are opened on the
    ///   driver too.
    /// </summary>
    protected internal override int cursorOpen()
    {
      int res = base.cursorOpen() ;
      if ( res >= cursorSql.Length )
        Array.Resize( ref cursorSql, res + 1 ) ;
      cursorSql[res].curInUse       = true ;
      cursorSql[res].currShape      = null ;
      cursorSql[res].currPoint      = new DRAROVEL_ShapePoint     ( null, null, false, -1, this, DRAROVEL_DimensionType.XY ) ;
      cursorSql[res].currMultipoint = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, this, DRAROVEL_DimensionType.XY ) ;
      cursorSql[res].currArc        = new DRAROVEL_ShapeArc       ( null, null, false, -1, this, DRAROVEL_DimensionType.XY ) ;
      cursorSql[res].currPolygon    = new DRAROVEL_ShapePolygon   ( null, null, false, -1, this, DRAROVEL_DimensionType.XY ) ;
      cursorSql[res].currMultiPatch = new DRAROVEL_ShapeMultiPatch( null, null, false, -1, this, DRAROVEL_DimensionType.XY ) ;
      if ( res > 1 )
        oGisDb.cursorOpen( res ) ;
      return res ;
    }

    /// <summary>
    ///   Makes the cursor's current shape a copy of a shape read from the geometry column.
    /// </summary>
    protected void recreateCursorShape( int _cursor, DRAROVEL_Shape shp, long _uid )
    {
      switch ( shp.ShapeType ) {
        case DRAROVEL_ShapeType.Point :
          cursorSql[_cursor].currPoint.Recreate( shp, null, false, _uid, this, shp.Dimension ) ;
          cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint ;
          break ;
        case DRAROVEL_ShapeType.MultiPoint :
          cursorSql[_cursor].currMultipoint.Recreate( shp, null, false, _uid, this, shp.Dimension ) ;
          cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint ;
          break ;
        case DRAROVEL_ShapeType.Arc :
          cursorSql[_cursor].currArc.Recreate( shp, null, false, _uid, this, shp.Dimension ) ;
          cursorSql[_cursor].currShape = cursorSql[_cursor].currArc ;
          break ;
        case DRAROVEL_ShapeType.Polygon :
          cursorSql[_cursor].currPolygon.Recreate( shp, null, false, _uid, this, shp.Dimension ) ;
          cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon ;
          break ;
      }
    }

    protected internal override void cursorClose( int _cursor )
    {
      if ( _cursor < cursorSql.Length )
        cursorSql[_cursor] = new T_cursorSql_LayerSql() ;
      if ( _cursor > 1 )
        oGisDb.cursorClose( _cursor ) ;
      else
        oGisDb.sqlQueryClose( _cursor ) ;
      base.cursorClose( _cursor ) ;
    }

    /// <summary>
    ///   Moves cursor _cursor to the record _uid of the table; false when there is none.
    /// </summary>
    protected internal virtual bool macroFetchRecord( long _uid, int _cursor )
    {
      oGisDb.sqlQueryOpen( "SELECT * FROM " + FCurrTable, _cursor ) ;
      while ( !oGisDb.sqlQueryEof( _cursor ) ) {
        if ( Convert.ToInt64( sqlQueryGetGEOUID( _cursor ), CultureInfo.InvariantCulture ) == _uid )
          return true ;
        oGisDb.sqlQueryMoveNext( _cursor ) ;
      }
      return false ;
    }

    public override DRAROVEL_Shape GetShape( long _uid, int _cursor )
    {
      DRAROVEL_Shape shp = GetShape( _uid ) ;
      if ( shp != null ) return shp ;
      if ( _cursor < cursorSql.Length && cursorSql[_cursor].currShape != null && cursorSql[_cursor].currShape.Uid == _uid )
        return cursorSql[_cursor].currShape ;
      return null ;
    }

    internal static bool isReserved( string _name )
    {
      if ( String.Equals( _name, COL_UID, StringComparison.OrdinalIgnoreCase ) ||
           String.Equals( _name, COL_SHAPETYPE, StringComparison.OrdinalIgnoreCase ) ||
           String.Equals( _name, COL_GEOMETRY, StringComparison.OrdinalIgnoreCase ) )
        return true ;
      foreach ( string c in COL_EXTENT )
        if ( String.Equals( _name, c, StringComparison.OrdinalIgnoreCase ) ) return true ;
      return false ;
    }

    /// <summary>
    ///   Reads the table: its columns become the fields, each record with a geometry a shape.
    ///   A record whose geometry cannot be read is left out.
    /// </summary>
    protected internal virtual void macroQueryStructure()
    {
      const int cursor = 0 ;
      FItems.Clear() ;
      FFields.Clear() ;
      FStoredUids.Clear() ;
      FLastUid = 0 ;

      oGisDb.sqlQueryOpen( "SELECT * FROM " + FCurrTable, cursor ) ;
      FTableExists = true ;
      oGisDb.sqlQueryStructure( FCurrTable, COL_UID, ( _uidName, _name, _type, _width, _decimal, _saved, _binary ) => {
        if ( isReserved( _name ) || FindField( _name ) >= 0 ) return ;
        AddFieldInternal( _name, _type, _width, _decimal ) ;
        FFields[ FFields.Count - 1 ].Saved = _saved ;
      } ) ;

      int[] bound = new int[ FFields.Count ] ;
      for ( int i = 0 ; i < FFields.Count ; i++ )
        bound[i] = bindFieldInternal( FFields[i].NewName, cursor ) ;

      while ( !oGisDb.sqlQueryEof( cursor ) ) {
        long uid = Convert.ToInt64( sqlQueryGetGEOUID( cursor ), CultureInfo.InvariantCulture ) ;
        object st = oGisDb.sqlQueryGetSHAPETYPE( COL_SHAPETYPE, cursor ) ;
        DRAROVEL_ShapeType stype = st == null || st is DBNull
                                   ? DRAROVEL_ShapeType.Unknown
                                   : (DRAROVEL_ShapeType)Convert.ToInt32( st, CultureInfo.InvariantCulture ) ;
        FStoredUids.Add( uid ) ;
        if ( uid > FLastUid ) FLastUid = uid ;

        cursorSql[cursor].currShape = null ;
        sqlQueryGetGeometry( uid, stype, cursor, DefaultDimension ) ;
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

    /// <summary>A shape of this layer holding the geometry of _source.</summary>
    internal DRAROVEL_Shape copyShape( DRAROVEL_Shape _source, long _uid )
    {
      switch ( _source.ShapeType ) {
        case DRAROVEL_ShapeType.Point      : return new DRAROVEL_ShapePoint     ( _source, null, false, _uid, this, _source.Dimension ) ;
        case DRAROVEL_ShapeType.MultiPoint : return new DRAROVEL_ShapeMultiPoint( _source, null, false, _uid, this, _source.Dimension ) ;
        case DRAROVEL_ShapeType.Arc        : return new DRAROVEL_ShapeArc       ( _source, null, false, _uid, this, _source.Dimension ) ;
        case DRAROVEL_ShapeType.Polygon    : return new DRAROVEL_ShapePolygon   ( _source, null, false, _uid, this, _source.Dimension ) ;
        default                            : return new DRAROVEL_ShapeMultiPatch( _source, null, false, _uid, this, _source.Dimension ) ;
      }
    }

    #endregion

    #region write

    /// <summary>
    ///   Writes _shp: a record of a new shape is appended, that of a stored one rewritten.
    /// </summary>
    protected internal override void macroShapeUpdate( DRAROVEL_Shape _shp, bool _import )
    {
      if ( FStoredUids.Contains( _shp.Uid ) )
        sqlTableOpenWrite( ID_TABLE, FCurrTable, COL_UID, _shp.Uid ) ;
      else
        sqlTableAppend( ID_TABLE, FCurrTable ) ;
      oGisDb.sqlTableSetField( ID_TABLE, COL_UID, _shp.Uid, 0 ) ;
      oGisDb.sqlTableSetField( ID_TABLE, COL_SHAPETYPE, (int)_shp.ShapeType, 0 ) ;
      DRAROVEL_Extent ext = _shp.Extent ;
      double[] ev = { ext.XMin, ext.YMin, ext.XMax, ext.YMax } ;
      for ( int i = 0 ; i < COL_EXTENT.Length ; i++ )
        oGisDb.sqlTableSetField( ID_TABLE, COL_EXTENT[i], ev[i], 0 ) ;
      sqlTableSetGeometry( ID_TABLE, COL_GEOMETRY, _shp ) ;
      foreach ( DRAROVEL_FieldInfo f in FFields ) {
        if ( f.Deleted ) continue ;
        object v = _shp.GetFieldEx( f.NewName ) ;
        oGisDb.sqlTableSetField( ID_TABLE, f.NewName, v is DBNull ? null : v, f.NewWidth ) ;
      }
      sqlTablePost( ID_TABLE ) ;
      FStoredUids.Add( _shp.Uid ) ;
    }

    /// <summary>Deletes the record of the shape _uid.</summary>
    protected internal virtual void macroShapeDelete( long _uid )
    {
      oGisDb.sqlTableOpenWrite( ID_DELETE, String.Format( "DELETE FROM {0} WHERE {1}={2}{1}", FCurrTable, COL_UID, oGisDb.ParameterPrefix ) ) ;
      oGisDb.sqlTableCreateParam( ID_DELETE, oGisDb.ParameterPrefix + COL_UID, DRAROVEL_DataType.LargeInt, DRAROVEL_SubDataType.Unknown, 0 ) ;
      oGisDb.sqlTableSetField( ID_DELETE, COL_UID, _uid, 0 ) ;
      oGisDb.sqlTableExec( ID_DELETE ) ;
      oGisDb.sqlTableClose( ID_DELETE ) ;
      FStoredUids.Remove( _uid ) ;
    }

    /// <summary>
    ///   Writes the shapes added, changed or deleted since the layer was read or saved, in one
    ///   transaction; a failure rolls the whole save back and leaves the shapes as they were.
    /// </summary>
    public override void SaveData()
    {
      if ( !FIsOpened ) return ;
      macroUpdateStart() ;
      try {
        macroTableAlter( this ) ;
        foreach ( DRAROVEL_Shape shp in FItems.ToArray() ) {
          if ( !shp.IsModified ) continue ;
          if ( shp.IsDeleted ) {
            if ( FStoredUids.Contains( shp.Uid ) ) macroShapeDelete( shp.Uid ) ;
            continue ;
          }
          macroShapeUpdate( shp, false ) ;
        }
      }
      catch {
        oGisDb.sqlTableClose( ID_TABLE ) ;
        oGisDb.sqlTransactRollback() ;
        throw ;
      }
      macroUpdateEnd() ;

      SaveFieldRules() ;
      FItems.RemoveAll( s => s.IsDeleted ) ;
      foreach ( DRAROVEL_Shape shp in FItems )
        shp.FIsModified = false ;
      base.SaveData() ;
    }

    #endregion

    /// <summary>
    ///   The settings of the layer: dialect, storage and the table (the "Layer" key, else the
    ///   name of the settings file).
    /// </summary>
    protected internal virtual void macroParseConfig()
    {
      oGisDb.CurrentSQLDialect = LorlaRel.RTL.__Global.UpperCase( FSQLParameters.get_Values( "Dialect" ) ) ;
      storageName = LorlaRel.RTL.__Global.UpperCase( FSQLParameters.get_Values( "Storage" ) ) ;
      string lyr = FSQLParameters.get_Values( "Layer" ) ;
      if ( LorlaRel.RTL.__Global.IsStringEmpty( lyr ) )
        lyr = __Global.GetFileName( __Global.GetPathNoExt( Path ) ) ;
      FCurrTable = DRAROVEL_Utils.GisCanonicalSQLName( lyr ) ;
      if ( LorlaRel.RTL.__Global.IsStringEmpty( FCurrTable ) )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "Layer", 0 ) ;
    }

    protected internal override void macroConnect()
    {
      initializeConnect( false ) ;
      macroParseConfig() ;
      oGisDb.sqlConnect( oGisDb.sqlBaseFolder( this ), FSQLParameters ) ;
    }

    protected internal override void setUp()
    {
      base.setUp() ;
      macroConnect() ;
      cursorOpen() ;
      cursorOpen() ;
      macroQueryStructure() ;
      FIsModified = false ;
    }

    /// <summary>
    ///   Builds a new empty layer at _path and leaves it open; its table is created by the first
    ///   SaveData, with the fields added by then.
    /// </summary>
    public override void Build( string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim )
    {
      base.Build( _path, _extent, _type, _dim ) ;
      if ( LorlaRel.RTL.__Global.IsStringEmpty( _path ) ) return ;
      macroConnect() ;
      cursorOpen() ;
      cursorOpen() ;
      FFields.Clear() ;
      FStoredUids.Clear() ;
      FTableExists = false ;
      FIsOpened = true ;
    }

    public new abstract class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
    {
      protected internal MetaClass()
      {
      }
    }
  }
}
