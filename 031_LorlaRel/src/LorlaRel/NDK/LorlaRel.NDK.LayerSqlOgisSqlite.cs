/*
 * Connects an OpenGIS-style SQL layer to a SQLite database object and sends table appends, row
 * updates, GEOUID lookups and bound-field reads through oGisDb. Table commands are built only when
 * the database reports that id as unprepared; otherwise an empty command string is passed. Field
 * reads keep a current shape for each cursor, so a row is fetched again only when a different
 * shape is requested. A nested metaclass supplies the type and a factory.
 */
using System;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK
{
    #pragma warning disable 1591
    #pragma warning disable 1573
    public class DRAROVEL_LayerSqlOgisSqlite : DRAROVEL_LayerSqlOgisAbstract
    {
      protected internal override void sqlTableAppend(
        int    _id   ,
        string _table
      )
      {
        // Command text is built only for an unprepared id; an already prepared id receives an
        // empty string.
        if ( !oGisDb.sqlTablePrepared( _id ) )
        {
          oGisDb.sqlTableAppend( _id, prepareAppendCommand( _table ) );
        }
        else
        {
          oGisDb.sqlTableAppend( _id, "" );
        }
      }

      protected internal override void sqlTableOpenWrite(
        int    _id     ,
        string _table  ,
        string _uidCol ,
        long   _uidVal
      )
      {
        if ( !oGisDb.sqlTablePrepared( _id ) )
        {
          oGisDb.sqlTableOpenWrite( _id, prepareUpdateCommand( _table, _uidCol ) );
        }
        else
        {
          oGisDb.sqlTableOpenWrite( _id, "" );
        }
        // The uid value is written into the uid column right after opening, on both the new and
        // the prepared path.
        oGisDb.sqlTableSetField( _id, _uidCol, _uidVal, 1 );
      }

      protected internal override string sqlQueryNameGEOUID(
        int _cursor
      )
      {
        // A negative fixGEOUID means the column name is unresolved. The database chooses between
        // candidate 0 and candidate 1 once, and the choice is cached for every cursor. For
        // example, if it returns 1, later calls return getCmdGEOUID(1) without a query.
        if ( fixGEOUID < 0 )
        {
          fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID( 0 ),
                                                 getCmdGEOUID( 1 ),
                                                 _cursor );
        }

        return getCmdGEOUID( fixGEOUID );
      }

      protected internal override Object sqlQueryGetGEOUID(
        int _cursor
      )
      {
        // The name is resolved first, so the first call here may also set fixGEOUID.
        return oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ),
                                         _cursor );
      }

      protected internal override Int32 bindFieldInternal(
        string _name  ,
        int    _cursor
      )
      {
        return oGisDb.sqlBindField( _name, _cursor );
      }

      protected internal override Object getBindedFieldInternal(
        Object _shape ,
        int    _field ,
        int    _cursor
      )
      {
        DRAROVEL_Shape shp ;
        bool       refetch ;

        Object result ;

        result = Unassigned();
        shp = _shape as DRAROVEL_Shape ;
        // A null or non-DRAROVEL_Shape argument returns the Unassigned() value without touching
        // the database.
        if (shp == null)
          return result ;

        // An editable shape that macroFetchRecord accepts causes a call with field -1 and refetch
        // true before the normal read.
        if (shp.IsEditable && macroFetchRecord(shp.Uid, _cursor))
        {
          oGisDb.sqlGetBindedField(-1, true, _cursor);
        }

        // The row is refetched when the cursor has no current shape or holds a different uid, and
        // the same flag goes to sqlGetBindedField. For example, reading three fields of shape 7 in
        // a row loads it only once.
        refetch = cursorSql[_cursor].currShape == null || cursorSql[_cursor].currShape.Uid != shp.Uid ;
        if (refetch)
        {
          cursorSql[_cursor].currShape = GetShape(shp.Uid, _cursor);
        }
        result = oGisDb.sqlGetBindedField( _field, refetch, _cursor ) ;

        return result ;
      }

      protected internal override void doDestroy()
      {
        // FreeObject takes a ref object, so the field is copied to a local and the result is
        // written back.
        object db = oGisDb;
        FreeObject(ref db);
        oGisDb = (DRAROVEL_DbAbstract)db;
        base.doDestroy();
      }

      /// <summary>
      /// Prepare layer to be able to carreid out other queryes.
      /// </summary>
      public DRAROVEL_LayerSqlOgisSqlite() : base()
      {
        oGisDb = new DRAROVEL_DbSqlite();
      }

      /// <inheritdoc/>
      public override void Build( string _path,
                                  DRAROVEL_Extent _extent,
                                  DRAROVEL_ShapeType _type,
                                  DRAROVEL_DimensionType _dim)
      {
        // The finally block makes base.Build run even when sqlBuild throws.
        try
        {
          oGisDb.sqlBuild( _path,
                           _extent,
                           _type,
                           "OpenGisBlob",
                           Name
                         ) ;
        }
        finally
        {
          base.Build( _path, _extent, _type, _dim);
        }
      }

      /// <inheritdoc/>
      public override bool PreRecognize( string  _path,
                                         ref string _new_path
                                       )
      {
        // Five storage variants are tried in order, and || stops at the first match. _new_path is
        // never assigned here.
        return  oGisDb.PreRecognize( _path, "OpenGisBlob", 3 )           ||
                oGisDb.PreRecognize( _path, "OpenGisWkt", 3 )            ||
                oGisDb.PreRecognize( _path, "OpenGisBlob2", 3 )          ||
                oGisDb.PreRecognize( _path, "OpenGisNormalized", 3 )     ||
                oGisDb.PreRecognize( _path, "OpenGisNormalized2", 3 )
                ;
      }

      /// <summary>
      /// See ancestor for details.
      /// </summary>
      public override DRAROVEL_Layer.MetaClass GetMetaClass()
      {
        return DRAROVEL_LayerSqlOgisSqlite.MetaClass.Instance;
      }

      public new class MetaClass : DRAROVEL_LayerSqlOgisAbstract.MetaClass
      {
        protected internal MetaClass() : base() { }
        /// <summary>
        /// The static constructor creates the single shared Instance before first use.
        /// </summary>
        static MetaClass() { Instance = new MetaClass(); }
        public  readonly static DRAROVEL_LayerSqlOgisSqlite.MetaClass Instance;
        public override System.Type ActualType()
        {
          return typeof( DRAROVEL_LayerSqlOgisSqlite );
        }

        public override object @new()
        {
          return new DRAROVEL_LayerSqlOgisSqlite();
        }
      }

    }
}
#pragma warning restore 1591
