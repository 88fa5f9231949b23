/*
 * Registers and implements a vector layer that reads and writes spatial rows through an ADO.NET
 * database object, converting between stored geometry or geography bytes and the layer's shape
 * objects. The registration routine hands the layer's singleton metaclass to the global registry
 * together with the file extensions and flags, and the metaclass creates layer instances. Each
 * instance owns a database object and a topology helper, which are created in the constructor and
 * freed in doDestroy. Reads go through per-cursor state: sqlQueryGetGeometry fills
 * cursorSql[_cursor] with a reusable shape, and getBindedFieldInternal reuses or refetches that
 * shape before reading a bound field. Writes prepare a statement once per table id, then set the
 * uid, geometry or blob values.
 */
namespace LorlaRel.NDK
{
  using System;
  using System.Drawing ;
  using System.Windows.Forms;

  using LorlaRel.RTL;

  using LorlaRel.NDK;

  /// <summary>
  ///   Unit registration routine.
  /// </summary>
  public class Unit_GisLayerSqlGmMsSpatialAdoNet
  {
    /// <summary>
    ///   Unit registration routine.
    /// </summary>
    public static void SelfRegisterLayer()
    {
      // Both extensions travel in one semicolon-separated string, and the flag value is passed as
      // the sum 1 + 2 + 4 + 8, which is 15.
      DRAROVEL_Utils.__Global.RegisterLayer(
                                        "DK-TTKLS",
                                        "SQL Layer Connector",
                                        DRAROVEL_LayerSqlGmMsSpatialAdoNet.MetaClass.Instance,
                                        ".ttkls;.ttklayer",
                                        DRAROVEL_RegisteredLayerType.Vector,
                                        DRAROVEL_RegisteredFormatType.Server,
                                        1 + 2 + 4 + 8,
                                        true
                                       );
    }
  }
}
namespace LorlaRel.NDK
{
  using System;
  using System.Drawing ;
  using System.Windows.Forms;

  using LorlaRel.RTL;

  using LorlaRel.NDK;

  /// <summary>
  ///   Layer for Geomedia MS Spatial.
  /// </summary>
  public class DRAROVEL_LayerSqlGmMsSpatialAdoNet : DRAROVEL_LayerSqlGmMsSpatialAbstract
  {
    /// <summary>
    /// Used only when FFixTopology is set, to repair polygons and arcs before native export; this
    /// layer owns it and frees it in doDestroy.
    /// </summary>
    internal DRAROVEL_Topology oTopology;

    /// <summary>
    ///   MetaClass of the current layer.
    /// </summary>
    public new class MetaClass : DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass
    {
      /// <summary>
      ///   Singleton object.
      /// </summary>
      public static readonly DRAROVEL_LayerSqlGmMsSpatialAdoNet.MetaClass Instance;

      /// <summary>
      /// Runs once, before Instance is first used, so the registration call and GetMetaClass both
      /// hand out the same object.
      /// </summary>
      static MetaClass()
      {
        Instance = new DRAROVEL_LayerSqlGmMsSpatialAdoNet.MetaClass();
      }

      /// <inheritdoc/>
      protected internal MetaClass()
      {
      }

      /// <inheritdoc/>
      public override System.Type ActualType()
      {
        return typeof(DRAROVEL_LayerSqlGmMsSpatialAdoNet);
      }

      /// <inheritdoc/>
      public override Object @new()
      {
        // Each call yields a separate layer with its own database and topology objects, built by
        // the default constructor.
        return new DRAROVEL_LayerSqlGmMsSpatialAdoNet();
      }
    }

    #region overrides

