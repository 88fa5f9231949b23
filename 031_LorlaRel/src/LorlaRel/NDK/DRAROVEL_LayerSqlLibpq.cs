using System;
#if GIS_NETSTANDARD
using System.Drawing;
#endif
namespace LorlaRel.NDK
{
  /// <summary>
  /// Layer class to handle PostgreSQL databases through Libpq.
  /// </summary>
  public class DRAROVEL_LayerSqlLibpq : DRAROVEL_LayerSqlAbstract
  {
    protected internal override void setUp(
    )
    {
      __Global.EnableEnterprise( this );
      base.setUp();
    }

    /// <summary>
    /// Finalize modification.
    /// </summary>
    /// <param name="_id">
    /// opened table id
    /// </param>
    protected internal override void sqlTablePost(
      int _id
      )
    {
      oGisDb.sqlTablePost(
        _id
        );
    }

    /// <summary>
    /// Append record.
    /// </summary>
    /// <param name="_id">
    /// opened table id
    /// </param>
    /// <param name="_table">
    /// table name
    /// </param>
    protected internal override void sqlTableAppend(
      int    _id,
      String _table
      )
    {
      oGisDb.sqlTableAppend(
        _id,
        prepareAppendCmd(
          _table,
          prepareFilterUid(
            -1
          )
        )
      );
    }

    /// <summary>
    /// Open databse table for write.
    /// </summary>
    /// <param name="_id">
    /// opened table id
    /// </param>
    /// <param name="_table">
    /// table name
    /// </param>
    /// <param name="_uidCol">
    /// uid column name
    /// </param>
    /// <param name="_uidVal">
    /// uid value
    /// </param>
    protected internal override void sqlTableOpenWrite(
      int    _id,
      String _table,
      String _uidCol,
      long   _uidVal
      )
    {
      oGisDb.sqlTableOpenWrite(
        _id,
        prepareUpdateCmd(
          _table,
          prepareFilterUid(
            _uidVal
          )
        )
      );
    }

    /// <summary>
    /// Set field/geometry on the opened table.
    /// </summary>
    /// <param name="_id">
    /// table id
    /// </param>
    /// <param name="_name">
    /// field name
    /// </param>
    /// <param name="_shp">
    /// shape to be placed in memo field
    /// </param>
    protected internal override void sqlTableSetGeometry(
      int       _id,
      String    _name,
      DRAROVEL_Shape _shp
      )
    {
      Object buf = null;
      _shp.ExportToVAR(ref buf);

      oGisDb.sqlTableSetGeometry(
        _id,
        _name,
        buf,
        ( DRAROVEL_MemoryStream )null
        );
    }

    /// <summary>
    /// Get geometry from cursor.
    /// </summary>
    /// <param name="_uid">
    /// shape uid
    /// </param>
    /// <param name="_shapetype">
    /// type of shape to be expected
    /// </param>
    /// <param name="_cursor">
    /// cursor Id
    /// </param>
    /// <param name="_dim">
    /// dimension type
    /// </param>
    protected internal override void sqlQueryGetGeometry(
      long              _uid,
      DRAROVEL_ShapeType      _shapetype,
      int               _cursor,
      DRAROVEL_DimensionType _dim
      )
    {
      DRAROVEL_Bytes buf ;
      int        len = 0;

      buf = oGisDb.sqlQueryGetGeomPtr(
              getCmdGEOMETRY(),
              "",
              _cursor,
              ref len
              );
      try
      {
        if ( cursorSql[_cursor].currShape is null  )
        {
          switch ( _shapetype )
          {
            case DRAROVEL_ShapeType.Point:
              {
                cursorSql[_cursor].currPoint.Recreate(null, buf, true, _uid, this, _dim);
                cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint;
                break;
              }
            case DRAROVEL_ShapeType.MultiPoint:
              {
                ( cursorSql[_cursor].currMultipoint as DRAROVEL_ShapeMultiPoint ).Recreate(null, buf, true, _uid, this, _dim);
                cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint;
                break;
              }
            case DRAROVEL_ShapeType.Arc:
              {
                ( cursorSql[_cursor].currArc as DRAROVEL_ShapeArc ).Recreate(null, buf, true, _uid, this, _dim);
                cursorSql[_cursor].currShape = cursorSql[_cursor].currArc;
                break;
              }
            case DRAROVEL_ShapeType.Polygon:
              {
                ( cursorSql[_cursor].currPolygon as DRAROVEL_ShapePolygon ).Recreate(null, buf, true, _uid, this, _dim);
                cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon;
                break;
              }
            case DRAROVEL_ShapeType.MultiPatch:
              {
                ( cursorSql[_cursor].currMultiPatch as DRAROVEL_ShapeMultiPatch ).Recreate(null, buf, true, _uid, this, _dim);
                cursorSql[_cursor].currShape = cursorSql[_cursor].currMultiPatch;
                break;
              }
            default:
              {
                cursorSql[_cursor].currShape = null ;
                break;
              }
          }
        }
      }
      finally
      {
        oGisDb.sqlQueryUnPrepareGetGeom( _cursor );
      }

    }

