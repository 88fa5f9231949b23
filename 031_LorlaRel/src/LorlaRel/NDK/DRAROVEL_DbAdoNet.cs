/*
 * Reads and writes layer data through the generic ADO.NET classes, over one shared connection.
 * sqlConnect takes the connection from a shared pool, and the Start, Commit and Rollback methods
 * manage a single transaction that new commands pick up. Reads go through numbered cursors:
 * sqlQueryOpen builds a command, sqlQueryMoveFirst runs it, and sqlQueryMoveNext and the GetField
 * methods walk the rows. Writes go through numbered table slots: sqlTableOpenWrite or
 * sqlTableAppend prepares a command, sqlTableCreateParam adds parameters, the Set methods bind
 * values, and sqlTablePost runs it. sqlQueryStructure turns the column schema of cursor 0 into
 * field events, and sqlBuild writes a config file for a new layer.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection;
using LorlaRel.RTL;
using System.Data.Common;
#pragma warning disable SYSLIB0013,IDE1006
namespace LorlaRel.NDK
{
    /// <summary>
    ///   ADO.NET layer reader.
    /// </summary>
    public class DRAROVEL_DbAdoNet : DRAROVEL_DbAbstract
    {
        /// <summary>
        /// The shared connection from sqlConnect, handed back in sqlDisconnect; every command in
        /// this class is created from it.
        /// </summary>
        internal DbConnection adoConnection ;
        /// <summary>
        /// Set by whichever Start method began a transaction last. Commands receive it only when
        /// they are created, so a command made before a Start call keeps its earlier value.
        /// </summary>
        internal DbTransaction adoTransaction;
        /// <summary>
        /// Command slots indexed by table id; the constructor allocates three. A null slot means no
        /// write or append command has been prepared for that id.
        /// </summary>
        internal DbCommand [] adoTables;
        /// <summary>
        /// Per-cursor state, grown and trimmed by cursorOpen and cursorClose. The elements are
        /// structs, so code always writes through adoCursors[i].Field; changing a local copy would
        /// leave the array unchanged.
        /// </summary>
        internal T_CursorDbAdoNet [] adoCursors;
        /// <summary>
        /// Holds the message of the last exception caught while binding geometry or blob values;
        /// GetLastErrorMessage returns it.
        /// </summary>
        internal string adoLastError      ;
        /// <summary>
        /// This always returns true, so every adoAvailable guard in this class lets execution
        /// continue.
        /// </summary>
        internal bool adoAvailable () {
            return true;
        }
        /// <summary>
        /// Stores the value through the base class; the GeometryType it sets later chooses the read
        /// path in sqlQueryGetGeomPtr.
        /// </summary>
        protected internal override void fset_GeometryType ( DRAROVEL_SubDataType _type
                                                           )
        {
            base.fset_GeometryType ( _type ) ;
        }
        /// <inheritdoc/>
        public override void sqlConnect ( String          _folder    ,
                                          LorlaRel.RTL.TStrings _sqlParameters
                                        )
        {
            if ( !adoAvailable () ) return ;
            // The "ADONET" parameter holds the connection string handed to the shared connection
            // pool.
            String conn_str = _sqlParameters.get_Values( "ADONET" ) ;
            // make DataSource path always absolute
            conn_str = sqlPathAbsolute ( _folder, conn_str, ';', "Data Source", '=' ) ;
            // The "Provider" parameter selects the ADO.NET provider, and the full parameter list
            // is passed along for any further settings.
            adoConnection  = __Global.SharedConnections().OpenADONET ( conn_str, _sqlParameters.get_Values( "Provider" ), _sqlParameters ) ;

            // The constructor sets the prefix to "@p"; these two dialects use ":" instead. The
            // prefix is used when looking up parameters in sqlTableSetField, sqlTableSetGeometry
            // and sqlTableSetBlob.
            if ( IsOracle || IsPostgreSql )
              FParameterPrefix = ":" ;
        }

        /// <inheritdoc/>
        public override void sqlDisconnect (
                                           )
        {
            if ( !adoAvailable () ) return ;
            // The connection goes back to the shared pool and is not disposed here; the
            // adoConnection field keeps its reference.
            __Global.SharedConnections().CloseADONET ( adoConnection ) ;
        }

        /// <inheritdoc/>
        public override void sqlTransactUpdateStart (
                                                    )
        {
            if ( !adoAvailable () ) return ;
            // A ReadCommitted transaction begins only when the option is on and a connection
            // exists. Otherwise adoTransaction keeps its previous value.
            if ((  options.UpdateTransact  ) && ( adoConnection != null )) {
               adoTransaction = adoConnection.BeginTransaction(IsolationLevel.ReadCommitted);
            }
        }

        /// <inheritdoc/>
        public override void sqlTransactUpdateCommit (
                                                     )
        {
            if ( !adoAvailable () ) return ;
            // The commit is guarded by the same option, so it runs only if the option is still on
            // and a transaction exists.
            if ((  options.UpdateTransact  ) && ( adoTransaction != null )) {
               adoTransaction.Commit();
            }
        }

        /// <inheritdoc/>
        public override void sqlTransactRestructStart (
                                                      )
        {
            if ( !adoAvailable () ) return ;
            // Works like the update pair above but is governed by the RestructTransact option.
            if ( options.RestructTransact && ( adoConnection != null )) {
               adoTransaction = adoConnection.BeginTransaction(IsolationLevel.ReadCommitted);
            }
        }

        /// <inheritdoc/>
        public override void sqlTransactRestructCommit (
                                                       )
        {
            if ( !adoAvailable () ) return ;
            if ( options.RestructTransact && ( adoTransaction != null )) {
               adoTransaction.Commit();
            }
        }

        /// <inheritdoc/>
        public override void sqlTransactGlobalUpdateStart (
                                                          )
        {
            if ( !adoAvailable () ) return ;
            // Works like the update pair above but is governed by the GlobalUpdateTransact option.
            if ((  options.GlobalUpdateTransact  ) && ( adoConnection != null )) {
               adoTransaction = adoConnection.BeginTransaction(IsolationLevel.ReadCommitted);
            }
        }

        /// <inheritdoc/>
        public override void sqlTransactGlobalUpdateCommit  (
                                                            )
        {
            if ( !adoAvailable () ) return ;
            if ((  options.GlobalUpdateTransact  ) && ( adoTransaction != null )) {
               adoTransaction.Commit();
            }
        }

        /// <inheritdoc/>
        public override void sqlTransactRollback (
                                                 )
        {
            if ( !adoAvailable () ) return ;
            // Rollback ignores the option flags and acts on any transaction that was begun.
            if ( adoTransaction != null ) {
               adoTransaction.Rollback();
            }
        }

        /// <inheritdoc/>
        public override void sqlQueryClose (
                                               int _cursor
                                           )
        {
            if ( !adoAvailable () ) return ;

            // EOF is set first, so field reads on this cursor return Unassigned from now on,
            // whatever happens to the reader.
            adoCursors[_cursor].FSqlDataReaderEof = true;
            object tmpvar0_ = adoCursors[_cursor].FSqlDataReader;
            if (  tmpvar0_ != null  ) {
               // The reader is closed before it is freed, so that the provider releases the result
               // set.
               adoCursors[_cursor].FSqlDataReader.Close();
               {
                  // FreeObject takes an object by ref, so the field is copied into a local object
                  // and the result is cast back into the struct field.
                  object tmpvar_ = adoCursors[_cursor].FSqlDataReader;
                  LorlaRel.RTL.__Global.FreeObject ( ref tmpvar_)  ;
                  adoCursors[_cursor].FSqlDataReader = (DbDataReader)tmpvar_;
               }
            }
            object tmpvar1_ = adoCursors[_cursor].FSqlCommand;
            if (  tmpvar1_ != null  ) {
               {
                  object tmpvar_ = adoCursors[_cursor].FSqlCommand;
                  LorlaRel.RTL.__Global.FreeObject ( ref tmpvar_)  ;
                  adoCursors[_cursor].FSqlCommand = (DbCommand)tmpvar_;
               }
            }
            // Clearing the cached schema and the geometry column index makes the next query on
            // this cursor look up its column layout again.
            adoCursors[_cursor].FSqlSchemaTable = null;
            // 0 marks the geometry column as not resolved; sqlQueryGetGeomPtr and
            // sqlQueryGetGeomObj look it up again when they see it.
            adoCursors[_cursor].FSqlGeometryFieldId = 0;
        }

        /// <inheritdoc/>
        public override void sqlTableClose (
                                                  Int32 _id
                                           )
        {
            if ( !adoAvailable () ) return ;

            // An empty slot is left as it is.
            object tmpvar0_ = adoTables[_id];
            if (  tmpvar0_ != null  ) {
               {
                  object tmpvar_ = adoTables[_id];
                  LorlaRel.RTL.__Global.FreeObject ( ref tmpvar_)  ;
                  adoTables[_id] = (System.Data.Common.DbCommand)tmpvar_;
               }
            }
        }
        /// <inheritdoc/>
        public override void sqlTablePost ( Int32 _id
                                          )
        {
          // If the slot was never prepared, nothing runs, but the slot is still released below
          // when not in batch mode.
          if( adoTables [ _id ] != null ) {
            if( FOnSQLExecute != null ) {
              // The log line names the table id, not the SQL text.
              FOnSQLExecute( " Post table " + LorlaRel.RTL.__Global.IntToStr ( _id) ) ;
            }
            // The command's own connection is checked, and the shared connection is reopened if it
            // has been closed.
            if( adoTables[_id].Connection.State != System.Data.ConnectionState.Open ) {
              adoConnection.Open ();
            }
            // Runs with whatever values the Set methods bound to the parameters since the command
            // was prepared.
            adoTables[_id].ExecuteNonQuery() ;
          }
          // In batch mode the prepared command and its parameters stay for the next row; otherwise
          // the slot is freed and the next OpenWrite or Append builds a new one.
          if( !InBatchMode ) {
            sqlTableClose ( _id ) ;
          }
        }

        /// <inheritdoc/>
        public override void sqlTableExec ( Int32 _id
                                          )
        {
          // Same as sqlTablePost, except that the slot is never released, so the command can be
          // run again.
          if( adoTables [ _id ] != null ) {
            if( FOnSQLExecute != null ) {
              FOnSQLExecute( " Post table " + LorlaRel.RTL.__Global.IntToStr ( _id) ) ;
            }
            if( adoTables[_id].Connection.State != System.Data.ConnectionState.Open ) {
              adoConnection.Open ();
            }
            adoTables[_id].ExecuteNonQuery() ;
          }
        }
        /// <inheritdoc/>
        public override void sqlTableOpenRead (
                                                     Int32   _id    ,
                                                     String   _query
        )
        {
        }

        /// <inheritdoc/>
        public override void sqlTableOpenWrite (
                                                      Int32   _id    ,
                                                      String   _query
                                               )
        {
          // The query is logged before the command is prepared.
          if( FOnSQLExecute != null ) {
            FOnSQLExecute( _query ) ;
          }

          // A new command picks up the current transaction. A reused command keeps the transaction
          // it was created with, because the else branch does not assign Transaction.
          if( adoTables[_id] == null ) {
            adoTables[_id] = adoConnection.CreateCommand();
            adoTables[_id].Transaction = adoTransaction ;
            adoTables[_id].Parameters.Clear();
            adoTables[_id].CommandType = CommandType.Text ;
            adoTables[_id].CommandText = _query ;
          }
          else {
            // When the slot is reused, its parameters are dropped, so sqlTableCreateParam has to
            // run again before values can be bound.
            adoTables[_id].Parameters.Clear();
            adoTables[_id].CommandType = CommandType.Text ;
            adoTables[_id].CommandText = _query ;
          }
        }

        /// <inheritdoc/>
        public override void sqlTableAppend (
                                                   Int32   _id    ,
                                                   String   _query
                                            )
        {
          if( FOnSQLExecute != null ) {
            FOnSQLExecute( _query ) ;
          }

          // Unlike OpenWrite, an existing command is kept as it is, with its text and parameters,
          // so a different _query passed for a prepared slot has no effect.
          if( adoTables[_id] == null ) {
            adoTables[_id] = adoConnection.CreateCommand();
            adoTables[_id].Transaction = adoTransaction ;
            adoTables[_id].Parameters.Clear() ;
            adoTables[_id].CommandType = CommandType.Text ;
            adoTables[_id].CommandText = _query ;
          }
        }

        /// <inheritdoc/>
        public override bool sqlTablePrepared(Int32 _id) {
            // True while the slot holds a command, that is, between an OpenWrite or Append and the
            // release in sqlTablePost or sqlTableClose.
            return (adoTables[_id] != null);
        }

        /// <inheritdoc/>
        public override void sqlQueryOpen (
                                              String   _query ,
                                              Int32   _cursor
                                          )
        {
          if( !adoAvailable () ) return ;

          String stmt_str = _query ;

          // Releases any reader and command left from an earlier query on this cursor before the
          // slot is reused.
          sqlQueryClose ( _cursor ) ;

          if( FOnSQLExecute != null ) {
            FOnSQLExecute( stmt_str ) ;
          }

          // Each query gets a new command that carries the current transaction.
          adoCursors[_cursor].FSqlCommand = adoConnection.CreateCommand();
          adoCursors[_cursor].FSqlCommand.CommandType = CommandType.Text;
          adoCursors[_cursor].FSqlCommand.CommandText = stmt_str;
          adoCursors[_cursor].FSqlCommand.Transaction = adoTransaction;

          // The shared connection is reopened if it has been closed since sqlConnect.
          if (adoCursors[_cursor].FSqlCommand.Connection.State != System.Data.ConnectionState.Open) {
              adoConnection.Open();
          }

          // The larger of the two timeouts is used. For example, a ConnectionTimeout of 15 with a
          // CommandTimeout of 30 gives 30, and 60 with 30 gives 60.
          adoCursors[_cursor].FSqlCommand.CommandTimeout = LorlaRel.RTL.__Global.Max(adoConnection.ConnectionTimeout, adoCursors[_cursor].FSqlCommand.CommandTimeout);

          // Runs the command and moves to the first row, so sqlQueryEof is already true for an
          // empty result.
          sqlQueryMoveFirst ( _cursor ) ;
        }

        /// <inheritdoc/>
        public override void sqlQueryReset (
                                              Int32 _cursor
                                           )
        {
        }

        /// <inheritdoc/>
        public override void sqlExec  (
                                         String _command
                                      )
        {
          if( !adoAvailable () ) return ;

          // An empty command is skipped without logging or executing anything.
          if ( LorlaRel.RTL.__Global.IsStringEmpty ( _command ) ) {
            return ;
          }

          if( FOnSQLExecute != null ) {
            FOnSQLExecute( _command ) ;
          }

          DbCommand oCommand = adoConnection.CreateCommand() ;
          oCommand.Transaction = adoTransaction ;
          oCommand.CommandText = _command ;
          // The command's default timeout is multiplied by ten; for example, a default of 30
          // seconds becomes 300.
          oCommand.CommandTimeout = oCommand.CommandTimeout * 10;
          // The finally block frees the command even when execution throws; the exception still
          // propagates to the caller.
          try {
            oCommand.ExecuteNonQuery();
          }
          finally {
            {
              object tmpvar_ = oCommand;
              LorlaRel.RTL.__Global.FreeObject ( ref tmpvar_)  ;
              oCommand = (System.Data.Common.DbCommand)tmpvar_;
            }
          }

        }

        /// <inheritdoc/>
        public override void sqlQueryMoveFirst ( int _cursor
                                               )
        {
            // The command runs only when the cursor holds no reader, so a cursor that still has a
            // reader is not executed again.
            if ( adoAvailable() && ( adoCursors[_cursor].FSqlDataReader == null ) ) {
                adoCursors[_cursor].FSqlDataReader = adoCursors[_cursor].FSqlCommand.ExecuteReader() ;
                // Moves onto the first row, which sets the EOF flag for the freshly opened reader.
                sqlQueryMoveNext( _cursor );
            }
        }

        /// <inheritdoc/>
        public override void sqlQueryMoveNext ( int _cursor
                                              )
        {
          if( adoAvailable() ) {
            if( adoCursors[_cursor].FSqlDataReader != null ) {
              // Read returning false, at the end of the rows or for an empty result, marks the
              // cursor EOF.
              adoCursors[_cursor].FSqlDataReaderEof = !adoCursors[_cursor].FSqlDataReader.Read() ;
            }
            else {
              // With no reader, there are no rows to move to.
              adoCursors[_cursor].FSqlDataReaderEof = true ;
            }
          }
        }

        /// <inheritdoc/>
        public override Boolean sqlQueryEof( int _cursor
                                           )
        {
          // A cursor with no reader counts as EOF even if the flag was never set.
          return ( adoCursors[_cursor].FSqlDataReaderEof || ( adoCursors[_cursor].FSqlDataReader == null ));
        }

        /// <inheritdoc/>
        public override Boolean sqlTableEof ( Int32 _id
                                            )
        {
          // Always true, so any loop over table rows ends at once.
          return true;
        }

        /// <inheritdoc/>
        public override Int32 sqlQueryGetFieldIndex ( String    _name ,
                                                            Int32   _cursor
                                                     )
        {
            Int32 fIndex ;

            if (adoCursors[_cursor].FSqlDataReader != null ) {
                // The schema table is built once per query and cached on the cursor. It has one
                // row per result column, in column order, which is why row i matches field i.
                if (adoCursors[_cursor].FSqlSchemaTable == null )
                    adoCursors[_cursor].FSqlSchemaTable = adoCursors[_cursor].FSqlDataReader.GetSchemaTable();

                fIndex = -1;

                { Int32 fidx__ = adoCursors[_cursor].FSqlDataReader.FieldCount - 1;
                  // A linear scan in which the first match wins; a CompareText result of 0 counts
                  // as a match. With duplicate column names, the lowest index is returned.
                  for( int i = 0 ; i <= fidx__ ; ++i ) {
                    if (LorlaRel.RTL.__Global.CompareText(adoCursors[_cursor].FSqlSchemaTable.Rows[i]["ColumnName"].ToString(), _name) == 0) {
                        fIndex = i;
                        break;
                    }
                  }
                }
            } else {
                // Without an open reader, no column can be found.
                fIndex = -1;
            }

            return fIndex;
        }

        /// <inheritdoc/>
        public override Object sqlQueryGetField ( String _name ,
                                                        Int32   _cursor
                                               )
        {
          try {
            // At EOF the reader is not touched, and Unassigned is returned instead.
            if ( !adoCursors[_cursor].FSqlDataReaderEof ) {
              // Looks the column up by name; an unknown name throws and is caught below.
              return adoCursors[_cursor].FSqlDataReader [ _name ] ;
            }
            else {
              return LorlaRel.RTL.__Global.Unassigned ();
            }
          }
          catch ( System.Exception ) {
            // Any failure, such as an unknown name or a missing reader, becomes Unassigned instead
            // of an exception.
            return LorlaRel.RTL.__Global.Unassigned ();
          }
        }

        /// <inheritdoc/>
        public override Object sqlQueryGetFieldById ( int _id
                                                     , int _cursor
                                                    )
        {
          Object result ;
          // Negative ids, such as the -1 from a failed sqlQueryGetFieldIndex, return Unassigned
          // without reading.
          if( _id < 0 ) {
            return LorlaRel.RTL.__Global.Unassigned () ;
          }

          try {
            if ( !adoCursors[_cursor].FSqlDataReaderEof ) {
              result = adoCursors[_cursor].FSqlDataReader [ _id ] ;
            }
            else {
              result = LorlaRel.RTL.__Global.Unassigned () ;
            }
            return result ;
          }
          catch ( System.Exception ) {
            return LorlaRel.RTL.__Global.Unassigned () ;
          }
        }

        /// <inheritdoc/>
        public override Object sqlTableGetField ( Int32   _id     ,
                                                        String   _name
                                                 )
        {
          return LorlaRel.RTL.__Global.Unassigned () ;
        }

        /// <inheritdoc/>
        public override Object sqlTableGetParam ( Int32   _id     ,
                                                        String   _name
                                                 )
        {
          return LorlaRel.RTL.__Global.Unassigned () ;
        }

        /// <inheritdoc/>
        public override void sqlTableSetField ( Int32   _id     ,
                                                      String   _name   ,
                                                      Object   _val    ,
                                                      Int32    _defSize
                                               )
        {
          string name ;

          // An empty name or an unprepared slot means nothing is bound.
          if( LorlaRel.RTL.__Global.IsStringEmpty ( _name ) || ( adoTables[_id] == null ) ) {
            return ;
          }

          // The prefixed name is tried first, so callers can pass the bare column name. With the
          // prefix "@p" and the name "ID", "@pID" is looked up first and "ID" only if it is
          // absent.
          if (adoTables[_id].Parameters.IndexOf(ParameterPrefix + _name) >= 0)
          {
            name = ParameterPrefix + _name;
          }
          else
          {
            name = _name;
          }

          // Both null and empty values are bound as DBNull.Value.
          if ( ( !LorlaRel.RTL.__Global.VarIsNull ( _val ) ) && ( !LorlaRel.RTL.__Global.VarIsEmpty ( _val ) ) ) {
            adoTables[_id].Parameters[name].Value =_val  ;
          }
          else {
            adoTables[_id].Parameters[name].Value = System.DBNull.Value;
          }
        }

        /// <inheritdoc/>
        public override Object sqlGetBindedField ( int _field
                                                 ,bool _rebindFields
                                                 ,int _cursor
                                                 )
        {
            // _rebindFields is ignored; _field is the index returned by sqlBindField.
            return sqlQueryGetFieldById(_field, _cursor);
        }

        /// <inheritdoc/>
        public override void sqlQueryStructure ( string _tableName     ,
                                                 string _uidName       ,
                                                 DRAROVEL_LayerAddFieldEvent _addFieldEvent
                                               )
        {
          Int32 fid, ffields ;
          String fname ;
          Int32 ftype_size, ftype_precision, ftype_scale ;
          DRAROVEL_DataType ftype ;
          System.Type ctype;
          // The structure always comes from cursor 0, so the query has to be open there first.
          // Without a reader, no field events are raised.
          if( adoCursors[0].FSqlDataReader != null ) {
            ffields = adoCursors[0].FSqlDataReader.FieldCount;
          } else {
            ffields = 0;
          }

          { Int32 fidx__ = ffields - 1;
            for( int i = 0 ; i <= fidx__ ; ++i ) {
              fid = i ;

              // The schema is loaded on the first pass only and then reused from the cursor's
              // cache.
              if (adoCursors[0].FSqlSchemaTable == null )
                  adoCursors[0].FSqlSchemaTable = adoCursors[0].FSqlDataReader.GetSchemaTable();

              fname           = adoCursors[0].FSqlSchemaTable.Rows[fid]["ColumnName"].ToString();
              // ColumnSize is parsed with StrToInt, while precision and scale use StrToIntDef and
              // fall back to 0 when their text does not parse, for example when the schema holds
              // DBNull.
              ftype_size      = LorlaRel.RTL.__Global.StrToInt(adoCursors[0].FSqlSchemaTable.Rows[fid]["ColumnSize"].ToString());
              ftype_precision = LorlaRel.RTL.__Global.StrToIntDef(adoCursors[0].FSqlSchemaTable.Rows[fid]["NumericPrecision"].ToString(), 0);
              ftype_scale     = LorlaRel.RTL.__Global.StrToIntDef(adoCursors[0].FSqlSchemaTable.Rows[fid]["NumericScale"].ToString(), 0);
              // A reported scale of 255 is reset to 0, so it is never passed on as a scale.
              if ( ftype_scale == 255 )
                ftype_scale = 0;

              // The CLR type of the column drives the type mapping below.
              ctype            = adoCursors[0].FSqlDataReader.GetFieldType(fid);
              switch( System.Type.GetTypeCode( ctype ) )  {
                case TypeCode.Boolean   : ftype = DRAROVEL_DataType.Boolean ; break;
                case TypeCode.Byte      : ftype = DRAROVEL_DataType.SmallInt   ; break;
                case TypeCode.Char      : ftype = DRAROVEL_DataType.String   ; break;
                case TypeCode.DateTime  : ftype = DRAROVEL_DataType.DateTime ; break;
                case TypeCode.DBNull    : ftype = DRAROVEL_DataType.Unknown  ; break;
                // Decimal columns are mapped to Integer, so they are reported as Number with the
                // precision and scale read from the schema.
                case TypeCode.Decimal   : ftype = DRAROVEL_DataType.Integer   ; break;
                case TypeCode.Double    : ftype = DRAROVEL_DataType.Float   ; break;
                case TypeCode.Empty     : ftype = DRAROVEL_DataType.Unknown  ; break;
                case TypeCode.Int16     : ftype = DRAROVEL_DataType.SmallInt   ; break;
                case TypeCode.Int32     : ftype = DRAROVEL_DataType.Integer   ; break;
                case TypeCode.Int64     : ftype = DRAROVEL_DataType.LargeInt   ; break;
                case TypeCode.SByte     : ftype = DRAROVEL_DataType.SmallInt   ; break;
                case TypeCode.Single    : ftype = DRAROVEL_DataType.Float   ; break;
                case TypeCode.String    : ftype = DRAROVEL_DataType.String   ; break;
                case TypeCode.UInt16    : ftype = DRAROVEL_DataType.SmallInt   ; break;
                case TypeCode.UInt32    : ftype = DRAROVEL_DataType.Integer   ; break;
                case TypeCode.UInt64    : ftype = DRAROVEL_DataType.LargeInt   ; break;
                case TypeCode.Object    : ftype = DRAROVEL_DataType.Object   ; break;
                default                 : ftype = DRAROVEL_DataType.Unknown  ; break;
              }
              // The second mapping compares the exact type and runs only when the TypeCode switch
              // produced Unknown.
              if( ( ftype == DRAROVEL_DataType.Unknown ) && ( ctype != null ) ) {
                if( ( ctype.Equals ( typeof( byte [] ) ) )      ||
                    ( ctype.Equals ( typeof( System.Data.SqlTypes.SqlBinary ) ) )
                  )
                {
                  ftype = DRAROVEL_DataType.Blob;
                }
                else if( ctype.Equals ( typeof( System.Data.SqlTypes.SqlGuid      ) ) ) {
                  ftype = DRAROVEL_DataType.Unknown ;
                }
                else if( ctype.Equals ( typeof( System.Data.SqlTypes.SqlBoolean    ) ) ) {
                  ftype = DRAROVEL_DataType.Boolean   ;
                }
                else if( ctype.Equals ( typeof( System.Data.SqlTypes.SqlDateTime   ) ) ) {
                  ftype = DRAROVEL_DataType.DateTime ;
                }
                else if( ctype.Equals ( typeof( System.Data.SqlTypes.SqlDecimal    ) ) ) {
                  ftype = DRAROVEL_DataType.Integer   ;
                }
                else if( ( ctype.Equals ( typeof( System.Data.SqlTypes.SqlDouble     ) ) ) ||
                         ( ctype.Equals ( typeof( System.Data.SqlTypes.SqlSingle     ) ) )
                       )
                {
                  ftype = DRAROVEL_DataType.Float;
                }
                else if( ( ctype.Equals ( typeof( System.Data.SqlTypes.SqlInt16      ) ) ) ||
                         ( ctype.Equals ( typeof( System.Data.SqlTypes.SqlByte       ) ) )
                       )
                {
                  ftype = DRAROVEL_DataType.SmallInt ;
                }
                else if( ctype.Equals ( typeof( System.Data.SqlTypes.SqlInt32      ) ) ) {
                  ftype = DRAROVEL_DataType.Integer ;
                }
                else if( ctype.Equals ( typeof( System.Data.SqlTypes.SqlInt64      ) ) ) {
                  ftype = DRAROVEL_DataType.LargeInt ;
                }
                else if( ctype.Equals ( typeof( System.Data.SqlTypes.SqlMoney      ) ) ) {
                  ftype = DRAROVEL_DataType.Float ;
                }
                else if( ctype.Equals ( typeof( System.Data.SqlTypes.SqlString     ) ) ) {
                  ftype = DRAROVEL_DataType.String ;
                }
              }

              // String columns reported with a size of Int32.MaxValue are given a width of 1999.
              if( ( ftype == DRAROVEL_DataType.String ) && ( ftype_size >= Int32.MaxValue ) ) {
                ftype_size = 1999 ;
              }
              // A Float with no scale gets 6 decimals. For example, a double column whose
              // NumericScale reads 255 becomes 0 above and then 6 here.
              if( ( ftype == DRAROVEL_DataType.Float ) && ( ftype_scale == 0 ) ) {
                ftype_scale = 6;
              }

              // Only string, the integer kinds, Float, Boolean and DateTime raise a field event;
              // Object, Blob and Unknown columns are left out of the structure.
              switch( ftype )  {
                case DRAROVEL_DataType.String   :
                  // String fields pass the column size as their width and 0 decimals.
                  _addFieldEvent( _uidName,  fname,
                                  DRAROVEL_FieldType.String,  ftype_size,      0, true, 0
                                );
                break;
                case DRAROVEL_DataType.SmallInt   :
                case DRAROVEL_DataType.Integer   :
                case DRAROVEL_DataType.LargeInt   :
                  // All three integer kinds become one Number field; for example, precision 10 and
                  // scale 0 give a Number of width 10 with no decimals.
                  _addFieldEvent( _uidName,  fname,
                                  DRAROVEL_FieldType.Number,  ftype_precision, ftype_scale, true, 0
                                ) ;
                break;
                case DRAROVEL_DataType.Float   :
                  _addFieldEvent( _uidName ,  fname,
                                  DRAROVEL_FieldType.Float,  ftype_precision, ftype_scale, true , 0
                                ) ;
                break;
                case DRAROVEL_DataType.Boolean   :
                  _addFieldEvent( _uidName ,  fname,
                                  DRAROVEL_FieldType.Boolean,  0, 0, true, 0
                                ) ;
                break;
                case DRAROVEL_DataType.DateTime   :
                  _addFieldEvent( _uidName,  fname,
                                  DRAROVEL_FieldType.Date,  0, 0, true, 0
                                ) ;
                break;
              }
            }
          }
        }
        /// <inheritdoc/>
        public override int sqlQueryNameGEOUID ( string _field
                                               , string _fieldEx
                                               , int    _cursor
                                               )
        {
          Int32 fldid = sqlQueryGetFieldIndex( _field, _cursor ) ;
          // Returns 1 when the named field is missing from the result and 0 when it is present.
          return  fldid < 0 ? 1 : 0;

        }

        /// <inheritdoc/>
        public override Object sqlQueryGetGEOUID ( String _field ,
                                                         Int32 _cursor
                                                 )
        {
          try {
            // Returns the field value, or -1 if the call throws.
            return sqlQueryGetField ( _field, _cursor ) ;
          }
          catch ( System.Exception ) {
            return -1;
          }
        }

        /// <inheritdoc/>
        public override Object sqlQueryGetGEOUID ( Int32 _index       ,
                                                           Int32 _cursor
                                                   )
        {
          try {
            return sqlQueryGetFieldById ( _index, _cursor ) ;
          }
          catch ( System.Exception ) {
            return -1;
          }
        }

        /// <inheritdoc/>
        public override Object sqlQueryGetSHAPETYPE ( String _field ,
                                                            Int32 _cursor
                                                    )
        {
          try {
            return sqlQueryGetField ( _field, _cursor ) ;
          }
          catch ( System.Exception ) {
            return -1;
          }
        }

        /// <inheritdoc/>
        public override Object sqlQueryGetXMIN ( String _field ,
                                                       Int32 _cursor
                                               )
        {
          try {
            return sqlQueryGetField ( _field, _cursor ) ;
          }
          catch ( System.Exception ) {
            return -1;
          }
        }

        /// <inheritdoc/>
        public override Object sqlQueryGetYMIN ( String _field ,
                                                       Int32 _cursor
                                               )
        {
          try {
            return sqlQueryGetField ( _field, _cursor ) ;
          }
          catch ( System.Exception ) {
            return -1;
          }
        }

        /// <inheritdoc/>
        public override Object sqlQueryGetGeomVAR ( String  _field    ,
                                                    String  _fieldEx  ,
                                                    Int32   _cursor   ,
                                                    Boolean _forceValue = false
                                                  )
        {
          // A non-empty extended field name takes precedence over _field.
          if( !LorlaRel.RTL.__Global.IsStringEmpty ( _fieldEx ) ) {
            return sqlQueryGetField ( _fieldEx, _cursor ) ;
          }
          else {
            return sqlQueryGetField ( _field, _cursor ) ;
          }
        }

        /// <inheritdoc/>
        public override System.IO.Stream sqlQueryGetBlob ( String   _name ,
                                                                 Int32   _cursor
                                                          )
        {
            // A value that is not a byte array gives null here, and the result is an empty stream.
            Byte [] Result       = sqlQueryGetField ( _name, _cursor ) as byte[] ;
            System.IO.Stream stream = new DRAROVEL_MemoryStream () ;
            LorlaRel.RTL.TStreamExtender.WriteBuffer(stream, Result, Result == null ? 0 : Result.Length ) ;
            // The stream is rewound so that callers read from the start.
            stream.Position = 0;
            return stream;
        }

        /// <inheritdoc/>
        public override Byte [] sqlQueryGetGeomPtr ( String    _field  ,
                                                     Int32     _cursor ,
                                                     ref Int32 _size
                                                   )
        {
          Byte[] res = null ;

          // The geometry column index is resolved once per query and cached on the cursor until
          // sqlQueryClose resets it to 0.
          if( adoCursors[_cursor].FSqlGeometryFieldId == 0 ) {
            adoCursors[_cursor].FSqlGeometryFieldId = sqlQueryGetFieldIndex ( _field, _cursor ) ;
          }

          // GeometryType chooses the read. The SqlGeometry and SqlGeography kinds cast the reader
          // to SqlDataReader and take the raw bytes from GetSqlBytes; Native reads the column as a
          // byte array.
          if ( ( GeometryType == DRAROVEL_SubDataType.SqlGeometry   ) ||
               ( GeometryType == DRAROVEL_SubDataType.SqlGeography )
             )
          {
              res = ((System.Data.SqlClient.SqlDataReader)adoCursors[_cursor].FSqlDataReader).GetSqlBytes(adoCursors[_cursor].FSqlGeometryFieldId).Buffer;
          }
          else if ( GeometryType == DRAROVEL_SubDataType.Native )
          {
              res = sqlQueryGetFieldById(adoCursors[_cursor].FSqlGeometryFieldId, _cursor) as Byte[];
          }
          else
          {
              // Any other geometry kind returns null with a size of 0.
              res = null ;
              _size = 0 ;
              return res ;
          }

          // _size reports the byte count, or 0 when no bytes were read.
          _size = res == null ? 0 : res.Length;

          return res;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Bytes sqlQueryGetGeomPtr ( String    _field   ,
                                                        String    _fieldEx ,
                                                        Int32     _cursor  ,
                                                        ref Int32 _size
                                                      )
        {
          // This overload ignores _fieldEx and the cached index and reads the column by name on
          // every call.
          Byte[] wkbNets = sqlQueryGetField( _field, _cursor ) as Byte[] ;
          DRAROVEL_Bytes wkb = new DRAROVEL_Bytes( wkbNets, 0, wkbNets == null ? 0 : wkbNets.Length ) ;
          _size = wkbNets == null ? 0 : wkbNets.Length;
          return wkb ;
        }

        /// <inheritdoc/>
        public override Object sqlQueryGetGeomObj
                                              ( String   _field ,
                                                      Int32   _cursor
                                              )
        {
          // Uses the same cached-index scheme as sqlQueryGetGeomPtr.
          if( adoCursors[_cursor].FSqlGeometryFieldId == 0 ) {
            adoCursors[_cursor].FSqlGeometryFieldId = sqlQueryGetFieldIndex ( _field
                                                                      , _cursor
                                                                      ) ;
          }

          // Returns the provider's value unconverted, or Unassigned at EOF or for an unresolved
          // index of -1.
          return sqlQueryGetFieldById( adoCursors[_cursor].FSqlGeometryFieldId, _cursor ) ;
        }

        /// <inheritdoc/>
        public override void sqlTableSetGeometry( Int32 _id,
                                                        string _name,
                                                        Object _data,
                                                        DRAROVEL_MemoryStream _blob
                                                )
        {
          String name ;

          // An empty name or an unprepared slot means nothing is bound.
          if( LorlaRel.RTL.__Global.IsStringEmpty( _name) || ( adoTables[_id] == null ) ) {
            return ;
          }

          // Uses the same prefixed-then-bare name lookup as sqlTableSetField.
          if (adoTables[_id].Parameters.IndexOf(ParameterPrefix + _name) >= 0)
          {
            name = ParameterPrefix + _name;
          }
          else
          {
            name = _name;
          }

          try {
              // Size is set to the array length. If _data is not an array, the "as" cast gives
              // null, the length access throws, and the catch binds DBNull and keeps the message.
              adoTables[_id].Parameters[name].Size = (_data as System.Array).Length;
              adoTables[_id].Parameters[name].Value = _data;
          }
          catch( System.Exception e )
          {
              this.adoLastError = e.Message;
              adoTables[_id].Parameters[name].Value = System.DBNull.Value;
          }
        }


        /// <inheritdoc/>
        public override void sqlTableSetGeometry( Int32 _id,
                                                        string _name,
                                                        Object _data
                                                     )
        {
          if( LorlaRel.RTL.__Global.IsStringEmpty( _name) || ( adoTables[_id] == null ) ) {
            return ;
          }


          try
          {
              // This overload always uses the prefixed name, with no bare-name fallback, and does
              // not set Size.
              adoTables[_id].Parameters[ParameterPrefix + _name].Value = _data;
          }
          catch (System.Exception e)
          {
              this.adoLastError = e.Message;
              adoTables[_id].Parameters[ParameterPrefix + _name].Value = System.DBNull.Value;
          }
        }

        /// <inheritdoc/>
        public override void sqlTableSetBlob( Int32 _id,
                                                    string _name,
                                                    Object _data,
                                                    DRAROVEL_MemoryStream _blob
                                             )
        {
          string name;
          // An empty name or an unprepared slot means nothing is bound.
          if( LorlaRel.RTL.__Global.IsStringEmpty( _name) || ( adoTables[_id] == null )  ) {
            return ;
          }

          // Uses the same prefixed-then-bare name lookup as sqlTableSetField.
          if (adoTables[_id].Parameters.IndexOf(ParameterPrefix + _name) >= 0)
          {
            name = ParameterPrefix + _name;
          }
          else
          {
            name = _name;
          }

          try {
              // As in sqlTableSetGeometry, a non-array value ends in the catch with DBNull bound
              // and the message stored.
              adoTables[_id].Parameters[name].Size = (_data as System.Array).Length;
              adoTables[_id].Parameters[name].Value = _data;
          }
          catch ( System.Exception e ) {
              this.adoLastError = e.Message;
              adoTables[_id].Parameters[name].Value = System.DBNull.Value;
          }

        }

        /// <inheritdoc/>
        public override void sqlQueryUnPrepareGetGeom ( Int32  _cursor )
        {
        }

        /// <inheritdoc/>
        public override int sqlBindField ( string _field, int _cursor )
        {
          // The index returned here is what sqlGetBindedField later receives as _field.
          return sqlQueryGetFieldIndex( _field, _cursor ) ;
        }


        /// <inheritdoc/>
        public override void sqlUpdateStart ( Int32 _id, string _table )
        {
        }

        /// <inheritdoc/>
        public override TStringList sqlGetParams
                                     ( System.Int32 _idx
                                     )
        {
          // This always returns null.
          TStringList list = null ;

          return list;
        }

        /// <inheritdoc/>
        public override void sqlTableCreateParam (
                                                        Int32       _id     ,
                                                        String       _name   ,
                                                        DRAROVEL_DataType _type    ,
                                                        DRAROVEL_SubDataType _subtype,
                                                        Int32       _size
                                                 )
        {
          String stype ;
          System.Type ptype ;
          PropertyInfo prop ;
          DRAROVEL_SubDataType subtype ;

          // Parameters can only be added to a prepared slot.
          if( adoTables[_id] == null ) {
            return ;
          }

          // The parameter is created from the slot's command, so it is the provider's own
          // parameter type.
          DbParameter param = adoTables[_id].CreateParameter();

          switch( _type ) {
              case DRAROVEL_DataType.String:
                  param.DbType = DbType.String;
              break;
              case DRAROVEL_DataType.SmallInt:
                  param.DbType = DbType.Int16;
              break;
              case DRAROVEL_DataType.Integer:
                  param.DbType = DbType.Int32;
              break;
              case DRAROVEL_DataType.LargeInt:
                  // LargeInt values are sent as Decimal.
                  param.DbType = DbType.Decimal;
              break;
              case DRAROVEL_DataType.Float:
                  param.DbType = DbType.Double;
              break;
              case DRAROVEL_DataType.Boolean:
                  param.DbType = DbType.Boolean;
              break;
              case DRAROVEL_DataType.DateTime:
                  param.DbType = DbType.DateTime;
              break;
              case DRAROVEL_DataType.Geometry:
                  // Geometry sets no DbType. A UDT name is assigned only when the parameter is an
                  // SqlParameter, and other providers keep their default type.
                  subtype = _subtype;
                  switch( subtype ) {
                    case DRAROVEL_SubDataType.SqlGeography:
                      if (param is System.Data.SqlClient.SqlParameter)
                        (param as System.Data.SqlClient.SqlParameter).UdtTypeName = "geography";
                      break;
                    case DRAROVEL_SubDataType.SqlGeometry :
                      if (param is System.Data.SqlClient.SqlParameter)
                        (param as System.Data.SqlClient.SqlParameter).UdtTypeName = "geometry";
                      break;
                  }
              break;
              case DRAROVEL_DataType.Memo :
                  param.DbType = DbType.String;
              break;
              case DRAROVEL_DataType.Blob :
                  {
                      // After the generic Binary type, two provider parameter types, matched by
                      // their full type name, are switched through reflection to their own
                      // large-binary type, so no compile-time reference to those assemblies is
                      // needed.
                      param.DbType = DbType.Binary;
                      ptype = param.GetType();
                      if (ptype != null)
                      {                        
                          stype = ptype.ToString();
                          if (stype == "System.Data.SqlServerCe.SqlCeParameter")
                          {
                              prop = ptype.GetProperty("SqlDbType");
                              if (prop != null)
                                  prop.SetValue(param, System.Data.SqlDbType.Image, null);
                          }
                          else if (stype == "System.Data.OracleClient.OracleParameter")
                          {
                              prop = ptype.GetProperty("OracleType");
                              if (prop != null)
                              {
                                  ptype = prop.PropertyType;
                                  // The property's enum type is read first so that Enum.Parse can
                                  // find its "Blob" member.
                                  prop.SetValue(param, System.Enum.Parse(ptype, "Blob"), null);
                              }
                          }
                      }
                  }
                  break;
              // Unknown leaves the parameter with the provider's default DbType.
              case DRAROVEL_DataType.Unknown :
                  break;
          }

          // The name is used exactly as given. The Set methods try ParameterPrefix plus the name
          // first and then the bare name, so either form can be used here.
          param.ParameterName = _name;
          // The parameter starts as DBNull until a Set method binds a value.
          param.Value = System.DBNull.Value;
          adoTables[_id].Parameters.Add(param);
        }

        /// <inheritdoc/>
        public override void sqlBuild (
                                                       String        _path  ,
                                                       DRAROVEL_Extent  _extent,
                                                       DRAROVEL_ShapeType _type  ,
                                                       String        _storage,
                                                       String       _layerName
                                      )
        {
          if (LorlaRel.RTL.__Global.IsStringEmpty(_path))
          {
              return;
          }

          // Embedded SQL paths have no config file to create.
          if ( __Global.IsEmbeddedSQLPath ( _path ) ) {
            return;
          }

          String pth  = __Global.GetPathAbsolute ( "", _path ) ;
          // An existing config file is never overwritten.
          if ( __Global.SafeFileExists ( pth ) )  return ;

          // Without a layer name, the file name without directory or extension is used; for
          // example, a path ending in roads.cfg gives roads.
          String lyrx = _layerName ;
          if ( LorlaRel.RTL.__Global.IsStringEmpty ( lyrx ) ) {
            lyrx = __Global.GetFileName (
                         __Global.GetPathNoExt ( _path )
                    );
          }
          String lyr  = DRAROVEL_Utils.GisCanonicalSQLName ( lyrx ) ;


          // CreateMSJET receives Layers.mdb in the folder of the absolute path, and the string it
          // returns is stored as the ADONET connection value below.
          String str = __Global.CreateMSJET (
                    __Global.GetFilePath ( pth ) + "\\" + "Layers.mdb"
                    ) ;

          DRAROVEL_Config file = DRAROVEL_ConfigFactory.CreateConfig ( null, _path );
          try {
            // The section name depends on the format of the config file.
            if ( file.ConfigFormat == DRAROVEL_ConfigFormat.Ini )
              file.Section = "LorlaRel Layer";
            else
              file.Section = "Connector";

            file.WriteString ( "Storage",  _storage, "" ) ;        // IGNORE i18n
            file.WriteString ( "Layer",    lyr,      "" ) ;        // IGNORE i18n
            file.WriteString ( "Dialect",  "MSJET",  "" ) ; // IGNORE i18n
            file.WriteString ( "ADONET",   str,     "" ) ;   // IGNORE i18n
            file.WriteString ( "Provider", "System.Data.OleDb", "" ) ;   // IGNORE i18n

          }
          finally {
            // Save is in the finally block, so the file is written even if one of the writes
            // throws.
            file.Save ();
            {
              object tmpvar_ = file;
              LorlaRel.RTL.__Global.FreeObject ( ref tmpvar_)  ;
              file = (DRAROVEL_Config)tmpvar_;
            }
          }
        }


        public override bool sqlQueryGeometryIsText(int _cursor) {
          // Geometry is never returned as text by this layer.
          return false;
        }

        public override void cursorOpen(int _cursor) {
          if (adoAvailable()) {
            // The array grows to _cursor + 1 elements, with new slots zeroed; for example, a
            // length of 2 and cursor 4 give 5 slots. A null array counts as length 0.
            if (_cursor >= (adoCursors == null ? 0 : adoCursors.Length)) {
              Array.Resize<T_CursorDbAdoNet>(ref adoCursors, _cursor + 1);
            }
          }

          // Marks the slot in use; cursorClose stops trimming the array at the highest slot that
          // is still in use.
          adoCursors[_cursor].FCurInUse = true;
          adoCursors[_cursor].FSqlCommand = null;
        }

        public override void cursorClose(int _cursor) {
          // sqlQueryClose releases the reader and command first; the command is freed again below
          // after the slot is marked unused.
          sqlQueryClose(_cursor);
          adoCursors[_cursor].FCurInUse = false;
          {
            object tmpvar_ = adoCursors[_cursor].FSqlCommand;
            LorlaRel.RTL.__Global.FreeObject(ref tmpvar_);
            adoCursors[_cursor].FSqlCommand = (System.Data.Common.DbCommand)tmpvar_;
          }

          { Int32 fidx__ = (adoCursors == null ? 0 : adoCursors.Length) - 1;
            // Trims unused slots from the end. For example, with 3 slots where only cursor 0 is in
            // use, closing cursor 2 resizes to 2, then to 1, and stops at cursor 0.
            for (int i = fidx__; i >= 0; --i) {
              if (!adoCursors[i].FCurInUse) {
                Array.Resize<T_CursorDbAdoNet>(ref adoCursors, i);
              }
              else {
                break;
              }
            }
          }
        }

        public override int getLastCursor() {
            // Returns -1 when no cursor slots exist.
            return (adoCursors == null ? 0 : adoCursors.Length) - 1;
        }

        /// <summary>
        /// Disconnects first and then closes cursors 0 and 1, the two the constructor opens.
        /// </summary>
        protected internal override void doDestroy() {
            this.sqlDisconnect();

            for (int i = 0; i <= 1; i++) {
                this.cursorClose(i);
            }

            base.doDestroy();
        }

        /// <summary>
        ///   Creates instance.
        /// </summary>
        public DRAROVEL_DbAdoNet (
                                   )
        {
            // Only ids 0 to 2 are valid table slots.
            this.adoTables = new DbCommand[3];

            this.FParameterPrefix = "@p";// Parameter

            adoConnection = null;

            // Pre-opens cursors 0 and 1, growing adoCursors from null to two slots;
            // sqlQueryStructure relies on cursor 0 existing.
            for (int i = 0; i <= 1; i++) {
                this.cursorOpen(i);
            }

            this.FiCodePage = 65001; // Encoding.UTF8
        }

        /// <inheritdoc/>
        public override Boolean InitializeProvider () {
            return base.InitializeProvider ();
        }

        /// <inheritdoc/>
        public override void FinalizeProvider () {
            base.FinalizeProvider ();
        }

        /// <inheritdoc/>
        public override String  GetLastErrorMessage ()
        {
            return adoLastError ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_DbAbstract.MetaClass GetMetaClass()
        {
            // Every instance shares the one static MetaClass.
            return DRAROVEL_DbAdoNet.MetaClass.Instance;
        }

        /// <summary>
        ///   Meta class for DRAROVEL_DbAdoNet.
        /// </summary>
        public new class MetaClass : DRAROVEL_DbAbstract.MetaClass
        {
            /// <summary>
            ///   Singleton.
            /// </summary>
            public static readonly DRAROVEL_DbAdoNet.MetaClass Instance ;

            protected internal MetaClass()
            {
            }

            /// <summary>
            /// The static constructor creates the singleton once, before Instance is first read.
            /// </summary>
            static MetaClass()
            {
                Instance = new DRAROVEL_DbAdoNet.MetaClass();
            }

            /// <inheritdoc/>
            public override Type ActualType()
            {
                // Reports DRAROVEL_DbAdoNet, so the meta class can stand for this type.
                return typeof(DRAROVEL_DbAdoNet);
            }

            /// <inheritdoc/>
            public override Object @new ()
            {
                // Creates a new DRAROVEL_DbAdoNet on each call.
                return new DRAROVEL_DbAdoNet() ;
            }
        }

        /// <summary>
        ///   Cursor structure.
        /// </summary>
        public struct T_CursorDbAdoNet 
        {
            /// <summary>
            ///   is cursor opened.
            /// </summary>
            public Boolean      FCurInUse                           ;

                /// <summary>
                ///   ADO.NET command.
                /// </summary>
                public DbCommand    FSqlCommand                         ;

                /// <summary>
                ///   ADO.NET reader.
                /// </summary>
                public DbDataReader FSqlDataReader                      ;

                /// <summary>
                ///   ADO.NET scheme.
                /// </summary>
                public DataTable    FSqlSchemaTable                     ;

                /// <summary>
                ///   End of reader data.
                /// </summary>
                public Boolean      FSqlDataReaderEof                   ;

                /// <summary>
                ///   ADO.NET geometry field id.
                /// </summary>
                public Int32        FSqlGeometryFieldId                 ;
        }
    }
}
#pragma warning restore SYSLIB0013,IDE1006