    /// <inheritdoc/>
    protected internal override void sqlQueryGetGeometry(
      Int64 _uid ,
      DRAROVEL_ShapeType _shapetype ,
      Int32 _cursor
    )
    {
      byte[] bts ;
      Int32 srid = 0 ;

      // Clearing first means that null bytes, a decoding failure or an unhandled shape type all
      // leave the cursor with no current shape.
      cursorSql[ _cursor ].currShape = null ;

      // The SRID comes back through the ref argument together with the bytes and is passed on to
      // the decoder.
      bts = oGisDb.sqlQueryGetGeomPtr( FGeometryColumnNative, _cursor, ref srid ) ;
      try
      {
        if ( bts != null )
        {
          // Any geometry type other than SqlGeometry is decoded as geography.
          if ( oGisDb.GeometryType == DRAROVEL_SubDataType.SqlGeometry )
            cursorSql[ _cursor ].currShape = DRAROVEL_GeometryFactoryEnt.GisCreateShapeFromSqlGeometry(
                                               bts, srid
                                             ) ;
          else
            cursorSql[ _cursor ].currShape = DRAROVEL_GeometryFactoryEnt.GisCreateShapeFromSqlGeography(
                                               bts, srid
                                             ) ;
        }
        else
          cursorSql[ _cursor ].currShape = null ;
      }
      catch ( Exception )
      {
        // Decoding errors are swallowed, so the caller sees a null current shape rather than an
        // exception.
        cursorSql[ _cursor ].currShape = null ;
      }

      if ( cursorSql[ _cursor ].currShape == null )
        return ;

      Object o1;
      // For each handled type, the freshly decoded shape is copied into the cursor's reusable
      // shape of that type, tagged with _uid and this layer. The temporary is then freed, and
      // currShape is pointed at the reusable object. A polygon row therefore ends with currShape
      // being the same object as currPolygon.
      switch( cursorSql[ _cursor ].currShape.ShapeType )
      {
        case DRAROVEL_ShapeType.Point :
          {
            cursorSql[ _cursor ].currPoint.Recreate( cursorSql[ _cursor ].currShape,
                                                     null,
                                                     false,
                                                     _uid,
                                                     this ) ;
            // FreeObject takes an Object by ref, so the shape passes through o1 and is cast back.
            o1 = cursorSql[ _cursor ].currShape;
            LorlaRel.RTL.__Global.FreeObject(ref o1);
            cursorSql[ _cursor ].currShape = (DRAROVEL_Shape)o1;
            // This assignment replaces whatever the free left in currShape, so the cursor ends up
            // referring to the reusable shape, not the freed one.
            cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currPoint ;
            break;
          }
        case DRAROVEL_ShapeType.MultiPoint :
          {
            cursorSql[ _cursor ].currMultipoint.Recreate( cursorSql[ _cursor ].currShape,
                                                          null,
                                                          false,
                                                          _uid,
                                                          this ) ;
            o1 = cursorSql[ _cursor ].currShape;
            LorlaRel.RTL.__Global.FreeObject(ref o1);
            cursorSql[ _cursor ].currShape = (DRAROVEL_Shape)o1;
            cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currMultipoint ;
            break;
          }
        case DRAROVEL_ShapeType.Arc :
          {
            cursorSql[ _cursor ].currArc.Recreate( cursorSql[ _cursor ].currShape,
                                                   null,
                                                   false,
                                                   _uid,
                                                   this ) ;
            o1 = cursorSql[ _cursor ].currShape;
            LorlaRel.RTL.__Global.FreeObject(ref o1);
            cursorSql[ _cursor ].currShape = (DRAROVEL_Shape)o1;
            cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currArc ;
            break;
          }
        case DRAROVEL_ShapeType.Polygon :
          {
            cursorSql[ _cursor ].currPolygon.Recreate( cursorSql[ _cursor ].currShape,
                                                       null,
                                                       false,
                                                       _uid,
                                                       this ) ;
            o1 = cursorSql[ _cursor ].currShape;
            LorlaRel.RTL.__Global.FreeObject(ref o1);
            cursorSql[ _cursor ].currShape = (DRAROVEL_Shape)o1;
            cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currPolygon ;
            break;
          }
        case DRAROVEL_ShapeType.Complex :
          {
            // Only the complex shape's Recreate takes a dimension argument, and it is given
            // Unknown here.
            cursorSql[ _cursor ].currComplex.Recreate( cursorSql[ _cursor ].currShape,
                                                       null,
                                                       false,
                                                       _uid,
                                                       this,
                                                       DRAROVEL_DimensionType.Unknown
                                                     ) ;
            o1 = cursorSql[ _cursor ].currShape;
            LorlaRel.RTL.__Global.FreeObject(ref o1);
            cursorSql[ _cursor ].currShape = (DRAROVEL_Shape)o1;
            cursorSql[ _cursor ].currShape = cursorSql[ _cursor ].currComplex ;
            break;
          }
        default:
          {
            // Shape types other than the five above leave the cursor without a current shape.
            cursorSql[ _cursor ].currShape = null ;
            break;
          }
      }
    }