    /// <summary>
    /// Get GEOUID.
    /// </summary>
    /// <param name="_cursor">
    /// cursor Id
    /// </param>
    /// <returns>
    /// GEOUID value
    /// </returns>
    protected internal override Object sqlQueryGetGEOUID(
      int _cursor
    )
    {
      Object res = oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID(_cursor), _cursor );
      return res ;
    }


    /// <summary>
    /// Get name of GEOUID.
    /// </summary>
    /// <param name="_cursor">
    /// cursor Id
    /// </param>
    /// <returns>
    /// name of GEOUID
    /// </returns>
    protected internal override String sqlQueryNameGEOUID(
      int _cursor
    )
    {
      if ( fixGEOUID < 0 )
        fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID( 0 ), getCmdGEOUID( 1 ), _cursor );

      String res = getCmdGEOUID( fixGEOUID );
      return res ;
    }

    /// <summary>
    /// Bind field for a fast query execution.
    /// </summary>
    /// <param name="_name">
    /// field name
    /// </param>
    /// <param name="_cursor">
    /// cursor Id
    /// </param>
    /// <returns>
    /// 0 if field was binded; -1 if not
    /// </returns>
    protected internal override int bindFieldInternal(
      String _name,
      int    _cursor
    )
    {
          int res = oGisDb.sqlBindField( _name, _cursor );
      return res ;
    }

    /// <summary>
    /// Get value of binded field.
    /// </summary>
    /// <param name="_shape">
    /// shape for which are to be accessed
    /// </param>
    /// <param name="_field">
    /// field Id
    /// </param>
    /// <param name="_cursor">
    /// cursor Id
    /// </param>
    /// <returns>
    /// value of the field or null
    /// </returns>
    protected internal override object getBindedFieldInternal(
      Object _shape,
      int _field,
      int _cursor
    )
    {
      DRAROVEL_Shape oShape ;

      Object res = LorlaRel.RTL.__Global.Unassigned() ;

      oShape = _shape as DRAROVEL_Shape ;

      if ( oShape is null)
        return res ;

      //edit mode
      if ( oShape.IsEditable && macroFetchRecord( oShape.Uid, _cursor ) )
        oGisDb.sqlGetBindedField( -1, true, _cursor ); // we skip UID

      //query mode
      bool b_uid_changed = ( cursorSql[_cursor].currShape is null ) || !(cursorSql[_cursor].currShape.Uid == oShape.Uid);

      if ( b_uid_changed )
        cursorSql[_cursor].currShape = GetShape( oShape.Uid, _cursor ) ;

      res = oGisDb.sqlGetBindedField( _field, b_uid_changed, _cursor );

      return res;
    }

    protected internal override void doDestroy()
    {
      Object tmp = (Object)oGisDb ;
      LorlaRel.RTL.__Global.FreeObject( ref tmp );
      oGisDb = (DRAROVEL_DbAbstract)tmp ;
      base.doDestroy();
    }

    #region Public
    /// <summary>
    ///  Create a class instance.
    /// </summary>
    public DRAROVEL_LayerSqlLibpq()
      : base()
    {
      oGisDb = new DRAROVEL_DbLibpq();
    }

    #region Build
    /// <inheritdoc/>
    public override void Build(
      String         _path,
      DRAROVEL_Extent    _extent,
      DRAROVEL_ShapeType  _type,
      DRAROVEL_DimensionType _dim
      )
    {
      try
      {
        oGisDb.sqlBuild(
          _path,
          _extent,
          _type,
          "Native",
          Name
          );
      }
      finally
      {
        base.Build( _path, _extent, _type,_dim );
      }
    }
    #endregion Build

    #region Recognize

    /// <inheritdoc/> 
    public override bool PreRecognize(
      String _path,
      ref String _new_path
      )
      {
        bool res;

        res = oGisDb.PreRecognize( _path,"Native", 6 );

        return res;
      }

    #endregion  Recognize

    #region MetaClass

    /// <inheritdoc/> 
    public new class MetaClass : DRAROVEL_LayerSqlAbstract.MetaClass
    {
      /// <summary>
      /// A class instance being a new()-like constructor for the layer classe.
      /// </summary>
      static public readonly MetaClass Instance = new MetaClass();

      /// <summary>
      /// Create a class instance.
      /// </summary>
      protected internal MetaClass()
      {
      }

      /// <inheritdoc/> 
      public override Type ActualType()
      {
        return typeof( DRAROVEL_LayerSqlLibpq );
      }

      /// <inheritdoc/> 
      public override object @new()
      {
        return new DRAROVEL_LayerSqlLibpq();
      }
    }
    #endregion MetaClass

    /// <inheritdoc/> 
    public override DRAROVEL_Layer.MetaClass GetMetaClass()
    {
      return DRAROVEL_LayerSqlLibpq.MetaClass.Instance;
    }

    #endregion Public
  }
}
