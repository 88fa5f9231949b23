/*
 * Serialises a shape into a byte array, reads single field values by UID, builds the layer's field
 * list from the features table, and keeps per-cursor shape buffers for SQL layers. exportToSCB
 * sizes a byte array from the point count and dimension, writes a header, then hands the shape to
 * a writer chosen by shape type. setUp opens a probe query on cursor 0 and feeds the table
 * structure to macroAddField. getFieldInternal calls macroFetchRecord to move a cursor onto the
 * wanted UID before reading. cursorOpen and cursorClose grow and trim the shared cursorSql array,
 * all under the layer's thread lock.
 */
namespace LorlaRel.NDK
{
    using System;
    #region Imports
    using RTL = LorlaRel.RTL;

    #endregion

    /// <summary>
    /// Base class for Sql layers (LayerSqlSde, LayerSqlGdal, LayerSqlAdo).
    /// </summary>
    public abstract partial class DRAROVEL_LayerSqlSdeAbstract
        : DRAROVEL_LayerVectorSqlAbstract
    {

        #region protected

        /// <summary>
        /// Convert shape to SCB format.
        /// </summary>
        /// <param name="_shp">
        /// shape to be converted
        /// </param>
        /// <param name="_scb">
        /// converted value
        /// </param>
        protected internal void exportToSCB(
          DRAROVEL_Shape _shp,
          ref object _scb
        )
        {
            #region Local usage

            ShapeWriteContext ctx ;
            byte byte8 ;
            byte type ;
            long cnt13 ;
            uint numPoints ;
            uint numParts ;
            #endregion

            // The context starts from its default value and carries the source shape and this
            // layer to the helper writers, which take it by reference so they can update its
            // offset and count.
            ctx = default(ShapeWriteContext) ;
            ctx._shp = _shp ;
            ctx.pg = this ;

            // A null or empty shape returns without assigning _scb, so the caller keeps whatever
            // value it passed in.
            if ( ctx._shp == null )
            {
                return ;
            }
            if ( ctx._shp.IsEmpty )
            {
                return ;
            }

            // The projection lock is held for the whole export and released in the finally block,
            // even when a writer or the unsupported-type branch throws.
            ctx._shp.Lock(  DRAROVEL_Lock.Projection ) ;
            try {
                ctx.count = 0 ;
                ctx.shp = ctx._shp ;
                numParts = (uint)ctx.shp.GetNumParts() ;
                // A shape with no parts yields a one-element byte array (bounds 0..0) and no
                // header is written.
                if (numParts == 0) {
                    _scb = RTL.__Global.VarArrayCreate(new int[] { 0, 0 }, RTL.VarType.Byte);
                    return;
                }
                numPoints = (uint)ctx.shp.GetNumPoints() ;
                // The dimension picks the code written into the header (XYZ 1, XYM 2, XYZM 3,
                // anything else 0) and the bytes reserved per point. The total is 8 plus the point
                // count times that size. For example, 4 XYZM points give 8 + 4*36 = 152 bytes when
                // isNewVersion is set, and 8 + 4*20 = 88 otherwise.
                switch ( ctx.shp.Dimension )
                {
                    case DRAROVEL_DimensionType.XYZ:
                                        byte8  = (byte)( 1 ) ;
                                        if (isNewVersion) {
                                          cnt13 = 8 + numPoints * 27 ;
                                        } else {
                                          cnt13 = 8 + numPoints * 15 ;
                                        }
                                        break ;
                    case DRAROVEL_DimensionType.XYM:
                                        byte8  = (byte)( 2 ) ;
                                        if (isNewVersion) {
                                          cnt13 = 8 + numPoints * 27 ;
                                        } else {
                                          cnt13 = 8 + numPoints * 15 ;
                                        }
                                        break ;
                    case DRAROVEL_DimensionType.XYZM:
                                        byte8  = (byte)( 3 ) ;
                                        if (isNewVersion) {
                                          cnt13 = 8 + numPoints * 36 ;
                                        } else {
                                          cnt13 = 8 + numPoints * 20 ;
                                        }
                                        break ;
                    default :
                                        byte8  = (byte)( 0 ) ;
                                        if (isNewVersion) {
                                          cnt13 = 8 + numPoints * 18 ;
                                        } else {
                                          cnt13 = 8 + numPoints * 10 ;
                                        }
                                        break ;
                }

                // The upper bound is cnt13 - 1 because the bounds are inclusive, so an 88-byte
                // size becomes bounds 0..87.
                _scb = RTL.__Global.VarArrayCreate(
                                                new[] { 0, (int)(cnt13 - 1) },
                                                RTL.VarType.Byte
                                               ) ;

                // The writers fill ctx.vr starting at offset 0.
                ctx.vr = _scb as byte[] ;
                ctx.vr_off = 0;

                // cnt2 keeps the start offset so that XDbf can later go back to the header
                // position after the writers have moved vr_off forward.
                int cnt2 = ctx.vr_off;

                // The header layout depends on isNewVersion. The new layout calls LDbc with 4 and
                // writes a type byte of 1. The old layout calls LDbc with 5 and writes no type
                // byte. Both then write the dimension code and call LDbc with 2.
                if (isNewVersion) {
                  LDbc( ref ctx, ref ctx.vr_off, 4 ) ;
                  type = (byte)( 1 ) ;
                  VDbo( ref ctx, ref ctx.vr, ref ctx.vr_off, type, 1 ) ;
                } else {
                  LDbc(ref ctx, ref ctx.vr_off, 5);
                }
                VDbo( ref ctx, ref ctx.vr, ref ctx.vr_off, byte8, 1 ) ;
                LDbc(ref ctx, ref ctx.vr_off, 2);

                // call proper writer
                switch (ctx.shp.ShapeType)
                {
                    case DRAROVEL_ShapeType.Point: jDby(ref ctx); break;
                    case DRAROVEL_ShapeType.MultiPoint: GDbd(ref ctx); break;
                    case DRAROVEL_ShapeType.Arc: LDbO(ref ctx); break;
                    case DRAROVEL_ShapeType.Polygon: LDbO(ref ctx); break;
                    case DRAROVEL_ShapeType.MultiPatch: LDbO(ref ctx); break;
                    default: throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_UNSUPPORTEDFEATURE), "", (int)ctx.shp.ShapeType);
                }


                // The value passed back is whatever count the writers accumulated, less 8.
                // ctx.count is reset to zero before XDbf is called at the saved start offset.
                var revalue = (long)(ctx.count - 8);

                ctx.count = 0;
                XDbf(ref ctx, ref ctx.vr, ref cnt2, ref revalue);
            }
            finally {
              ctx._shp.Unlock ();
            }
        }


        /// <summary>
        ///   Add a field; the UID column is marked as an internal field.
        /// </summary>
        /// <param name="_uidname">name of the UID column</param>
        /// <param name="_name">name of the column</param>
        /// <param name="_type">type of the column</param>
        /// <param name="_width">width of the column</param>
        /// <param name="_decimal">decimal part of the column</param>
        /// <param name="_saved">if true then field is added as a permanent field </param>
        /// <param name="_binary">binary size of the column</param>
        protected internal void macroAddField(
            string _uidname,
            string _name,
            DRAROVEL_FieldType _type,
            int _width,
            int _decimal,
            bool _saved = true,
            int _binary = 0
        )
        {
            // The name must match the UID column under CompareText. The flags are then set on the
            // last entry of Fields, which relies on AddFieldInternal having appended the new field
            // at the end.
            DRAROVEL_LayerSqlSdeAbstract layer = this;

            AddFieldInternal(
                _name, _type, _width, _decimal, _saved, _binary
            ) ;

            // The UID field is flagged as file format, read-only, hidden and UID. Other fields
            // keep the settings AddFieldInternal gave them.
            if (RTL.__Global.CompareText(_name, _uidname) == 0 && (layer.Fields.Count > 0)) {
                DRAROVEL_FieldInfo fld = FieldInfo(layer.Fields.Count - 1);
                fld.FileFormat = true;
                fld.ReadOnly = true;
                fld.Hidden = true;
                fld.IsUID = true;
            }
        }

        /// <summary>
        /// Search for record with given UID.
        /// </summary>
        /// <param name="_uid">
        /// UID to search for.
        /// </param>
        /// <param name="_cursor">
        /// cursor handle
        /// </param>
        /// <returns>
        /// True if the record is not found.
        /// </returns>
        protected internal virtual bool macroFetchRecord(
            long _uid,
            int _cursor
        )
        {
            DRAROVEL_LayerSqlSdeAbstract layer = this;

            // If the cursor is already positioned on the requested UID, no query is run and false
            // is returned.
            bool res = true;
            if (
            !oGisDb.sqlQueryEof(_cursor) &&
            RTL.__Global.VarToInt32(sqlQueryGetGEOUID(_cursor)) == _uid
            ) {
            res = false;
            }
            // Otherwise the cursor is closed and reopened on a query filtered by the UID column.
            // The return value stays true even after reopening, so callers must check EOF
            // themselves.
            if (res) {
                oGisDb.sqlQueryClose(_cursor);
                // Geometry and geography storage use command 76 on TableFeatures with a
                // "column=uid" condition and an empty third argument.
                if (layer.storTypeIsGeometry() || layer.storTypeIsGeography())
                {
                    oGisDb.sqlQueryOpen(
                    RTL.__Global.Format(
                      layer.getCmd(76),
                      new object[] {
                        layer.TableFeatures,
                        RTL.__Global.Format(
                          "%s=%d",
                          new object[] {nameColumnFeaUid, _uid}
                        ),
                        ""
                      }
                    ),
                    _cursor
                    );
                }
                else
                if (layer.storTypeIsStGeometry() || layer.storTypeIsSdoGeometry()) 
                {
                    oGisDb.sqlQueryOpen(
                    RTL.__Global.Format(
                      layer.getCmd(67),
                      new object[] {
                        columnsNames,
                        castGeometry,
                        layer.TableGeometry,
                        RTL.__Global.Format(
                          " WHERE %s=%d",
                          new object[] {nameColumnFeaUid, _uid}
                        )
                      }
                    ),
                    _cursor
                    );
                }
                else
                {
                    oGisDb.sqlQueryOpen(
                    RTL.__Global.Format(
                      layer.getCmd(54),
                      new object[] {
                          layer.ViewFeatures,
                          layer.TableGeometry,
                          _uid,
                          nameColumnFeaUid
                      }
                    ),
                    _cursor
                    );
                }
            }
            return res;
        }

        #endregion // protected

        #region protected

        /// <inheritdoc />
        protected internal override object getFieldInternal(
            long _uid, string _name, int _cursor
        )
          {
            DRAROVEL_LayerSqlSdeAbstract layer = this;

            // The body runs under the layer's thread lock, and the finally block releases it on
            // every return path.
            layer.lockThread();
            try
            {
                // A negative UID returns Unassigned without touching the cursor.
                if (_uid < 0)
                {
                    return RTL.__Global.Unassigned() ;
                }

                // The return value is ignored. Whether the record was found is decided by the EOF
                // check that follows.
                macroFetchRecord( _uid, _cursor );

                if (!oGisDb.sqlQueryEof(_cursor))
                {  
                    // Any exception while reading the field, such as an unknown column name, is
                    // swallowed and turned into Unassigned.
                    try
                    {
                        return oGisDb.sqlQueryGetField(_name, _cursor);
                    }
                    catch (System.Exception)
                    {
                         return RTL.__Global.Unassigned() ;
                    }
                }
                else
                {
                    return RTL.__Global.Unassigned() ;
                }
            }
            finally
            {
                  layer.unlockThread();
            }
        }


        /// <inheritdoc />
        protected internal override void setUp()
        {
            DRAROVEL_LayerSqlSdeAbstract layer = this;

            // RTree use is switched off before base.setUp runs, so the base setup sees that
            // setting.
            __Global.EnableEnterprise(this);

            FUseRTree = false ;
            base.setUp();
            macroInitSetUp();

            // Both branches open a probe query on cursor 0 with a "uid=0" condition. Its column
            // structure is passed to macroAddField, which builds the field list, and then cursor 0
            // is closed.
            if ( layer.storTypeIsStGeometry () || layer.storTypeIsSdoGeometry() ) {
                // For ST and SDO storage, the extended column list is used only to build the probe
                // query. It is cleared before the structure read and rebuilt with
                // prepareColumnsNames once the fields exist.
                columnsNames = layer.prepareColumnsNamesEx() ;
                oGisDb.sqlQueryOpen(
                    RTL.__Global.Format(
                      layer.getCmd(51),
                      new object[] {
                        columnsNames,
                        layer.TableFeatures,
                        RTL.__Global.Format( "%s=0", new object[] {nameColumnFeaUid} )
                      }
                    ),
                    0
                );
                columnsNames = "";
                oGisDb.sqlQueryStructure(nameTableFeatures, nameColumnFeaUid, macroAddField);
                oGisDb.sqlQueryClose(0);
                columnsNames = layer.prepareColumnsNames() ;
            } else {
                oGisDb.sqlQueryOpen(
                    RTL.__Global.Format(
                      layer.getCmd(52),
                      new object[] {
                        layer.TableFeatures,
                        RTL.__Global.Format( "%s=0", new object[] {nameColumnFeaUid} )
                      }
                    ),
                    0
                );
                oGisDb.sqlQueryStructure(nameTableFeatures, nameColumnFeaUid, macroAddField);
                oGisDb.sqlQueryClose(0);
            }
            // fixGEOUID is reset to -1 after the field list is built.
            fixGEOUID = -1;

            // FFileInfo is set to a fixed description string.
            FFileInfo = "ArcSDE for Vector Storage (TTKLS)" ;
        }

        /// <inheritdoc />
        protected internal override int cursorOpen()
        {
            DRAROVEL_LayerSqlSdeAbstract layer = this;

            // The base class allocates the cursor number, and this override attaches SQL-specific
            // state to it while the thread lock is held.
            int res;
            layer.lockThread();
            try
            {
                res = base.cursorOpen() ;

                // The array grows only when the new index falls past its end, and then to exactly
                // res + 1 slots. For example, a length of 2 and res = 3 give a length of 4, with
                // slot 2 left at its default value.
                if ( res >= ( cursorSql != null ? ((System.Array)cursorSql).Length : 0 ) )
                {
                    int newLength = res + 1 ;
                    Array.Resize( ref cursorSql, newLength ) ;
                } 

                // Each open cursor gets fresh, empty shape objects, one per shape kind, and both
                // join-disable flags are cleared.
                cursorSql[res].curInUse = true ;
                cursorSql[res].currPoint = new DRAROVEL_ShapePoint( null, null, false, -1, null ) ;
                cursorSql[res].currMultipoint = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, null ) ;
                cursorSql[res].currArc = new DRAROVEL_ShapeArc( null, null, false, -1, null ) ;
                cursorSql[res].currPolygon = new DRAROVEL_ShapePolygon( null, null, false, -1, null ) ;
                cursorSql[res].currComplex = new DRAROVEL_ShapeComplex( null, null, false, -1, null ) ;
                cursorSql[res].currMultiPatch = new DRAROVEL_ShapeMultiPatch( null, null, false, -1, null ) ;
                cursorSql[res].disableJoinPrimary = false ;
                cursorSql[res].disableJoin        = false ;

                // Only cursors numbered above 1 are opened on oGisDb, so cursors 0 and 1 are not
                // opened here.
                if ( res > 1 )
                {
                    oGisDb.cursorOpen(res) ;
                }
            }
            finally
            {
                  layer.unlockThread();
            }
            return res ;
        }

        /// <inheritdoc />
        protected internal override void cursorClose(
            int _cursor
            )
        {
            DRAROVEL_LayerSqlSdeAbstract layer = this;

            layer.lockThread();
            try
            {
                // The slot is marked free and each cached shape is released through FreeObject.
                // The field then receives whatever FreeObject left in the reference.
                cursorSql[_cursor].curInUse = false ;
                object obj;
                obj = cursorSql[_cursor].currPoint; RTL.__Global.FreeObject(ref obj); cursorSql[_cursor].currPoint = (DRAROVEL_ShapePoint)obj ;
                obj = cursorSql[_cursor].currMultipoint; RTL.__Global.FreeObject(ref obj); cursorSql[_cursor].currMultipoint = (DRAROVEL_ShapeMultiPoint)obj ;
                obj = cursorSql[_cursor].currArc; RTL.__Global.FreeObject(ref obj); cursorSql[_cursor].currArc = (DRAROVEL_ShapeArc)obj ;
                obj = cursorSql[_cursor].currPolygon; RTL.__Global.FreeObject(ref obj); cursorSql[_cursor].currPolygon = (DRAROVEL_ShapePolygon)obj ;
                obj = cursorSql[_cursor].currComplex; RTL.__Global.FreeObject(ref obj); cursorSql[_cursor].currComplex = (DRAROVEL_ShapeComplex)obj ;
                obj = cursorSql[_cursor].currMultiPatch; RTL.__Global.FreeObject(ref obj); cursorSql[_cursor].currMultiPatch = (DRAROVEL_ShapeMultiPatch)obj ;
                // Free slots are trimmed from the end of the array until an in-use slot is
                // reached. For example, with flags [used, free, free] after the close, the array
                // shrinks to length 1. Free slots between used ones stay in place.
                for ( int i = ( cursorSql != null ? ((System.Array)cursorSql).Length : 0 ) - 1; i >= 0 ; i-- )
                {
                    if ( !cursorSql[i].curInUse )
                    {
                        System.Array.Resize<DRAROVEL_LayerSqlSdeAbstract.T_cursorSql_LayerSqlSde>( ref cursorSql, i ) ;
                    }
                    else
                    {
                        break ;
                    }
                }

                // Cursor 0 is never closed on oGisDb here, while any positive cursor is, provided
                // oGisDb exists. The base close runs last, after the SQL state is gone.
                if (_cursor > 0)
                {
                    if (  oGisDb != null )
                    {
                        oGisDb.cursorClose( _cursor ) ;
                    }
                }

                base.cursorClose(_cursor) ;
            }
            finally
            {
                  layer.unlockThread();
            }
        }

        #endregion // protected
    } // DRAROVEL_LayerSqlSdeAbstract
}