    /// <inheritdoc/>
    protected internal override String sqlQueryNameGEOUID(
      Int32 _cursor
    )
    {
      // fixGEOUID caches which of the two candidate uid column names applies, with a negative
      // value meaning it is not yet resolved. The database chooses between index 0 and index 1 on
      // the first call only. If it returns 1, every later call returns getCmdGEOUID(1) without
      // querying again.
      if ( fixGEOUID < 0 )
        fixGEOUID = oGisDb.sqlQueryNameGEOUID( getCmdGEOUID( 0 ),
                                               getCmdGEOUID( 1 ),
                                               _cursor
                                              ) ;
      return getCmdGEOUID( fixGEOUID ) ;
    }

    /// <inheritdoc/>
    protected internal override Object sqlQueryGetGEOUID(
      Int32 _cursor
    )
    {
      // The uid column name is resolved first, and its value is then read from the same cursor.
      return oGisDb.sqlQueryGetGEOUID( sqlQueryNameGEOUID( _cursor ), _cursor ) ;
    }

    /// <inheritdoc/>
    protected internal override void sqlTableAppend(
      Int32 _id ,
      String _table
    )
    {
      // When a statement is already prepared for this id, the call does nothing, so repeated
      // appends reuse the prepared statement.
      if ( oGisDb.sqlTablePrepared( _id ) )
        return ;

      oGisDb.sqlTableAppend( _id, prepareAppendParams( _table ) ) ;
      // The parameter macro runs only after the append statement has been prepared for this id.
      macroAppendParams( _id, _table ) ;
    }

    /// <inheritdoc/>
    protected internal override void sqlTableOpenWrite(
      Int32 _id ,
      String _table ,
      String _uidCol ,
      Int64 _uidVal
    )
    {
      // The update statement, keyed on the uid column, is prepared only once per id. The uid value
      // is set on every call, so each write targets the requested row.
      if ( !oGisDb.sqlTablePrepared( _id ) )
      {
        oGisDb.sqlTableOpenWrite( _id, prepareUpdateParams( _table, _uidCol ) ) ;
        macroAppendParams( _id, _table ) ;
      }

      oGisDb.sqlTableSetField( _id, _uidCol, _uidVal, 1 ) ;
    }

    /// <inheritdoc/>
    protected internal override void sqlTableSetGeometry(
      Int32 _id ,
      String _name ,
      DRAROVEL_Shape _shp
    )
    {
      Object s = null ;
      // The shape fills s by reference, and the result is stored as a blob rather than as a native
      // geometry.
      _shp.ExportToGDO( ref s ) ;
      Object dobytes = s ;
      oGisDb.sqlTableSetBlob( _id, _name, dobytes, null ) ;
      dobytes = LorlaRel.RTL.__Global.Unassigned() ;
    }

    /// <inheritdoc/>
    protected internal override void sqlTableSetGeometryNative(
      Int32 _id ,
      String _name ,
      DRAROVEL_Shape _shp
    )
    {
      DRAROVEL_Shape shp;
      Boolean wasFixed;
      Object s = null ;

      wasFixed = false;
      // A topology fix is attempted only for polygons and arcs, and only when FFixTopology is on.
      // FixShapeEx may return a different shape object from the one passed in.
      if ( FFixTopology &&
          (
           ( _shp.ShapeType == DRAROVEL_ShapeType.Polygon ) ||
           ( _shp.ShapeType == DRAROVEL_ShapeType.Arc )
          )
         )
        shp = oTopology.FixShapeEx( _shp, true, true, ref wasFixed ) ; // no Free
      else
        shp = _shp; // no Free

      // FSrid is held as a string and converted to an integer for the export.
      if ( oGisDb.GeometryType == DRAROVEL_SubDataType.SqlGeometry )
        DRAROVEL_GeometryFactoryEnt.GisExportShapeToSqlGeometry(
          shp, LorlaRel.RTL.__Global.StrToInt( FSrid ), ref s
        ) ;
      else
        DRAROVEL_GeometryFactoryEnt.GisExportShapeToSqlGeography(
          shp, LorlaRel.RTL.__Global.StrToInt( FSrid ), ref s
        ) ;

      oGisDb.sqlTableSetGeometry( _id, _name, s, null ) ;

      // Only a shape produced by the topology fix differs from the input, and only that shape is
      // freed here; the caller's shape is left to the caller.
      if ( ! Object.ReferenceEquals( _shp, shp ) ) {
        //ComInterface fix
        Object o1 = shp;
        LorlaRel.RTL.__Global.FreeObject(ref o1);
        shp = (DRAROVEL_Shape)o1;
      }
    }

