/*
 * Connects the SQL layer to a PostgreSQL server through libpq and keeps each query result in
 * memory. Every statement goes through execute. It copies parameter values into unmanaged buffers,
 * runs PQexecParams with text results and, when given a cursor, fills it with column names, types,
 * type modifiers and converted row values before the native buffers are released. Table commands
 * live in the slots of pgTables: sqlTableSetField collects named values, and sqlTableExec rewrites
 * ":NAME" markers into $n positions before running. Query cursors live in pgCursors, which
 * cursorOpen grows, and transactions are plain BEGIN, COMMIT and ROLLBACK statements guarded by
 * FInTransaction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Internal;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   PostgreSQL database connection of the SQL layers through the PostgreSQL client library
  ///   (libpq). The settings give the connection string by the key "LIBPQ". A query is read
  ///   whole into its cursor; the commands of a table id take their values as parameters named
  ///   by ParameterPrefix (":NAME"), sent to the server as $1, $2… in the order they are first
  ///   set; binary values are sent as binary parameters.
  /// </summary>
  public class DRAROVEL_DbLibpq : DRAROVEL_DbAbstract
  {
    const string LIBPQ = "libpq" ;

    /// <summary>
    /// Result format 0 is passed by execute, so every column value comes back as text and is
    /// converted by value; a zero pointer in _paramValues sends that parameter as SQL NULL.
    /// </summary>
    [DllImport( LIBPQ )] static extern IntPtr PQexecParams( IntPtr _conn, byte[] _command, int _nParams, IntPtr _paramTypes,
                                                            IntPtr[] _paramValues, int[] _paramLengths, int[] _paramFormats,
                                                            int _resultFormat ) ;
    [DllImport( LIBPQ )] static extern int    PQntuples( IntPtr _res ) ;
    [DllImport( LIBPQ )] static extern int    PQnfields( IntPtr _res ) ;
    [DllImport( LIBPQ )] static extern IntPtr PQfname( IntPtr _res, int _col ) ;
    [DllImport( LIBPQ )] static extern uint   PQftype( IntPtr _res, int _col ) ;
    [DllImport( LIBPQ )] static extern int    PQfmod( IntPtr _res, int _col ) ;
    [DllImport( LIBPQ )] static extern IntPtr PQgetvalue( IntPtr _res, int _row, int _col ) ;
    [DllImport( LIBPQ )] static extern int    PQgetlength( IntPtr _res, int _row, int _col ) ;
    [DllImport( LIBPQ )] static extern int    PQgetisnull( IntPtr _res, int _row, int _col ) ;

    // type oids of the columns read
    const uint OID_BOOL = 16, OID_BYTEA = 17, OID_INT8 = 20, OID_INT2 = 21, OID_INT4 = 23,
               OID_FLOAT4 = 700, OID_FLOAT8 = 701, OID_NUMERIC = 1700, OID_DATE = 1082,
               OID_TIMESTAMP = 1114, OID_TIMESTAMPTZ = 1184, OID_BPCHAR = 1042, OID_VARCHAR = 1043 ;

    /// <summary>A query result read whole: column names and types, rows of values.</summary>
    internal class T_CursorLibpq
    {
      /// <summary>
      /// Kept across sqlQueryClose, which replaces the cursor but copies this flag.
      /// </summary>
      internal bool           InUse ;
      internal List<string>   Names = new List<string>() ;
      internal List<uint>     Types = new List<uint>() ;
      /// <summary>
      /// Type modifiers per column; sqlQueryStructure decodes lengths, precision and scale from
      /// them.
      /// </summary>
      internal List<int>      Mods  = new List<int>() ;
      internal List<object[]> Rows  = new List<object[]>() ;
      /// <summary>
      /// Index of the current row into Rows; Eof once it reaches Rows.Count.
      /// </summary>
      internal int            Row ;
    }

    /// <summary>A prepared command of a table id and its parameter values by name.</summary>
    internal class T_TableLibpq
    {
      internal string       Command ;
      /// <summary>
      /// Parameter names without the prefix, in first-seen order; position i becomes $ (i+1), and
      /// Values is kept the same length.
      /// </summary>
      internal List<string> Names  = new List<string>() ;
      internal List<object> Values = new List<object>() ;
    }

    internal PgSqlNativeConnection pgConnection ;
    /// <summary>
    /// One slot per table id, so _id must be 0 to 2; a null slot means no command is prepared.
    /// </summary>
    internal readonly T_TableLibpq[] pgTables = new T_TableLibpq[3] ;
    /// <summary>
    /// Grown only by cursorOpen; a query on a cursor index past its end cannot be stored.
    /// </summary>
    internal T_CursorLibpq[] pgCursors = new T_CursorLibpq[0] ;
    /// <summary>
    /// Message of the last EGIS_Exception raised inside execute; it is not cleared on success.
    /// </summary>
    internal string pgLastError = "" ;

    public DRAROVEL_DbLibpq()
    {
      FParameterPrefix = ":" ;
      // Cursors 0 and 1 exist from the start, so sqlQueryOpen can use them without cursorOpen.
      for ( int i = 0 ; i <= 1 ; i++ )
        cursorOpen( i ) ;
    }

    #region libpq

    internal IntPtr handle()
    {
      // Throws rather than passing a zero handle to libpq when sqlConnect has not run or the
      // connection is gone.
      if ( pgConnection == null || pgConnection.GetConnection() == IntPtr.Zero )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_SERVER_ERROR ), "not connected", 0 ) ;
      return pgConnection.GetConnection() ;
    }

    static string text( IntPtr _res, int _row, int _col )
    {
      // The length is taken from libpq rather than scanning for a terminator, so all bytes of the
      // text value are decoded as UTF-8.
      int len = PQgetlength( _res, _row, _col ) ;
      byte[] buf = new byte[ len ] ;
      Marshal.Copy( PQgetvalue( _res, _row, _col ), buf, 0, len ) ;
      return Encoding.UTF8.GetString( buf ) ;
    }

    /// <summary>A value of a text result as its .NET value by the column type.</summary>
    static object value( string _s, uint _type )
    {
      // Unlisted type oids come back as the raw string, so their text is kept as the server sent
      // it.
      switch ( _type ) {
        // Text-format booleans come back as "t" or "f"; anything else reads as false.
        case OID_BOOL    : return _s == "t" ;
        case OID_INT2    : return Int16.Parse( _s, CultureInfo.InvariantCulture ) ;
        case OID_INT4    : return Int32.Parse( _s, CultureInfo.InvariantCulture ) ;
        case OID_INT8    : return Int64.Parse( _s, CultureInfo.InvariantCulture ) ;
        case OID_FLOAT4  :
        case OID_FLOAT8  : return Double.Parse( _s, CultureInfo.InvariantCulture ) ;
        case OID_NUMERIC : return Decimal.Parse( _s, NumberStyles.Float, CultureInfo.InvariantCulture ) ;
        case OID_DATE    :
        case OID_TIMESTAMP :
        case OID_TIMESTAMPTZ : return DateTime.Parse( _s, CultureInfo.InvariantCulture ) ;
        case OID_BYTEA   :
          // Hex-escaped bytea starts with "\x"; other text is returned as its UTF-8 bytes without
          // unescaping.
          if ( !_s.StartsWith( "\\x" ) ) return Encoding.UTF8.GetBytes( _s ) ;
          // Two hex digits per byte after the prefix: "\x0aff" has length 6, giving (6-2)/2 = 2
          // bytes, 0x0a and 0xff.
          byte[] b = new byte[ ( _s.Length - 2 ) / 2 ] ;
          for ( int i = 0 ; i < b.Length ; i++ )
            b[i] = Byte.Parse( _s.Substring( 2 + 2 * i, 2 ), NumberStyles.HexNumber, CultureInfo.InvariantCulture ) ;
          return b ;
        default          : return _s ;
      }
    }

    /// <summary>
    ///   Runs _sql with the parameter values _values (binary for byte arrays, else text);
    ///   the result goes to _cursor when it is not null.
    /// </summary>
    internal void execute( string _sql, List<object> _values, T_CursorLibpq _cursor )
    {
      if ( FOnSQLExecute != null ) FOnSQLExecute( _sql ) ;
      int n = _values == null ? 0 : _values.Count ;
      IntPtr[] vals = new IntPtr[ n ] ;
      int[] lens = new int[ n ] ;
      int[] fmts = new int[ n ] ;
      IntPtr res = IntPtr.Zero ;
      try {
        for ( int i = 0 ; i < n ; i++ ) {
          object v = _values[i] ;
          // The slot keeps a zero pointer, length 0 and format 0, so the value is sent as SQL
          // NULL.
          if ( v == null || v is DBNull || LorlaRel.RTL.__Global.VarIsEmpty( v ) ) continue ;
          byte[] b ;
          // Format 1 marks a binary parameter; its length must be exact because the data may hold
          // zero bytes.
          if ( v is byte[] ) { b = (byte[])v ; fmts[i] = 1 ; }
          else {
            // Booleans go as "t"/"f" and DateTime as an invariant timestamp with milliseconds, so
            // the server reads them whatever the local culture is.
            string s = v is bool ? ( (bool)v ? "t" : "f" )
                     : v is DateTime ? ( (DateTime)v ).ToString( "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture )
                     : Convert.ToString( v, CultureInfo.InvariantCulture ) ;
            // A terminating zero byte is appended because text parameters are read as C strings;
            // the length below leaves it out.
            b = Encoding.UTF8.GetBytes( s + "\0" ) ;
          }
          lens[i] = fmts[i] == 1 ? b.Length : b.Length - 1 ;
          // At least one byte is allocated so an empty byte array still gets a real buffer.
          vals[i] = Marshal.AllocHGlobal( Math.Max( 1, b.Length ) ) ;
          Marshal.Copy( b, 0, vals[i], b.Length ) ;
        }
        res = PQexecParams( handle(), Encoding.UTF8.GetBytes( _sql + "\0" ), n, IntPtr.Zero, vals, lens, fmts, 0 ) ;
        // Placed before the cursor check so failures of commands without a result also raise.
        pgConnection.checkResult( res, _sql ) ;
        if ( _cursor == null ) return ;
        int cols = PQnfields( res ) ;
        for ( int c = 0 ; c < cols ; c++ ) {
          _cursor.Names.Add( __Global.u9t( PQfname( res, c ) ) ) ;
          _cursor.Types.Add( PQftype( res, c ) ) ;
          _cursor.Mods.Add( PQfmod( res, c ) ) ;
        }
        int rows = PQntuples( res ) ;
        for ( int r = 0 ; r < rows ; r++ ) {
          object[] row = new object[ cols ] ;
          for ( int c = 0 ; c < cols ; c++ )
            row[c] = PQgetisnull( res, r, c ) != 0 ? (object)DBNull.Value : value( text( res, r, c ), _cursor.Types[c] ) ;
          _cursor.Rows.Add( row ) ;
        }
      }
      catch ( EGIS_Exception e ) {
        // Only EGIS_Exception updates pgLastError; other exceptions pass through and leave the
        // message unchanged.
        pgLastError = e.Message ;
        throw ;
      }
      finally {
        // The finally block runs on success and on failure, so the parameter buffers are freed
        // even when the call throws.
        __Global.t6f( res ) ;
        foreach ( IntPtr p in vals )
          if ( p != IntPtr.Zero ) Marshal.FreeHGlobal( p ) ;
      }
    }

    #endregion

    #region connection and transactions

    /// <inheritdoc/>
    public override void sqlConnect( String _folder, LorlaRel.RTL.TStrings _sqlParameters )
    {
      // A missing or empty LIBPQ entry throws before the current connection is touched.
      string conn = _sqlParameters.get_Values( "LIBPQ" ) ;
      if ( LorlaRel.RTL.__Global.IsStringEmpty( conn ) )
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ), "LIBPQ", 0 ) ;
      // Any earlier connection is released first, so reconnecting does not leave the old one open.
      sqlDisconnect() ;
      pgConnection = new PgSqlNativeConnection() ;
      // Every settings line, not only LIBPQ, is handed to the native connection.
      for ( int i = 0 ; i < _sqlParameters.Count ; i++ )
        pgConnection.Params.Add( _sqlParameters[i] ) ;
      pgConnection.Open() ;
      pgConnection.setClientEncoding() ;
      // A dialect chosen earlier is kept; POSTGRESQL is only the fallback.
      if ( LorlaRel.RTL.__Global.IsStringEmpty( CurrentSQLDialect ) )
        CurrentSQLDialect = "POSTGRESQL" ;
    }

    /// <inheritdoc/>
    public override void sqlDisconnect()
    {
      if ( pgConnection == null ) return ;
      object o = pgConnection ;
      LorlaRel.RTL.__Global.FreeObject( ref o ) ;
      pgConnection = null ;
    }

    internal bool FInTransaction ;

    internal void begin( bool _option )
    {
      // Nested starts are ignored while a transaction is open, and nothing happens without a
      // connection; the flag is set only after BEGIN succeeds.
      if ( !_option || FInTransaction || pgConnection == null ) return ;
      sqlExec( "BEGIN" ) ;
      FInTransaction = true ;
    }

    internal void commit( bool _option )
    {
      if ( !_option || !FInTransaction ) return ;
      // The flag is cleared before COMMIT runs, so a failing COMMIT still leaves the object
      // outside a transaction.
      FInTransaction = false ;
      sqlExec( "COMMIT" ) ;
    }

    public override void sqlTransactUpdateStart()         { begin( options.UpdateTransact ) ; }
    public override void sqlTransactUpdateCommit()        { commit( options.UpdateTransact ) ; }
    public override void sqlTransactRestructStart()       { begin( options.RestructTransact ) ; }
    public override void sqlTransactRestructCommit()      { commit( options.RestructTransact ) ; }
    public override void sqlTransactGlobalUpdateStart()   { begin( options.GlobalUpdateTransact ) ; }
    public override void sqlTransactGlobalUpdateCommit()  { commit( options.GlobalUpdateTransact ) ; }

    /// <inheritdoc/>
    public override void sqlTransactRollback()
    {
      if ( !FInTransaction ) return ;
      // Cleared first, as in commit, so a failed ROLLBACK does not leave the flag set.
      FInTransaction = false ;
      sqlExec( "ROLLBACK" ) ;
    }

    /// <inheritdoc/>
    public override void sqlExec( String _command )
    {
      // An empty command is skipped instead of being sent to the server.
      if ( LorlaRel.RTL.__Global.IsStringEmpty( _command ) ) return ;
      execute( _command, null, null ) ;
    }

    #endregion

    #region tables

    /// <summary>The command text of table _id with its ":NAME" parameters as $n.</summary>
    internal string numbered( T_TableLibpq _t )
    {
      // Markers are matched case-insensitively against Names, and a repeated name reuses its
      // position. For "VALUES (:A, :B, :a)" with no values set, this gives "$1, $2, $1". If B was
      // set first, B is $1 and A becomes $2.
      return Regex.Replace( _t.Command, Regex.Escape( ParameterPrefix ) + "([A-Za-z_][A-Za-z0-9_]*)", m => {
        int i = _t.Names.FindIndex( s => String.Equals( s, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase ) ) ;
        if ( i < 0 ) {
          // A marker with no value yet gets a null entry, which execute sends as SQL NULL.
          _t.Names.Add( m.Groups[1].Value ) ;
          _t.Values.Add( null ) ;
          i = _t.Names.Count - 1 ;
        }
        return "$" + ( i + 1 ).ToString( CultureInfo.InvariantCulture ) ;
      } ) ;
    }

    internal void prepare( Int32 _id, String _query )
    {
      if ( FOnSQLExecute != null ) FOnSQLExecute( _query ) ;
      // An empty query keeps an already prepared command and its values; any other query replaces
      // the slot and drops values set before.
      if ( LorlaRel.RTL.__Global.IsStringEmpty( _query ) && pgTables[_id] != null ) return ;
      pgTables[_id] = new T_TableLibpq { Command = _query } ;
    }

    /// <summary>
    /// Reading through table ids is not used; sqlTableEof is always true.
    /// </summary>
    public override void sqlTableOpenRead( Int32 _id, String _query ) { }

    public override void sqlTableOpenWrite( Int32 _id, String _query ) { prepare( _id, _query ) ; }

    /// <summary>A command already prepared for _id is kept (append reuses it row after row).</summary>
    public override void sqlTableAppend( Int32 _id, String _query )
    {
      // Only the first append prepares, so later rows reuse the command and the values set earlier
      // until the slot is closed.
      if ( pgTables[_id] == null ) prepare( _id, _query ) ;
    }

    public override bool sqlTablePrepared( Int32 _id ) { return pgTables[_id] != null ; }

    /// <inheritdoc/>
    public override void sqlTableExec( Int32 _id )
    {
      T_TableLibpq t = pgTables[_id] ;
      if ( t == null ) return ;
      // Rewritten on each run, so names set after preparing still get positions; all collected
      // values are sent, in Names order.
      string sql = numbered( t ) ;
      execute( sql, t.Values, null ) ;
    }

    /// <summary>Runs the command of _id; outside batch mode it is freed after.</summary>
    public override void sqlTablePost( Int32 _id )
    {
      sqlTableExec( _id ) ;
      // Outside batch mode the slot is emptied, so the next append prepares the command again from
      // its query.
      if ( !InBatchMode ) sqlTableClose( _id ) ;
    }

    public override void sqlTableClose( Int32 _id ) { pgTables[_id] = null ; }

    public override Boolean sqlTableEof( Int32 _id ) { return true ; }

    public override Object sqlTableGetField( Int32 _id, String _name ) { return sqlTableGetParam( _id, _name ) ; }

    public override Object sqlTableGetParam( Int32 _id, String _name )
    {
      T_TableLibpq t = pgTables[_id] ;
      // The name is matched as given, without removing the prefix, unlike sqlTableSetField.
      int i = t == null ? -1 : t.Names.FindIndex( s => String.Equals( s, _name, StringComparison.OrdinalIgnoreCase ) ) ;
      return i < 0 ? LorlaRel.RTL.__Global.Unassigned() : t.Values[i] ;
    }

    /// <summary>Sets parameter _name (with or without the prefix) of the command of _id.</summary>
    public override void sqlTableSetField( Int32 _id, String _name, Object _val, Int32 _defSize )
    {
      T_TableLibpq t = pgTables[_id] ;
      if ( t == null || LorlaRel.RTL.__Global.IsStringEmpty( _name ) ) return ;
      // ":NAME" and "NAME" address the same parameter.
      string name = _name.StartsWith( ParameterPrefix ) ? _name.Substring( ParameterPrefix.Length ) : _name ;
      int i = t.Names.FindIndex( s => String.Equals( s, name, StringComparison.OrdinalIgnoreCase ) ) ;
      if ( i < 0 ) {
        t.Names.Add( name ) ;
        t.Values.Add( null ) ;
        i = t.Names.Count - 1 ;
      }
      // Null and empty variants are stored as null, so execute sends them as SQL NULL; _defSize is
      // not used.
      t.Values[i] = LorlaRel.RTL.__Global.VarIsNull( _val ) || LorlaRel.RTL.__Global.VarIsEmpty( _val ) ? null : _val ;
    }

    public override void sqlTableCreateParam( Int32 _id, String _name, DRAROVEL_DataType _type, DRAROVEL_SubDataType _subtype, Int32 _size )
    {
      // Creating a parameter only reserves its position with a null value; the type, subtype and
      // size are not used.
      sqlTableSetField( _id, _name, null, _size ) ;
    }

    public override void sqlTableSetGeometry( Int32 _id, string _name, Object _data, DRAROVEL_MemoryStream _blob )
    {
      sqlTableSetField( _id, _name, _data, 0 ) ;
    }

    public override void sqlTableSetGeometry( Int32 _id, string _name, Object _data )
    {
      sqlTableSetField( _id, _name, _data, 0 ) ;
    }

    public override void sqlTableSetBlob( Int32 _id, string _name, Object _data, DRAROVEL_MemoryStream _blob )
    {
      sqlTableSetField( _id, _name, _data, 0 ) ;
    }

    public override void sqlUpdateStart( Int32 _id, string _table ) { }

    public override TStringList sqlGetParams( System.Int32 _idx ) { return null ; }

    #endregion

    #region queries

    /// <inheritdoc/>
    public override void sqlQueryOpen( String _query, Int32 _cursor )
    {
      // The old result is dropped first, so a failing query leaves the cursor empty rather than
      // holding stale rows.
      sqlQueryClose( _cursor ) ;
      T_CursorLibpq c = new T_CursorLibpq { InUse = true } ;
      execute( _query, null, c ) ;
      // The result is stored only after execute has filled it without throwing.
      pgCursors[_cursor] = c ;
    }

    public override void sqlQueryClose( int _cursor )
    {
      if ( _cursor < pgCursors.Length && pgCursors[_cursor] != null )
        pgCursors[_cursor] = new T_CursorLibpq { InUse = pgCursors[_cursor].InUse } ;
    }

    public override void sqlQueryReset( Int32 _cursor ) { }

    public override void sqlQueryMoveFirst( int _cursor ) { pgCursors[_cursor].Row = 0 ; }

    public override void sqlQueryMoveNext( int _cursor ) { pgCursors[_cursor].Row++ ; }

    public override Boolean sqlQueryEof( int _cursor )
    {
      // A null cursor, as left by cursorClose, counts as at the end.
      return pgCursors[_cursor] == null || pgCursors[_cursor].Row >= pgCursors[_cursor].Rows.Count ;
    }

    public override Int32 sqlQueryGetFieldIndex( String _name, Int32 _cursor )
    {
      // Column names are matched case-insensitively; the result is -1 when no column has the name.
      return pgCursors[_cursor].Names.FindIndex( s => String.Equals( s, _name, StringComparison.OrdinalIgnoreCase ) ) ;
    }

    /// <summary>Value of column _name of the current row; Unassigned past the end or for no such column.</summary>
    public override Object sqlQueryGetField( String _name, Int32 _cursor )
    {
      return sqlQueryGetFieldById( sqlQueryGetFieldIndex( _name, _cursor ), _cursor ) ;
    }

    public override Object sqlQueryGetFieldById( int _id, int _cursor )
    {
      // Index checks come before the row read, so a missing column or a read past the end yields
      // Unassigned rather than throwing.
      if ( _id < 0 || sqlQueryEof( _cursor ) || _id >= pgCursors[_cursor].Names.Count )
        return LorlaRel.RTL.__Global.Unassigned() ;
      return pgCursors[_cursor].Rows[ pgCursors[_cursor].Row ][_id] ;
    }

    public override Object sqlGetBindedField( int _field, bool _rebindFields, int _cursor )
    {
      return sqlQueryGetFieldById( _field, _cursor ) ;
    }

    public override int sqlBindField( string _field, int _cursor ) { return sqlQueryGetFieldIndex( _field, _cursor ) ; }

    /// <summary>Reports the columns of the query open on cursor 0 as fields, by their types.</summary>
    public override void sqlQueryStructure( string _tableName, string _uidName, DRAROVEL_LayerAddFieldEvent _addFieldEvent )
    {
      // Only cursor 0 is read; _tableName is not used.
      T_CursorLibpq c = pgCursors[0] ;
      for ( int i = 0 ; i < c.Names.Count ; i++ ) {
        int mod = c.Mods[i] ;
        switch ( c.Types[i] ) {
          case OID_VARCHAR :
          case OID_BPCHAR  :
            // A varchar or bpchar modifier is the length plus 4, so varchar(50) has mod 54 and
            // gives width 50. Without a length the mod is -1, and width 1999 is used.
            _addFieldEvent( _uidName, c.Names[i], DRAROVEL_FieldType.String, mod > 4 ? mod - 4 : 1999, 0, true, 0 ) ; break ;
          case 25 :
            _addFieldEvent( _uidName, c.Names[i], DRAROVEL_FieldType.String, 1999, 0, true, 0 ) ; break ;
          case OID_INT2 :
          case OID_INT4 :
          case OID_INT8 :
            _addFieldEvent( _uidName, c.Names[i], DRAROVEL_FieldType.Number, 10, 0, true, 0 ) ; break ;
          case OID_NUMERIC :
            // Numeric mod minus 4 holds precision in the high 16 bits and scale in the low ones.
            // numeric(10,2) has mod 655366, so 655362 >> 16 = 10 and 655362 & 0xFFFF = 2. Without
            // a modifier, 20 and 6 are used.
            _addFieldEvent( _uidName, c.Names[i], DRAROVEL_FieldType.Number,
                            mod > 4 ? ( ( mod - 4 ) >> 16 ) & 0xFFFF : 20, mod > 4 ? ( mod - 4 ) & 0xFFFF : 6, true, 0 ) ; break ;
          case OID_FLOAT4 :
          case OID_FLOAT8 :
            _addFieldEvent( _uidName, c.Names[i], DRAROVEL_FieldType.Float, 0, 6, true, 0 ) ; break ;
          case OID_BOOL :
            _addFieldEvent( _uidName, c.Names[i], DRAROVEL_FieldType.Boolean, 0, 0, true, 0 ) ; break ;
          case OID_DATE :
          case OID_TIMESTAMP :
          case OID_TIMESTAMPTZ :
            // Columns of types not listed, bytea among them, are not reported as fields.
            _addFieldEvent( _uidName, c.Names[i], DRAROVEL_FieldType.Date, 0, 0, true, 0 ) ; break ;
        }
      }
    }

    /// <summary>0 when the query of _cursor has the column _field, else 1 (use _fieldEx).</summary>
    public override int sqlQueryNameGEOUID( string _field, string _fieldEx, int _cursor )
    {
      // Returns 1 when the column is missing, so the caller uses _fieldEx.
      return sqlQueryGetFieldIndex( _field, _cursor ) < 0 ? 1 : 0 ;
    }

    public override Object sqlQueryGetGEOUID( String _field, Int32 _cursor ) { return sqlQueryGetField( _field, _cursor ) ; }

    public override Object sqlQueryGetGEOUID( Int32 _index, Int32 _cursor ) { return sqlQueryGetFieldById( _index, _cursor ) ; }

    public override Object sqlQueryGetSHAPETYPE( String _field, Int32 _cursor ) { return sqlQueryGetField( _field, _cursor ) ; }

    public override Object sqlQueryGetXMIN( String _field, Int32 _cursor ) { return sqlQueryGetField( _field, _cursor ) ; }

    public override Object sqlQueryGetYMIN( String _field, Int32 _cursor ) { return sqlQueryGetField( _field, _cursor ) ; }

    public override System.IO.Stream sqlQueryGetBlob( String _name, Int32 _cursor )
    {
      // Any non-byte value, including DBNull or Unassigned, gives an empty stream rather than
      // null.
      byte[] b = sqlQueryGetField( _name, _cursor ) as byte[] ;
      DRAROVEL_MemoryStream s = new DRAROVEL_MemoryStream() ;
      if ( b != null ) s.Write( b, 0, b.Length ) ;
      // Rewound so the caller reads from the first byte.
      s.Position = 0 ;
      return s ;
    }

    public override Byte[] sqlQueryGetGeomPtr( String _field, Int32 _cursor, ref Int32 _size )
    {
      byte[] b = sqlQueryGetField( _field, _cursor ) as byte[] ;
      // _size is 0 when the field holds no byte array, and null is returned.
      _size = b == null ? 0 : b.Length ;
      return b ;
    }

    public override DRAROVEL_Bytes sqlQueryGetGeomPtr( String _field, String _fieldEx, Int32 _cursor, ref Int32 _size )
    {
      // A non-empty _fieldEx takes precedence over _field.
      byte[] b = sqlQueryGetGeomPtr( LorlaRel.RTL.__Global.IsStringEmpty( _fieldEx ) ? _field : _fieldEx, _cursor, ref _size ) ;
      return new DRAROVEL_Bytes( b, 0, _size ) ;
    }

    public override Object sqlQueryGetGeomObj( String _field, Int32 _cursor ) { return sqlQueryGetField( _field, _cursor ) ; }

    public override Object sqlQueryGetGeomVAR( String _field, String _fieldEx, Int32 _cursor, Boolean _forceValue = false )
    {
      return sqlQueryGetField( LorlaRel.RTL.__Global.IsStringEmpty( _fieldEx ) ? _field : _fieldEx, _cursor ) ;
    }

    public override void sqlQueryUnPrepareGetGeom( Int32 _cursor ) { }

    public override bool sqlQueryGeometryIsText( int _cursor ) { return false ; }

    public override void cursorOpen( int _cursor )
    {
      // The array only grows; opening a lower index replaces that cursor with an empty one.
      if ( _cursor >= pgCursors.Length )
        Array.Resize( ref pgCursors, _cursor + 1 ) ;
      pgCursors[_cursor] = new T_CursorLibpq { InUse = true } ;
    }

    public override void cursorClose( int _cursor )
    {
      if ( _cursor < pgCursors.Length )
        pgCursors[_cursor] = null ;
    }

    /// <summary>
    /// The highest cursor index ever opened, not the number of cursors in use.
    /// </summary>
    public override int getLastCursor() { return pgCursors.Length - 1 ; }

    #endregion

    /// <summary>
    ///   Writes the settings file of a new layer at _path: storage, layer and dialect; the
    ///   connection string (key LIBPQ) is for the user to add. An existing file is left as is.
    /// </summary>
    public override void sqlBuild( String _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                   String _storage, String _layerName )
    {
      // Only the settings file is written; _extent and _type are not used.
      buildSettingsFile( _path, _storage, _layerName, "POSTGRESQL", null ) ;
    }

    public override String GetLastErrorMessage() { return pgLastError ; }

    protected internal override void doDestroy()
    {
      // The native connection is released before the base class finishes destruction.
      sqlDisconnect() ;
      base.doDestroy() ;
    }

    public override DRAROVEL_DbAbstract.MetaClass GetMetaClass()
    {
      return DRAROVEL_DbLibpq.MetaClass.Instance ;
    }

    public new class MetaClass : DRAROVEL_DbAbstract.MetaClass
    {
      public static readonly DRAROVEL_DbLibpq.MetaClass Instance = new DRAROVEL_DbLibpq.MetaClass() ;

      protected internal MetaClass()
      {
      }

      public override Type ActualType()
      {
        return typeof( DRAROVEL_DbLibpq ) ;
      }

      public override Object @new()
      {
        // Each call creates an instance, so the constructor opens cursors 0 and 1 for it.
        return new DRAROVEL_DbLibpq() ;
      }
    }
  }
}
