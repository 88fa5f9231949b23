/*
 * An abstract SQL vector layer that writes features from another layer into its database tables,
 * either replacing the storage (ImportLayerEx) or adding to it (MergeLayerEx). It also rebuilds a
 * grid spatial index of up to three levels, lists the layers that a catalog query reports, finds
 * shapes by uid through SQL cursors, and saves modified in-memory items. It includes helpers for
 * precision scales and column metadata. The import, merge and save paths follow the same order:
 * connect, prepare field names and structure, start an update, write each accepted shape while
 * widening Extent, then update the master record and end the update. The Extent property,
 * FIsModified, Items and Fields, and the cursorSql flags are shared state that these methods set
 * or reset.
 */
namespace LorlaRel.NDK
{

    using System;
    using LorlaRel.RTL;


    /// <summary>
    ///   Abstract class for SdeLayer.
    /// </summary>
    ///

    public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
    {

        #region .LocalTypes

        /// <summary>
        /// Replaces this layer's storage with the shapes of _layer that pass the _extent, _scope,
        /// _shape and _de9im filter. It returns without effect when this layer is read-only or
        /// _layer is null. At the end it always reopens the layer from the new storage, and the
        /// busy indicator is always released, even when the storage check throws.
        /// </summary>
        public override void ImportLayerEx(
           DRAROVEL_LayerVector _layer,
           DRAROVEL_Extent _extent,
           DRAROVEL_ShapeType _type,
           String _scope,
           DRAROVEL_Shape _shape,
           String _de9im,
           bool _truncated
        )
        {
            if ( IsReadOnly )
                return;

            if ( _layer == null )
                return;


            DRAROVEL_Shape shp  ;
            DRAROVEL_Shape newShp;
            DRAROVEL_ShapeType type  ;
            bool firstShape;
            int cmdType;

            uint countSaveProgress = 0;
            // The source's last uid becomes the progress total, and each shape's Uid serves as the
            // position passed to RaiseBusyShake.
            long countLast = _layer.GetLastUid();
            bool cancel = false;

            // This starting extent is kept only when no shape is accepted. In that case it is what
            // macroMasterUpdate records.
            Extent = _layer.Extent;

            type = _type;
            firstShape = true;
            // When _type is Unknown, the source's default type is used. Only shapes of that type
            // are then written, and the Unknown branch of the filter below applies only if that
            // default is itself Unknown.
            if ( type == DRAROVEL_ShapeType.Unknown )
                type = _layer.DefaultShapeType;

            RaiseBusyPrepare( _layer, LorlaRel.RTL.__Global.Format(
               __Global._rsrc( __Global.GIS_RS_BUSY_SAVE ), Name
            ) );

            // ViewFeatures is cleared twice during the rebuild, so the caller's value is kept here
            // and restored just before Open.
            string tmpViewFeatures = FViewFeatures;
            try
            {
                // Any existing table is dropped here. Errors are ignored, and Build runs in every
                // case, except when the storage is not supported.
                EGIS_Exception unsupportedErr = null;
                try
                {
                    macroConnect();
                    // Supported storages: on MS SQL, SdeBinary, SdeOgcWkb, SdeGeometry and
                    // SdeGeography. On Oracle without the OCI provider, SdeBinary, SdeOgcWkb and
                    // SdeLob. On Oracle with it, SdeLob, SdeOgcWkb, SdeStGeometry and
                    // SdeSdoGeometry. storageName is compared with the upper-cased names, and any
                    // other database passes this check.
                    if (
                       ( oGisDb.IsMsSql && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeBinary" ) ) && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeOgcWkb" ) ) && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeGeometry" ) ) && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeGeography" ) ) ) ||
                       ( oGisDb.IsOracle && !enabledOciProvider() && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeBinary" ) ) && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeOgcWkb" ) ) && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeLob" ) ) ) ||
                       ( oGisDb.IsOracle && enabledOciProvider() && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeLob" ) )  && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeOgcWkb" ) ) && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeStGeometry" ) ) && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeSdoGeometry" ) ) )
                    )
                    {
                        // The error is kept in a variable so that the catch below can tell it
                        // apart from failures of the connect or the table drop.
                        unsupportedErr = new EGIS_Exception( __Global._rsrc(__Global.GIS_RS_ERR_UNIMPLEMENTED) );
                        throw unsupportedErr;
                    }

                    macroTableDrop();
                    macroDisconnect();
                }

                catch
                {
                    // Only the unsupported-storage error propagates. A failed drop is ignored, and
                    // Build still runs.
                    if ( unsupportedErr != null )
                        throw;
                }

                ViewFeatures = "";

                // Build recreates the storage at Path from the source's extent and dimension and
                // the resolved shape type.
                Build(
                   Path,
                   _layer.Extent,
                   type,
                   _layer.DefaultDimension
                );

                macroConnect();

                // The Z and M flags follow the dimension. Any value other than XYZM, XYZ or XYM
                // clears both.
                SupportedDimensions |= _layer.DefaultDimension;
                DefaultDimension = _layer.DefaultDimension;
                if ( DefaultDimension == DRAROVEL_DimensionType.XYZM )
                {
                    hasElevation = true;
                    hasMeasure = true;
                }
                else if ( DefaultDimension == DRAROVEL_DimensionType.XYZ )
                    hasElevation = true;
                else if ( DefaultDimension == DRAROVEL_DimensionType.XYM )
                    hasMeasure = true;
                else
                {
                    hasElevation = false;
                    hasMeasure = false;
                }
                // FDimension is the number of coordinates per vertex: XY gives 2, XYZ and XYM give
                // 3, XYZM gives 4. Any other value leaves FDimension unchanged.
                switch ( DefaultDimension )
                {
                    case DRAROVEL_DimensionType.XY: FDimension = 2; break;
                    case DRAROVEL_DimensionType.XYZ: FDimension = 3; break;
                    case DRAROVEL_DimensionType.XYM: FDimension = 3; break;
                    case DRAROVEL_DimensionType.XYZM: FDimension = 4; break;
                    default: break;
                }

                prepareInternalCS(_layer, type);

                ViewFeatures = "";
                // Fields are cleared so that the structure imported next comes only from the
                // source layer.
                Fields.Clear();

                ImportStructure(_layer);

                try
                {
                    // The export field-name mode is read from command 155 as an integer. If the
                    // lookup or the parse throws, 16 is used.
                    cmdType = LorlaRel.RTL.__Global.StrToInt(getCmd(155));
                }
                catch
                {
                    cmdType = 16;
                }
                PrepareExportFieldNames(cmdType);
                // The table is altered to match the imported fields, and the structure is then
                // exported. This must be done before any shape is written with those fields.
                macroTableAlter(this);
                ExportStructureToFLD();

                // The update and batch mode started here are always ended in the finally below,
                // including after a cancel or an exception.
                macroUpdateStart();
                macroBeginBatchMode();
                try
                {
                    foreach (DRAROVEL_Shape
                       iterator_shp in _layer.Loop(_extent, _scope, _shape, _de9im))
                    {
                        shp = iterator_shp;

                        // The shape is converted to this layer's coordinate system and limited to
                        // _extent, truncated when _truncated is set. A null result is skipped, and
                        // the result may be the source object itself.
                        newShp = shp.PrepareExportShape( CS, _extent, _truncated, true );

                        if ( newShp != null )
                        {
                            try
                            {
                                if ( !newShp.IsDeleted )
                                {
                                    if (
                                      ( newShp.ShapeType == type )
                                      ||
                                      ( type == DRAROVEL_ShapeType.Unknown )
                                    )
                                    {
                                        // The first accepted shape replaces the starting extent,
                                        // and later shapes are unioned into it. For shapes
                                        // (0,0)-(1,1) and (2,2)-(3,3), the result is (0,0)-(3,3),
                                        // whatever the source extent was.
                                        if ( firstShape )
                                        {
                                            Extent = newShp.Extent;
                                            firstShape = false;
                                        }
                                        else
                                        {
                                            Extent = __Global.GisMaxExtent( Extent, newShp.Extent );
                                        }
                                        macroShapeUpdate( newShp, true );
                                    }
                                }
                            }
                            finally
                            {
                                // Only a copy made by PrepareExportShape is freed. The original
                                // shape belongs to the source's loop.
                                if ( shp != newShp )
                                {
                                    object obj = newShp;
                                    LorlaRel.RTL.__Global.FreeObject( ref obj );
                                }
                            }
                        }

                        // The counter is checked before it is incremented, so it reads 1 on the
                        // second shape. Progress is therefore reported on shapes 2, 102, 202 and
                        // so on, and the loop stops when the handler returns true.
                        if ( countSaveProgress % 100 == 1 )
                        {
                            cancel = RaiseBusyShake( _layer, shp.Uid, countLast );
                            if ( cancel )
                                break;
                        }

                        ++countSaveProgress;
                    }

                }
                finally
                {
                    // The master record gets the accumulated extent and the resolved type, with an
                    // empty table name and XY.
                    macroMasterUpdate(Extent, type, "", DRAROVEL_DimensionType.XY);
                    macroUpdateEnd();
                    macroEndBatchMode();
                    FIsModified = false;
                }
            }
            finally
            {
                // Cached items and fields are dropped and the layer is marked closed, so Open
                // reloads it from the rebuilt storage. Errors here are swallowed so that the busy
                // release still runs.
                try
                {
                    macroDisconnect();
                    Items.Clear();
                    Fields.Clear();

                    FIsModified = false;
                    FIsOpened = false;
                    ViewFeatures = tmpViewFeatures;
                    Open();
                }
                catch
                {
                }
                RaiseBusyRelease( _layer );
            }
        }

        /// <summary>
        /// Adds the filtered shapes of _layer to the existing storage without dropping it. It
        /// returns without effect when this layer is read-only or _layer is null. On MS SQL it
        /// throws unless the storage is SdeBinary, and this check runs before any busy
        /// notification.
        /// </summary>
        public override void MergeLayerEx(
           DRAROVEL_LayerVector _layer,
           DRAROVEL_Extent _extent,
           DRAROVEL_ShapeType _type,
           String _scope,
           DRAROVEL_Shape _shape,
           String _de9im,
           bool _truncated,
           bool _restrict
        )
        {
            if ( IsReadOnly )
                 return;

            if ( _layer == null )
                return;

            DRAROVEL_Shape shp;
            DRAROVEL_Shape newShp;
            DRAROVEL_ShapeType type;
            bool firstShape;

            int cmdType;

            uint countSaveProgress;
            long countLast;
            bool cancel = false;
            macroConnect();
            if (oGisDb.IsMsSql && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeBinary" ) ))
            {
                throw new EGIS_Exception( __Global._rsrc(__Global.GIS_RS_ERR_UNIMPLEMENTED) );
            }
            countLast = _layer.GetLastUid();

            Extent = Extent;

            // A whole-world extent counts as unset, so the first shape replaces it. Any other
            // extent is kept and widened by the merged shapes.
            if(__Global.GisIsWholeWorld(Extent))
                firstShape = true;
            else
                firstShape = false;

            countSaveProgress = 0;

            // Unlike import, Unknown is not replaced by a default type, so Unknown accepts every
            // shape type.
            type = _type;

            RaiseBusyPrepare( _layer, LorlaRel.RTL.__Global.Format(
               __Global._rsrc( __Global.GIS_RS_BUSY_SAVE ), Name
            ) );

            try
            {
                try
                {
                    cmdType = LorlaRel.RTL.__Global.StrToInt(getCmd(155));
                }
                catch
                {
                    cmdType = 16;
                }
                PrepareExportFieldNames(cmdType);

                // The source also prepares its field names. The flag is false only when a layer is
                // merged into itself.
                _layer.PrepareExportFieldNames( cmdType, !ReferenceEquals( this, _layer ) );

                // The fields are merged before the loop, so they exist when macroShapeUpdate
                // writes attribute values.
                MergeStructure( _layer, _restrict, true );

                macroUpdateStart();
                try
                {
                    foreach (DRAROVEL_Shape
                       iterator_shp in _layer.Loop(_extent, _scope, _shape, _de9im))
                    {
                        shp = iterator_shp;

                        newShp = shp.PrepareExportShape( CS, _extent, _truncated, true );
                        if ( newShp != null )
                        {
                            try
                            {
                                if ( !newShp.IsDeleted )
                                {
                                    if (
                                      ( newShp.ShapeType == type ) ||
                                      ( type == DRAROVEL_ShapeType.Unknown )
                                    )
                                    {
                                        if ( firstShape )
                                        {
                                            Extent = newShp.Extent;
                                            firstShape = false;
                                        }
                                        else
                                        {
                                            Extent = __Global.GisMaxExtent( Extent, newShp.Extent );

                                        }
                                        macroShapeUpdate(newShp, true);
                                    }
                                }
                            }
                            finally
                            {
                                if ( shp != newShp )
                                {
                                    object obj = newShp;
                                    LorlaRel.RTL.__Global.FreeObject( ref obj );
                                }
                            }
                        }

                        // This uses the same throttle as import: progress is reported on shapes 2,
                        // 102, 202 and so on, and a true result cancels.
                        if ( countSaveProgress % 100 == 1 )
                        {
                            cancel = RaiseBusyShake( _layer, shp.Uid, countLast );
                            if ( cancel )
                                break;
                        }

                        ++countSaveProgress;
                    }

                }
                finally
                {
                    // Unlike import, the master update receives the Table name, and no batch mode
                    // is used.
                    macroMasterUpdate(Extent, type, Table, DRAROVEL_DimensionType.XY);

                    macroUpdateEnd();
                    FIsModified = false;
                }
            }
            finally
            {
                RaiseBusyRelease( _layer );
            }
        }

        /// <summary>
        /// Rebuilds the spatial index with up to three grid levels. Invalid sizes return silently:
        /// the first size must be positive, the others zero or more, and a third level needs a
        /// second. Each nonzero level must be at least three times the one before it, so 10, 30, 90
        /// is accepted and 10, 20, 0 is rejected because 20/10 = 2. The check that rejects a zero
        /// second level with a positive third also keeps a zero divisor out of the ratio test.
        /// </summary>
        public void RebuildSpatialIndex( double _gridSize1, double _gridSize2, double _gridSize3 )
        {
            if ( IsReadOnly )
                return;

            if  (
                   ( _gridSize1 <= 0 ) ||
                   ( _gridSize2 < 0 )  ||
                   ( _gridSize3 < 0 )
                )
                return;

            if (
                   ( _gridSize1 > 0 ) &&
                   ( _gridSize2 == 0 ) &&
                   ( _gridSize3 > 0 )
               )
               return;

            if (
                   ( ( _gridSize2 > 0 ) &&
                     ( ( _gridSize2 / _gridSize1 ) < 3 ) ) ||
                   ( ( _gridSize3 > 0 ) &&
                     ( ( _gridSize3 / _gridSize2 ) < 3 ) )
               )
               return;

            // Set-up runs before the comparison with idxGridSize1 to idxGridSize3. When all three
            // match the request, nothing is rebuilt.
            macroInitSetUp();

            if ( ( _gridSize1 == idxGridSize1 ) && ( _gridSize2 == idxGridSize2 ) &&
               ( _gridSize3 == idxGridSize3 ) )
                 return;

            // Supported storages: on MS SQL, SdeBinary and SdeOgcWkb. On Oracle, those two plus
            // SdeLob and SdeStGeometry. Any other database passes this check.
            if ( ( oGisDb.IsMsSql && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeBinary" ) ) && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeOgcWkb" ) ) ) ||
               ( oGisDb.IsOracle && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeBinary" ) )  && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeOgcWkb" ) ) &&
                 ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeLob" ) ) && ( storageName != LorlaRel.RTL.__Global.UpperCase( "SdeStGeometry" ) ) ) )
            {
                throw new EGIS_Exception( __Global._rsrc(__Global.GIS_RS_ERR_UNIMPLEMENTED) );
            }

            // For SdeStGeometry, the index is dropped with command 20 and recreated with command
            // 250 on the server, under the name schema + ".A" + layerId + "_IX1" (schema GIS and
            // layer 7 give GIS.A7_IX1). Errors are ignored, and this path returns without storing
            // the new grid sizes or running the metadata commands below.
            if ( storageName == LorlaRel.RTL.__Global.UpperCase( "SdeStGeometry" ) )
            {
                try
                {
                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd(20), strSchema + ".A"  +
                    LorlaRel.RTL.__Global.IntToStr( layerId ) + "_IX1" ) );

                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd(250), strSchema + ".A" +
                    LorlaRel.RTL.__Global.IntToStr( layerId ) + "_IX1", TableFeatures,
                    _gridSize1, _gridSize2, _gridSize3, authSrId ) );

                }
                catch
                {
                }

                return;

            }

            uint countSaveProgress = 0;
            long countLast = GetLastUid();
            bool cancel = false;

            macroUpdateStart();
            try
            {
                // Joins are disabled on cursor 0 for the scan and restored in the finally. Command
                // 86 empties the index table before every shape's entries are rewritten.
                cursorSql[ 0 ].disableJoin = true;
                // cleanup
                oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd(86),TableIndex));


                cursorFirst( 0, false, __Global.GisWholeWorld(), "", null, "", true );
                while (!cursorEof(0))
                {
                    try
                    {
                        if ((cursorShape(0) != null) && (!cursorShape(0).IsDeleted))
                        {
                            long uid_ = cursorShape(0).Uid;
                            DRAROVEL_Shape shp = cursorShape(0);

                            // Each shape goes to the first level where indexRecordsCount is at
                            // most 4, and otherwise to the next level. The level is tagged 0,
                            // 0x01000000 or 0x02000000. With sizes 10, 30, 90, a shape counting 6
                            // at 10 and 2 at 30 is written at 30 with 0x01000000. The third level
                            // takes a shape regardless of its count.
                            if ( ( _gridSize1 > 0 ) && ( _gridSize2 == 0 ||
                               ( ( _gridSize2 > 0 ) && indexRecordsCount( shp, _gridSize1 ) <= 4 ) ) )
                            {
                                macroShapeIndexUpdate(uid_, shp, _gridSize1, 0);
                            }
                            else if ( ( _gridSize2 > 0 ) && ( _gridSize3 == 0 || 
                               ( ( _gridSize3 > 0 ) && ( indexRecordsCount( shp, _gridSize2 ) <= 4 ) ) ) )
                            {
                                macroShapeIndexUpdate(uid_, shp, _gridSize2, 0x01000000);
                            }
                            else if ( _gridSize3 > 0 )
                            {
                                macroShapeIndexUpdate(uid_, shp, _gridSize3, 0x02000000);
                            }
                        }

                        // Here the counter is incremented before the check, so progress is
                        // reported on shapes 1, 101 and so on. Null and deleted rows are counted
                        // too.
                        countSaveProgress++;
                        if ( countSaveProgress % 100 == 1 )
                        {
                            cancel = RaiseBusyShake(this, cursorShape(0).Uid, countLast);
                            if ( cancel )
                                break;
                        }
                    }
                    finally
                    {
                        // Advancing in a finally moves the cursor even when the body throws or
                        // breaks.
                        cursorNext(0);
                    }
                }

                // The new sizes are recorded after a full scan and also after a cancel, because
                // break leads here. An exception skips this step.
                idxGridSize1 = _gridSize1;
                idxGridSize2 = _gridSize2;
                idxGridSize3 = _gridSize3;
            }

            finally
            {
                macroUpdateEnd();
                cursorSql[0].disableJoin = false;
            }

            // The grid sizes, formatted with a dot decimal separator, are written with command
            // 101. A blank catalog is passed as it is, and any other catalog is first wrapped by
            // command 196. Failures are ignored.
            if ( LorlaRel.RTL.__Global.IsStringEmpty( strCatalog ) )
            {
                try
                {
                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd(101), LorlaRel.RTL.__Global.DotFloatToStr( idxGridSize1 ),
                        LorlaRel.RTL.__Global.DotFloatToStr( idxGridSize2 ), LorlaRel.RTL.__Global.DotFloatToStr(idxGridSize3), strCatalog, strSchema, strName ) );
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd(101), LorlaRel.RTL.__Global.DotFloatToStr( idxGridSize1 ),
                        LorlaRel.RTL.__Global.DotFloatToStr( idxGridSize2 ), LorlaRel.RTL.__Global.DotFloatToStr(idxGridSize3), LorlaRel.RTL.__Global.Format(
                        getCmd(196), strCatalog ), strSchema, strName ) );
                }
                catch
                {
                }
            }

            // A follow-up command on the index table runs per database: 138 on MS SQL and 139 on
            // Oracle. Errors are ignored.
            if (oGisDb.IsMsSql)
            {
                try
                {
                    oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(138), this.TableIndex));
                }
                catch { }

            }
            else if (oGisDb.IsOracle)
            {
                try
                {
                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd(139), TableIndex ) );
                }
                catch { }
            }

        }

        /// <summary>
        /// Builds the list from the rows of command 31. Each name joins columns 0, 2 and 1 with
        /// ";". The list is never null: query errors are swallowed and the rows read so far are
        /// kept, and an EGIS_Exception from connecting is logged and an empty list returned.
        /// </summary>
        public override LorlaRel.RTL.TList<DRAROVEL_LayerInfo> GetAvailableLayers()
        {
            LorlaRel.RTL.TList<DRAROVEL_LayerInfo> arrLayersInfo = new LorlaRel.RTL.TList<DRAROVEL_LayerInfo>();
            string strLayerName;
            int shapeType;
            DRAROVEL_ShapeType type;
            try
            {
                macroConnect();

                try
                {
                    oGisDb.sqlQueryOpen( getCmd( 31 ), 0 );
                    while ( !oGisDb.sqlQueryEof( 0 ) )
                    {
                        strLayerName = LorlaRel.RTL.__Global.VarToString( oGisDb.sqlQueryGetFieldById( 0, 0 ) ) + ";" +
                            LorlaRel.RTL.__Global.VarToString( oGisDb.sqlQueryGetFieldById( 2, 0 ) ) + ";" +
                            LorlaRel.RTL.__Global.VarToString( oGisDb.sqlQueryGetFieldById( 1, 0 ) );

                        shapeType = LorlaRel.RTL.__Global.VarToInt32( oGisDb.sqlQueryGetFieldById( 3, 0 ) );

                        // The type is taken from bit flags in column 3. 2 together with 0x00040000
                        // gives MultiPoint. 2 alone gives Point, and it is tested before 4 (Arc)
                        // and 16 (Polygon), so 2|4 gives Point. A value with none of these bits
                        // also gives Point.
                        if ( ( ( shapeType & 2 ) == 2 ) && ( ( shapeType & 0x00040000 ) == 0x00040000 ) )
                            type = DRAROVEL_ShapeType.MultiPoint;
                        else if ( ( shapeType & 2 ) == 2 )
                            type = DRAROVEL_ShapeType.Point;
                        else if ( ( shapeType & 4 ) == 4 )
                            type = DRAROVEL_ShapeType.Arc;
                        else if ( ( shapeType & 16 ) == 16 )
                            type = DRAROVEL_ShapeType.Polygon;
                        else
                            type = DRAROVEL_ShapeType.Point;

                        arrLayersInfo.Add( new DRAROVEL_LayerInfo( strLayerName, DRAROVEL_RegisteredLayerType.Vector, type ) );

                        oGisDb.sqlQueryMoveNext( 0 );
                    }
                }
                catch
                {
                }
                finally
                {
                    oGisDb.sqlQueryClose( 0 );
                    macroDisconnect();
                }
            }
            catch( EGIS_Exception e )
            {
                DRAROVEL_Logger.AsError( __Global.GetClassName( this ), e.Message );
            }
            return arrLayersInfo;
        }

        /// <summary>
        /// Looks a shape up by uid under the thread lock. It tries the base lookup first, then the
        /// cursor's current shape, then steps the cursor forward. As a last step it requeries the
        /// cursor, and it returns null when all of these fail.
        /// </summary>
        public override DRAROVEL_Shape GetShape( Int64 _uid, Int32 _cursor )
        {
            DRAROVEL_Shape shpResult;
            lockThread();
            try {
                shpResult = base.GetShape( _uid, _cursor );

                if ( ( shpResult != null ) )
                    return shpResult;



                if( cursorShape( _cursor ) != null && cursorShape( _cursor ).Uid == _uid )
                    return cursorShape( _cursor );


                // The forward scan relies on the cursor returning uids in ascending order. It
                // stops at the first uid above the target or at a null shape.
                while ( !cursorEof( _cursor ) )
                {
                    cursorNext( _cursor );
                    if( cursorShape( _cursor ) != null )
                    {
                        if( cursorShape( _cursor ).Uid == _uid )
                            return cursorShape( _cursor );

                        if( cursorShape( _cursor ).Uid > _uid )
                            break;
                    }

                    else
                        break;
                }
            

                // The requery formats command 151 with GIS_UID, _uid and _uid + 500 (for uid 1200:
                // 1200 and 1700), with the primary join disabled only while the query opens.
                cursorSql[_cursor].disableJoinPrimary = true;
                try
                {
                    cursorFirst( _cursor, false, __Global.GisWholeWorld(),
                       LorlaRel.RTL.__Global.Format( getCmd(151), "GIS_UID", _uid, "GIS_UID", ( _uid + 500 ) ), null, "", true );
                }
                finally
                {
                    cursorSql[_cursor].disableJoinPrimary = false;
                }

                if ( cursorShape( _cursor ) != null && cursorShape( _cursor ).Uid == _uid )
                    return cursorShape( _cursor );

            }
            finally { unlockThread(); }

            return shpResult;
        }

        /// <summary>
        /// Returns the larger of the stored uid and the base value. A stored uid of 950 and a base
        /// value of 1002 give 1002.
        /// </summary>
        public override long GetLastUid()
        {
            lockThread();
            try
            { 
                long uid = macroUidLast();
                long oldUid = base.GetLastUid();

                if ( uid > oldUid )
                    oldUid = uid;

                return oldUid;
            }
                finally { unlockThread(); }
        }

        /// <summary>
        /// A uid is reserved in storage under the thread lock, so concurrent callers do not share
        /// the value it returns.
        /// </summary>
        public override long GetNewUid()
        {
            lockThread();
            try 
            {
                return macroUidReserve();
            }
                finally { unlockThread(); }
        }

        /// <summary>
        /// Writes the modified items in Items to the database. Field rules are saved even for a
        /// read-only layer, and the rest is skipped for one. Deleted items are deleted by uid, and
        /// all other modified items are updated and widen Extent. base.SaveData runs after the busy
        /// indicator is released.
        /// </summary>
        public override void SaveData()
        {
            SaveFieldRules();

            if ( IsReadOnly )
                return;

            iCodePage = CodePage;
            iJoinCodePage = JoinCodePage;

            int i;
            DRAROVEL_Shape shp;
            bool firstShape;
            uint countSaveProgress;
            int countAll;
            bool cancel = false;

            RaiseBusyPrepare( this, LorlaRel.RTL.__Global.Format(
               __Global._rsrc( __Global.GIS_RS_BUSY_SAVE ), Name
            ) );

            try
            {
                macroConnect();

                macroTableAlter(this);

                firstShape = true;

                countSaveProgress = 0;
                countAll = Items.Count;

                ExportStructureToFLD();

                bool doFinally = false;
                macroUpdateStart();
                try
                {
                    for ( i = 0; i <= ( Items.Count - 1 ); i++ )
                    {
                        shp = Items[i];

                        if ( !shp.IsModified )
                            continue;

                        if ( shp.IsDeleted )
                        {
                            macroShapeDelete(shp.Uid);
                            continue;
                        }

                        if (firstShape)
                        {
                            // An extent that is no-world or whole-world counts as unset, so the
                            // first written shape replaces it. A real extent is only widened.
                            if (__Global.GisIsNoWorld(Extent) ||
                                __Global.GisIsWholeWorld(Extent))
                            {
                                Extent = shp.Extent;
                            }
                            firstShape = false;
                        }

                        // After a replacement this union with the same shape leaves Extent
                        // unchanged. Later shapes grow it.
                        Extent = __Global.GisMaxExtent( Extent, shp.Extent );
                        macroShapeUpdate(shp, false);

                        countSaveProgress++;
                        if ( countSaveProgress % 100 == 1 )
                        {
                            // Progress here is the item position i + 1 out of the number of items,
                            // not a uid.
                            cancel = RaiseBusyShake(this, i + 1, countAll);
                            if ( cancel )
                                break;
                        }
                    }

                    // doFinally stays false when the loop throws. In that case the master record
                    // is not updated and Items is kept, but the update is still ended and the
                    // modified flag cleared.
                    doFinally = true;
                }
                finally
                {
                    if ( doFinally )
                    {
                        // The master record is updated only when at least one shape was written,
                        // not just deleted.
                        if ( !firstShape )
                            macroMasterUpdate(Extent, DefaultShapeType, Table, DRAROVEL_DimensionType.XY);

                        Items.Clear();
                    }

                    macroUpdateEnd();
                    FIsModified = false;
                    // Cursors 0 and 1 get fresh candidates, and their current shape is dropped so
                    // that no pre-save shape is returned.
                    for ( i = 0; i <= 1; i++ )
                    {
                        prepareCandidates(i);
                        cursorSql[i].currShape = null;
                    }
                }
            }

            finally
            {
                    RaiseBusyRelease( this );
            }

            base.SaveData();
        }

        /// <summary>
        /// Returns 0 when dormant mode is Off and 1 otherwise.
        /// </summary>
        public override int DormantGain()
        {
            if ( DormantMode == DRAROVEL_LayerDormantMode.Off )
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// After the base dormant step, query 0 and tables 0 to 2 are closed. Nothing happens when
        /// dormant mode is Off.
        /// </summary>
        public override void Dormant()
        {
            if ( DormantMode == DRAROVEL_LayerDormantMode.Off )
                return;

            base.Dormant();
            oGisDb.sqlQueryClose( 0 );
            oGisDb.sqlTableClose( 0 );
            oGisDb.sqlTableClose( 1 );
            oGisDb.sqlTableClose( 2 );

        }

        #endregion // .LocalTypes

        #region .properties

        /// <summary>
        /// These getters delegate to the fget_ methods on each read. Dataset returns nameDataset.
        /// </summary>
        public string TableMaster { get { return fget_TableMaster(); } }
        public string TableGeometry { get { return fget_TableGeometry(); } }
        public string TableIndex { get { return fget_TableIndex(); } }
        public string TableFeatures { get { return fget_TableFeatures(); } }
        public string DatabaseSchema { get { return fget_DatabaseSchema(); } }
        public string Dataset { get { return nameDataset; } }

        #endregion .properties

        public override DRAROVEL_Layer.MetaClass GetMetaClass()
        {
            return DRAROVEL_LayerSqlSdeAbstract.MetaClass.Instance;
        }

        #region .LocalMethods

        /// <summary>
        /// Returns "" for null or empty text or a count of zero or less. It returns text unchanged
        /// when count is at least its length, and otherwise Copy of text from 0 with count
        /// characters.
        /// </summary>
        internal String TruncateString(String text, int count)
        {
            int sl = (text != null) ? text.Length : 0;
            if ((sl == 0) || (count <= 0))
                return "";
            else
                if (count >= sl)
                    return text;
                else
                    return LorlaRel.RTL.__Global.Copy( text, 0, count ) ;
        }

        /// <summary>
        /// Finds sp, the index of the last character that differs from ch, and passes sp as the
        /// count to TruncateString. Null text, or text made only of ch, gives sp = -1 and so "".
        /// </summary>
        internal String TrimTrailingChar(String text, char ch)
        {
            int sl = (text != null) ? text.Length : 0;
            int sp = sl - 1 + 0;
            while ((sp >= 0) && (text[sp] == ch))
                sp--;
            String result = TruncateString( text, sp );
            return result;
        }

        /// <summary>
        /// Uses the larger of x and y, with falseX or falseY as its offset. The starting precision
        /// is the trimmed FloatToStr length minus the position of '.' in DotFloatToStr. Then
        /// 10^prec is lowered until the rounded (value - offset) * scale fits in long
        /// (isNewVersion) or in Int32. With an offset difference of 1000, prec 7 gives 1e10 &gt;
        /// 2147483647 and prec 6 gives 1e9, which fits, so the scale is 1e6. On an exception the
        /// precision drops, and the loop stops once it reaches 0.
        /// </summary>
        internal double GetMaxPrecisionScale(double x, double y)
        {
            double minDelta;
            double valX;
            double scale;

            scale = 0;
            if (x > y)
            {
                valX = x;
                minDelta = falseX;
            }
            else
            {
                valX = y;
                minDelta = falseY;
            }
            String S = TrimTrailingChar( LorlaRel.RTL.__Global.FloatToStr( valX ), '0' );
            int prec = ( ( ( S != null ) ) ? ( S.Length ) : ( 0 ) ) - LorlaRel.RTL.__Global.Pos(
                  new string('.', 1), LorlaRel.RTL.__Global.DotFloatToStr(valX));
            while (true)
            {
                try
                {
                    scale = LorlaRel.RTL.__Global.Power(10, prec);
                    if (isNewVersion)
                    {
                        if (LorlaRel.RTL.__Global.RoundS((valX - minDelta)  * scale) > long.MaxValue)
                            prec--;
                        else 
                            break;
                    }
                    else if (LorlaRel.RTL.__Global.RoundS((valX - minDelta)* scale) > Int32.MaxValue)
                        prec--;
                    else
                        break;
                }
                catch
                {
                    prec--;
                    scale = LorlaRel.RTL.__Global.Power(10, prec);
                    if (prec == 0)
                        break;
                }
            }
            return scale;
        }

        /// <summary>
        /// Follows the same fitting loop as GetMaxPrecisionScale, but the caller supplies both the
        /// value and its offset.
        /// </summary>
        internal double GetDiffPrecisionScale(double X, double minDelta)
        {
            double result = 0;
            String S = TrimTrailingChar(LorlaRel.RTL.__Global.FloatToStr(X), '0');
            int prec = ( ( ( S != null ) ) ? ( S.Length ) : ( 0 ) ) - LorlaRel.RTL.__Global.Pos(
               new string('.', 1), LorlaRel.RTL.__Global.DotFloatToStr(X));
            while (true)
            {
                try
                {
                    result = LorlaRel.RTL.__Global.Power(10, prec);
                    if (isNewVersion)
                    {
                        if (LorlaRel.RTL.__Global.RoundS((X - minDelta) * result) > long.MaxValue)
                            prec--;
                        else
                            break;
                    }
                    else if (LorlaRel.RTL.__Global.RoundS((X - minDelta) * result) > Int32.MaxValue)
                        prec--;
                    else
                        break;
                }
                catch
                {
                    prec--;
                    result = LorlaRel.RTL.__Global.Power(10, prec);
                    if (prec == 0)
                        break;
                }
            }
            return result;
        }

        #endregion  // class localMethods
        #region .MacroMethods
        /// <summary>
        /// The epoch is built with an unspecified kind, so ToLocalTime treats it as UTC and shifts
        /// it to local time. The input is therefore expected in local time: at UTC+2, local
        /// 1970-01-01 02:00:10 gives 10. Convert.ToInt64 rounds fractional seconds to the nearest
        /// integer, with ties going to even.
        /// </summary>
        internal static long ToUnixSeconds(DateTime time)
        {
            TimeSpan span = time - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            Int64 result = Convert.ToInt64(span.TotalSeconds);
            return result;
        }

        /// <summary>
        /// Runs only for new-version storage and sde_type 5. Command 98 gets the field's new width,
        /// the column name formatted by command 195, and the catalog (blank as it is, otherwise
        /// wrapped by command 196), schema and table name.
        /// </summary>
        internal static void AlterColumnWidth(ref ColumnState state, String ele)
        {
            if (state.pe.isNewVersion && (state.sde_type == 5))
            {
                if (LorlaRel.RTL.__Global.IsStringEmpty(state.pe.strCatalog))
                    state.pe.oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(state.pe.getCmd(98), state.fld.NewWidth,
                       LorlaRel.RTL.__Global.Format(state.pe.getCmd(195), ele), state.pe.strCatalog,
                       state.pe.strSchema, state.pe.strName));
                else
                    state.pe.oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(state.pe.getCmd(98), state.fld.NewWidth,
                       LorlaRel.RTL.__Global.Format(state.pe.getCmd(195), ele),
                       LorlaRel.RTL.__Global.Format(state.pe.getCmd(196), state.pe.strCatalog), state.pe.strSchema,
                       state.pe.strName));
            }
        }

        /// <summary>
        /// Runs only for new-version storage, for any column type. It builds the catalog argument
        /// the same way as AlterColumnWidth, but with command 91.
        /// </summary>
        internal static void DropColumn(ref ColumnState state, String ele)
        {
            if (state.pe.isNewVersion)
            {
                if (LorlaRel.RTL.__Global.IsStringEmpty(state.pe.strCatalog))
                    state.pe.oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(state.pe.getCmd(91),
                       LorlaRel.RTL.__Global.Format(state.pe.getCmd(195), ele), state.pe.strCatalog,
                       state.pe.strSchema, state.pe.strName));
                else
                    state.pe.oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(state.pe.getCmd(91),
                       LorlaRel.RTL.__Global.Format(state.pe.getCmd(195), ele),
                       LorlaRel.RTL.__Global.Format(state.pe.getCmd(196), state.pe.strCatalog), state.pe.strSchema,
                       state.pe.strName));
            }
        }

        /// <summary>
        /// For new-version storage, sets the metadata values and runs command 113. For sde_type 4,
        /// col_size and dec_digits keep their incoming values. Otherwise, size is the field width
        /// for type 5, "10" for type 2, "5" for type 1 and "0" for any other type, and decimal
        /// digits are "NULL" for types 1, 2 and 7 and "0" for the rest.
        /// </summary>
        internal static void RegisterColumnMetadata(ref ColumnState state, String fieldName, DRAROVEL_FieldType ft)
        {
            if (state.pe.isNewVersion)
            {
                if (state.sde_type != 4)
                {
                    if (state.sde_type == 5)
                        state.col_size = LorlaRel.RTL.__Global.IntToStr(state.fld.NewWidth);
                    else if (state.sde_type == 2)
                        state.col_size = "10";
                    else if (state.sde_type == 1)
                        state.col_size = new string('5', 1);
                    else
                        state.col_size = new string('0', 1);
                    if ((state.sde_type == 1) || (state.sde_type == 2) || (state.sde_type == 7))
                        state.dec_digits = "NULL";
                    else
                        state.dec_digits = new string('0', 1);
                }
                // obj_flags is always 4, and obj_id is "0" only for type 5.
                state.obj_flags = 4;
                if (state.sde_type == 5)
                    state.obj_id = new string('0', 1);
                else
                    state.obj_id = "NULL";
                // On MS SQL the catalog is passed quoted and followed by a comma, for example
                // 'cat',. Other databases get it unquoted.
                if (state.pe.oGisDb.IsMsSql)
                    state.pe.oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(state.pe.getCmd(113), "'" + state.pe.strCatalog + "',",
                       state.pe.strName, state.pe.strSchema, fieldName, state.sde_type,
                       state.col_size, state.dec_digits, "NULL", state.obj_flags, state.obj_id));
                else
                    state.pe.oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(state.pe.getCmd(113), state.pe.strCatalog, state.pe.strName,
                       state.pe.strSchema, fieldName, state.sde_type, state.col_size, state.dec_digits, "NULL", state.obj_flags, state.obj_id));
            }
        }

        /// <summary>
        /// Reads the starting point index of part pt from Parts at offset 40 + pt * 4, adds idx,
        /// and writes z at offset i * 8 in PointsZ. A part start of 12 with idx 3 gives i = 15 and
        /// offset 120.
        /// </summary>
        internal static void SetPointZ(ref ScbReadState state, DRAROVEL_Shape shp, int pt, int idx, double z)
        {
            int i = (int)(shp.Parts.GetValue(40 + pt * 4)) + idx;
            shp.PointsZ.SetValue(z, i * 8);
        }

        /// <summary>
        /// Uses the same index arithmetic as SetPointZ, but writes into PointsM.
        /// </summary>
        internal static void SetPointM(ref ScbReadState state, DRAROVEL_Shape shp, int pt, int idx, double mval)
        {
            int i = (int)(shp.Parts.GetValue(40 + pt * 4)) + idx;
            shp.PointsM.SetValue(mval, i * 8);
        }
        #endregion
    }
}