    /// <inheritdoc/>
    protected internal override int bindFieldInternal(
      string _name ,
      int    _cursor
    )
    {
      return oGisDb.sqlBindField( _name, _cursor ) ;
    }

    /// <inheritdoc/>
    protected internal override Object getBindedFieldInternal(
      Object _shape,
      Int32 _field,
      Int32 _cursor
    )
    {
      DRAROVEL_Shape shp ;
      Boolean reopen ;
      //COM interface fix
      Object result;

      result = LorlaRel.RTL.__Global.Unassigned();
      // Anything that is not a DRAROVEL_Shape, including null, returns the unassigned value rather
      // than raising an exception.
      shp = _shape as DRAROVEL_Shape ;
      if ( shp == null )
        return result;

      // For an editable shape, a successful macroFetchRecord for its uid is followed by a
      // sqlGetBindedField call with reopen true, before the normal read below.
      if ( shp.IsEditable )
      {
        if ( macroFetchRecord( shp.Uid, _cursor ) )
          oGisDb.sqlGetBindedField( -1, true, _cursor ) ;
      }

      // The row is refetched when the cursor holds no shape or holds a shape with a different uid.
      // Reading field 0 and then field 3 of uid 7 reopens on the first read only; the second read
      // reuses the current row with reopen false.
      reopen = (cursorSql[ _cursor ].currShape == null) ||
               (cursorSql[ _cursor ].currShape.Uid != shp.Uid) ;
      if ( reopen )
        cursorSql[ _cursor ].currShape = GetShape( shp.Uid, _cursor ) ;


      result = oGisDb.sqlGetBindedField( _field, reopen, _cursor ) ;
      return result;
    }
    #endregion

    #region Alien
    /// <inheritdoc/>
    protected internal override void doDestroy()
    {
      // Each owned object is freed through an Object variable passed by ref and cast back, and
      // only afterwards does the base class clean up.
      Object o1;
      o1 = oGisDb;
      LorlaRel.RTL.__Global.FreeObject(ref o1);
      oGisDb = (DRAROVEL_DbAbstract)o1;

      o1 = oTopology;
      LorlaRel.RTL.__Global.FreeObject(ref o1);
      oTopology = (DRAROVEL_Topology)o1;
      base.doDestroy();
    }

    /// <summary>
    ///   Default constructor.
    /// </summary>
    public DRAROVEL_LayerSqlGmMsSpatialAdoNet()
    {
      oGisDb = new DRAROVEL_DbAdoNet() ;
      oTopology = new DRAROVEL_Topology() ;

      // canSkipField is switched on for this layer in the constructor.
      canSkipField = true ;
    }

    /// <inheritdoc/>
    public override void Build(
      String            _path,
      DRAROVEL_Extent       _extent,
      DRAROVEL_ShapeType    _type,
      DRAROVEL_DimensionType _dim
    )
    {
      // base.Build runs even when sqlBuild throws, and the exception still propagates afterwards.
      try
      {
        oGisDb.sqlBuild( _path, _extent, _type, "GeomediaMsSpatial", this.Name ) ;
      }
      finally
      {
        base.Build( _path, _extent, _type, _dim );
      }
    }

    /// <inheritdoc/>
    public override bool PreRecognize(
      string _path ,
      ref string _new_path
    )
    {
      // Recognition is delegated to the database object, and _new_path is left unchanged.
      return oGisDb.PreRecognize(
        _path,
        "GeomediaMsSpatial",
        4
      );
    }

    /// <inheritdoc/>
    public override DRAROVEL_Layer.MetaClass GetMetaClass()
    {
      // This returns the same singleton that the registration routine passes to the registry.
      return DRAROVEL_LayerSqlGmMsSpatialAdoNet.MetaClass.Instance;
    }
    #endregion
  }
}
