//=============================================================================
//  Abstract vector sql SDE class.
//=============================================================================
namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using System.Threading;

    using LorlaRel.NDK;
    using LorlaRel.RTL;
    using static LorlaRel.RTL.__Global;

    /// <summary>
    ///   Virtual base class for ADO based SDE layer's driver.
    /// </summary>
    public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region internal

        /// <summary>
        ///   Shape to table feature.
        /// </summary>
        /// <param name="_shp">
        ///   shape to encode
        /// </param>
        /// <param name="_import">
        ///   true if shape is imported
        /// </param>
        internal protected override void macroShapeUpdate(
            DRAROVEL_Shape       _shp,
            bool             _import
        )
        {
            // A read-only layer returns here before any transaction is started, so nothing is
            // written, nothing is committed, and the index step at the end of the method never
            // runs.
            if ( IsReadOnly  ) return;
            // uid stays at -1 until the retry loop assigns it. After the loop it is still needed
            // as the key for the feature-table row in cursor 1 and for the spatial index rows, so
            // it must hold the value from the last successful attempt.
            long uid  = -1  ;
            bool ok   = false;
            bool upd1 = false;
            bool upd2 = false;

            // The transaction opened here is committed in the finally block further down. That
            // commit runs after a successful loop, after an early return and after the ninth
            // failure rethrows.
            oGisDb.sqlTransactUpdateStart();
            try
            {
                // Each failed attempt costs one try. The catch below waits a random delay and
                // reloads lastUid, so the next attempt at an import can pick a fresh uid. For
                // example, if lastUid is reloaded as 57, the geometry-table import branch writes
                // 58 on the next pass.
                int tries = 9;
                while (tries > 0)
                {
                    try
                    {

                        // This uid is kept on updates; the import branches replace it with a newly
                        // computed value.
                        uid = _shp.Uid;

                        // This condition decides which combinations of database and storage write
                        // anything in cursor 0. MsSql with SdeLob, SdeStGeometry or SdeSdoGeometry
                        // fails every clause. So does Oracle without OCI using SdeStGeometry. In
                        // those cases the loop only sets tries to 0 and exits.
                        if ((oGisDb.IsMsSql
                              && (storageName != UpperCase( "SdeLob" ))
                              && (storageName != UpperCase( "SdeStGeometry" ))
                              && (storageName != UpperCase( "SdeSdoGeometry" )))
                                    ||
                            (oGisDb.IsOracle && !enabledOciProvider()
                              && (storageName != UpperCase( "SdeStGeometry" )))
                                    ||
                            (oGisDb.IsOracle && enabledOciProvider()
                              && ((storageName == UpperCase( "SdeLob" ))
                                    || (storageName == UpperCase( "SdeOgcWkb" ))
                                    || (storageName == UpperCase( "SdeStGeometry" ))
                                    || (storageName == UpperCase( "SdeSdoGeometry" )))
                            )
                        )
                        {
                            // In this branch the geometry and the uid go into a row of
                            // TableFeatures through cursor 0. That covers MsSql SdeGeometry or
                            // SdeGeography, and Oracle over OCI with SdeStGeometry or
                            // SdeSdoGeometry. Every other combination that passed the outer test
                            // uses the else branch, which fills a row of TableGeometry with
                            // computed metadata columns.
                            if ((oGisDb.IsMsSql
                                   && ((storageName == UpperCase( "SdeGeometry" ))
                                        || (storageName == UpperCase( "SdeGeography" )))
                                 )
                                 ||
                                 (oGisDb.IsOracle && enabledOciProvider()
                                   && ((storageName == UpperCase( "SdeStGeometry" ))
                                        || (storageName == UpperCase( "SdeSdoGeometry" )))
                                 )
                            )
                            {
                                // On import the uid comes from the cached lastUid. The first time,
                                // when lastUid is below 0, macroUidNewEx returns macroUidLast()+1.
                                // For example, a stored last uid of 10 gives 11, and the next
                                // import gives 12.
                                if (_import)
                                {
                                    upd1  = false;
                                    uid   = lastUid;
                                    if (uid < 0)
                                        uid = macroUidNewEx(ref ok);
                                    else
                                        uid++;
                                    // macroUidNewEx always sets ok to false, and ok starts as
                                    // false. So this assignment runs on every import and keeps
                                    // lastUid equal to the uid just used.
                                    if (!ok)
                                        lastUid = uid;
                                    // A new row is appended in cursor 0 and the computed uid is
                                    // written into the feature-uid column before any attribute or
                                    // geometry value.
                                    sqlTableAppend( 0, TableFeatures );
                                    macroTableSetField( 0,  nameColumnFeaUid, uid );
                                }
                                else
                                {
                                    // upd1 is true for an existing shape whose geometry is
                                    // unchanged. In that case the geometry write at the end of
                                    // this branch is skipped.
                                    upd1 = !_shp.GeometryChanged
                                         && !_shp.IsNewShape;

                                    // When fields changed, upd2 is true only if a non-empty
                                    // ViewFeatures exists that differs from Table. When no field
                                    // changed, upd2 is simply true.
                                    upd2 = _shp.FieldChanged ?
                                       !IsStringEmpty( ViewFeatures ) &&
                                        ( ViewFeatures != Table )
                                    : true;

                                    // With both flags set there is nothing to write, so the method
                                    // leaves here. The finally still commits the transaction, but
                                    // the feature-table block and the index update below are
                                    // skipped.
                                    if (upd1 && upd2) return;

                                    // Both flags, the feature table and its uid column name are
                                    // passed on together with cursor 0 and the shape.
                                    macroTableUpdate(0, _shp, upd2, upd1,
                                       TableFeatures, nameColumnFeaUid);
                                }

                                // Attribute values are copied into this same cursor-0 row only
                                // when FViewFeatures is empty. The later feature-table block
                                // excludes exactly the four storages that can reach this branch,
                                // so for them this is the only attribute write.
                                if (IsStringEmpty(FViewFeatures))
                                {
                                    // The counter is incremented at the top of the body, so every
                                    // index use below subtracts one. Because of that, each
                                    // continue still advances the loop, and indexes 0 to Count-1
                                    // are visited.
                                    for (int i = 0; i < Fields.Count; ) {
                                        i++;
                                        {
                                            DRAROVEL_FieldInfo fi = FieldInfo(i-1);
                                            // Only fields whose Flags include the value 2 go into
                                            // this row. The cursor-1 loop further down filters on
                                            // the value 1 instead.
                                            if ((fi.Flags & 2) == 0)
                                                continue;
                                        }

                                        // On an update, fields that were not modified are skipped;
                                        // an import writes every flagged field.
                                        if (!_import &&
                                            (!_shp.IsFieldModifiedEx(i-1)))
                                            continue;

                                        object currVal = _shp.GetFieldEx(
                                                          FieldInfo(i-1).NewName
                                                         );
                                        String val_string;

                                        switch (FieldInfo(i-1).FieldType)
                                        {
                                            // A null string value is passed through unchanged so
                                            // the column receives null. Any other value is
                                            // converted with VarToString first.
                                            case DRAROVEL_FieldType.String :
                                                if (VarIsNull(currVal))
                                                    macroTableSetField(0,
                                                       FieldInfo(i-1).NewName,
                                                       currVal
                                                    );
                                                else
                                                {
                                                    val_string = VarToString(currVal);
                                                    macroTableSetField(0,
                                                        FieldInfo(i-1).NewName,
                                                        val_string
                                                    );
                                                }
                                                break;
                                            // Date, float, number and boolean values are handed
                                            // over as they come from the shape, without
                                            // conversion.
                                            case DRAROVEL_FieldType.Date:
                                                macroTableSetField(0, FieldInfo(i-1).NewName, currVal);
                                                break;
                                            case DRAROVEL_FieldType.Float:
                                                macroTableSetField(0, FieldInfo(i-1).NewName, currVal);
                                                break;
                                            case DRAROVEL_FieldType.Number:
                                                macroTableSetField(0, FieldInfo(i-1).NewName, currVal);
                                                break;
                                            case DRAROVEL_FieldType.Boolean:
                                                macroTableSetField(0, FieldInfo(i-1).NewName, currVal);
                                                break;
                                            // This exception is raised inside the retry try, so it
                                            // is caught like any other failure. The loop then
                                            // sleeps and retries until the ninth failure rethrows
                                            // it.
                                            default:
                                                throw new EGIS_Exception   (
                                                                __Global._rsrc(__Global.GIS_RS_ERR_WRONGFIELD),
                                                                "", 0
                                                            );
                                        }

                                    }
                                }

                                // The geometry is written when it changed, when the shape is new,
                                // or on import, because import leaves upd1 false.
                                if (!upd1)
                                    sqlTableSetGeometry(0,
                                       nameColumnGeometry, _shp);
                            }

                            else {
                                // On import lastUid is loaded once from macroUidLast and then
                                // incremented per shape. For example, a stored last value of 10
                                // gives uid 11 for the first shape and 12 for the next.
                                if (_import)
                                {
                                    if (lastUid < 0)
                                        lastUid = macroUidLast();
                                    lastUid++;
                                    uid = lastUid;

                                    // The row is appended only on the first attempt. A retry
                                    // reuses the already appended row and only overwrites its uid
                                    // column with the recomputed value.
                                    if (tries==9)
                                        sqlTableAppend( 0, TableGeometry );

                                    // The uid column is nameColumnGeoUid when it is set. Otherwise
                                    // one of two fixed column names is chosen by isNewVersion.
                                    if (IsStringEmpty(nameColumnGeoUid))
                                        if (isNewVersion)
                                            macroTableSetField(0, getCmd(211), uid);
                                        else
                                            macroTableSetField(0, getCmd(217), uid);
                                    else
                                        macroTableSetField(0, nameColumnGeoUid, uid);
                                }
                                else
                                {
                                    // On update the existing TableGeometry row with this uid is
                                    // opened for writing, and the columns below overwrite its
                                    // values.
                                    uid = _shp.Uid;
                                    sqlTableOpenWrite( 0, TableGeometry,
                                                       nameColumnGeoUid, uid);
                                }

                                // always update
                                macroTableSetField(0, getCmd(221), _shp.GetNumPoints());

                                // calculate geometry type
                                int _type;
                                // The type code is 1 for a point and 257 for a multipoint. An arc
                                // gets 4 with one part and 260 with more. A polygon gets 8 with
                                // one part and 264 with more, so a polygon with an outer ring and
                                // one hole gives 264. Any other shape type gets 0.
                                if ( _shp.ShapeType== DRAROVEL_ShapeType.Point)
                                    _type = 1;
                                else if ( _shp.ShapeType== DRAROVEL_ShapeType.MultiPoint)
                                    _type = 257;
                                else if ( _shp.ShapeType== DRAROVEL_ShapeType.Arc)
                                {
                                   // Only the part count separates the single-part code from the
                                   // multi-part code; the point count plays no role.
                                   if (_shp.GetNumParts()== 1)
                                       _type = 4;
                                   else
                                       _type = 260;
                                }
                                else if ( _shp.ShapeType== DRAROVEL_ShapeType.Polygon)
                                {
                                   if (_shp.GetNumParts()== 1)
                                       _type = 8;
                                   else
                                       _type = 264;
                                }
                                else
                                   _type = 0;

                                // The chosen type code is stored next to the point count written
                                // just above.
                                macroTableSetField(0, getCmd(222), _type);

                                // always update
                                macroTableSetField(0, getCmd(163), _shp.Extent.XMin);
                                // The extent is stored as raw layer coordinates. The index rows
                                // instead store extents shifted by falseX/falseY and multiplied by
                                // scaleXY.
                                macroTableSetField(0, getCmd(164), _shp.Extent.XMax);
                                macroTableSetField(0, getCmd(165), _shp.Extent.YMin);
                                macroTableSetField(0, getCmd(166), _shp.Extent.YMax);
                                // Z and M ranges are written only when the shape's dimension has
                                // them. Otherwise those columns are not set in this row.
                                if ( (_shp.Dimension == DRAROVEL_DimensionType.XYZ   ) ||
                                    (_shp.Dimension == DRAROVEL_DimensionType.XYZM) )
                                {
                                    macroTableSetField(0, getCmd(167), _shp.PointsZMin);
                                    macroTableSetField(0, getCmd(168), _shp.PointsZMax);
                                }
                                if ( (_shp.Dimension == DRAROVEL_DimensionType.XYM ) ||
                                    (_shp.Dimension == DRAROVEL_DimensionType.XYZM) )
                                {
                                    macroTableSetField(0, getCmd(169), _shp.PointsMMin);
                                    macroTableSetField(0, getCmd(170), _shp.PointsMMax);
                                }

                                // Points and multipoints get zero for both length and area. Other
                                // shapes get values computed by the shape itself.
                                if (( _shp.ShapeType==DRAROVEL_ShapeType.Point    ) ||
                                     ( _shp.ShapeType==DRAROVEL_ShapeType.MultiPoint))
                                {
                                    macroTableSetField(0, getCmd(224), 0);
                                    macroTableSetField(0, getCmd(223), 0);
                                }
                                else
                                {
                                    macroTableSetField(0, getCmd(224), _shp.Length());
                                    macroTableSetField(0, getCmd(223), _shp.Area());
                                }

                                // In this branch the geometry is always written, even on an update
                                // where it did not change.
                                sqlTableSetGeometry(0, nameColumnGeometry, _shp);
                            }

                            // For SdeGeometry and SdeGeography without the ADONET flag, the row is
                            // posted through the layer's own sqlTablePost. Every other case posts
                            // through oGisDb. With either provider flag set, cursor 0 is then
                            // closed.
                            if ( !enabledNetProvider() &&
                                    ((storageName== UpperCase( "SdeGeometry" ))
                                    ||(storageName== UpperCase( "SdeGeography" )))
                            )
                                sqlTablePost(0);
                            else
                                oGisDb.sqlTablePost(0);
                            if (enabledOciProvider() || enabledNetProvider())
                                oGisDb.sqlTableClose(0);
                        }
                        // Setting tries to 0 ends the loop after a successful attempt.
                        tries = 0;
                    }
                    catch (Exception)
                    {
                        // After the ninth failed attempt the exception is rethrown. The finally
                        // still commits before it leaves the method.
                        tries --;
                        if (tries <= 0) throw;
                        else
                        {
                            Sleep(GetRandom(100));
                            // The reloaded value is what the next import attempt increments. On an
                            // update the uid comes from the shape again, so only imports are
                            // affected.
                            lastUid = GetLastUid();
                        }
                    }
                }
            }
            finally
            {
                // The commit runs in every exit path of the loop, including the early return and
                // the rethrow.
                oGisDb.sqlTransactUpdateCommit();
            }
            // The feature-table row in cursor 1 is written only when ViewFeatures equals
            // TableFeatures and the storage is none of the four named ones. This follows the
            // separate geometry-table path.
            if ((ViewFeatures == TableFeatures) &&
               (storageName!= UpperCase( "SdeGeometry" ))   &&
               (storageName!= UpperCase( "SdeGeography" ))  &&
               (storageName!= UpperCase( "SdeStGeometry" )) &&
               (storageName!= UpperCase( "SdeSdoGeometry" )) )
            {
                // A new or imported shape gets a new feature row. The uid is written into the
                // feature-uid column, or a fixed name chosen by isNewVersion, and also into the
                // getCmd(213) column. The field loop below then skips that column.
                if (_import || _shp.IsNewShape)
                {
                    sqlTableAppend( 1, TableFeatures );
                    if ( IsStringEmpty( nameColumnFeaUid ) )
                        if ( isNewVersion )
                           macroTableSetField( 1, getCmd(211), uid );
                        else
                           macroTableSetField( 1, getCmd(217), uid );
                    else
                        macroTableSetField( 1, nameColumnFeaUid, uid );
                    macroTableSetField( 1, getCmd(213), uid);
                }
                else if (enabledNetProvider() && enabledOciProvider())
                {
                    // With both the ADONET and OCI flags set, upd2 is computed as in the cursor-0
                    // branch. A true value returns from the method, which also skips the spatial
                    // index update below.
                    upd2 = _shp.FieldChanged ?
                       !IsStringEmpty( ViewFeatures ) &&
                        ( ViewFeatures != Table )
                    : true;

                    // This return happens after the commit, so the data already written in cursor
                    // 0 stays committed.
                    if (upd2)
                        return;
                    macroTableUpdate(1, _shp, upd2, true,
                        TableFeatures, nameColumnFeaUid);
                }
                else
                    sqlTableOpenWrite( 1, TableFeatures,
                                       nameColumnFeaUid, uid);
                // Same increment-first loop as above, but here only fields whose Flags include the
                // value 1 are written.
                for (int i = 0; i < Fields.Count; ) {
                   i++;
                   {
                       DRAROVEL_FieldInfo fi = FieldInfo(i-1);
                       if ((fi.Flags & 1) == 0)
                           continue;
                   }
                   // The name is upper-cased before comparing, so a field with any casing of that
                   // column name is skipped.
                   if( UpperCase(FieldInfo(i-1).NewName) == getCmd(213) ) {
                       continue; // never overwrite SHAPE_FID
                   }

                   object currVal = _shp.GetFieldEx(
                                     FieldInfo(i-1).NewName
                                    );

                   // Here modification is checked by field name, while the cursor-0 loop checks it
                   // by field index.
                   if (!_import && !_shp.IsFieldModified(FieldInfo(i-1).NewName))
                       continue;

                   String val_string;

                   switch (FieldInfo(i-1).FieldType)
                   {
                       // Nulls go through unchanged; other string values are converted with
                       // VarToString.
                       case DRAROVEL_FieldType.String :
                           if (VarIsNull(currVal))
                               macroTableSetField(1, FieldInfo(i-1).NewName, currVal );
                           else {
                               val_string = VarToString(currVal);
                               macroTableSetField(1, FieldInfo(i-1).NewName, val_string );
                           }
                           break;
                       case DRAROVEL_FieldType.Date:
                           macroTableSetField(1, FieldInfo(i-1).NewName, currVal);
                           break;
                       case DRAROVEL_FieldType.Float:
                           macroTableSetField(1, FieldInfo(i-1).NewName, currVal);
                           break;
                       case DRAROVEL_FieldType.Number:
                           macroTableSetField(1, FieldInfo(i-1).NewName, currVal);
                           break;
                       case DRAROVEL_FieldType.Boolean:
                           macroTableSetField(1, FieldInfo(i-1).NewName, currVal);
                           break;
                       // An unsupported field type here propagates to the caller directly. The
                       // transaction has already been committed, so the earlier writes remain.
                       default:
                           throw new EGIS_Exception(
                                  __Global._rsrc(__Global.GIS_RS_ERR_WRONGFIELD),
                                        "", 0);
                   }
                }
                // The feature row is posted once after all its fields are set. The cursor is then
                // closed for OCI or ADONET connections.
                oGisDb.sqlTablePost(1);
                if (enabledOciProvider() || enabledNetProvider())
                    oGisDb.sqlTableClose(1);
            }

            // Every failure in the index maintenance is swallowed, so a shape that was saved is
            // never reported as failed because its index rows could not be written.
            try
            {
                // The grid index is maintained only for MsSql storages other than the five named
                // ones, and for Oracle storages other than SdeStGeometry and SdeSdoGeometry.
                if ((oGisDb.IsMsSql
                      && (storageName != UpperCase( "SdeLob" )) &&
                         (storageName != UpperCase( "SdeStGeometry" )) &&
                         (storageName != UpperCase( "SdeGeometry" )) &&
                         (storageName != UpperCase( "SdeGeography" )) &&
                         (storageName != UpperCase( "SdeSdoGeometry" ))
                )
                    || (oGisDb.IsOracle
                        && (storageName != UpperCase( "SdeStGeometry" ))
                        &&(storageName != UpperCase( "SdeSdoGeometry" )) )
                )
                {
                    // On an update the old index rows for this uid are removed first with the
                    // command from getCmd(85), formatted with TableIndex, a column name and the
                    // uid. A failure there is ignored and the new rows are still written.
                    if (!_import)
                        try
                        {
                            oGisDb.sqlExec( Format( getCmd(85),
                                    TableIndex,
                                    getCmd(218),
                                    uid
                                )
                            );
                        }
                        catch (Exception ) {

                        }

                    // Level 1 is used when its grid size is positive and either level 2 is off or
                    // indexRecordsCount at level 1 is at most 4. Otherwise level 2 is tried by the
                    // same rule against level 3, and otherwise level 3. Each level passes its own
                    // offset for cell numbers. With all three sizes at 0, no index rows are
                    // written.
                    if ((idxGridSize1 > 0) &&
                        ((idxGridSize2 == 0) ||
                            ((idxGridSize2 > 0) &&
                             (indexRecordsCount(_shp, idxGridSize1) <= 4)))
                    )
                        macroShapeIndexUpdate(uid, _shp, idxGridSize1,
                                              0 );
                    else if ((idxGridSize2 > 0) &&
                        ((idxGridSize3 == 0) ||
                            ((idxGridSize3 > 0) &&
                             (indexRecordsCount(_shp, idxGridSize2) <= 4)))
                    )
                        macroShapeIndexUpdate(uid, _shp, idxGridSize2,
                                              16777216 );
                    else if (idxGridSize3 > 0)
                        macroShapeIndexUpdate(uid, _shp, idxGridSize3,
                                              33554432 );

                }

            }
            catch(Exception ){

            }
        }

        /// <summary>
        /// Writes one row into TableIndex through cursor 2 for every grid cell between the cell
        /// indexes of the shape's lower and upper extent corners. Each row holds the uid, both cell
        /// numbers plus _addition, and the scaled shape extent.
        /// </summary>
        internal protected virtual void macroShapeIndexUpdate(
            long       _uid,
            DRAROVEL_Shape _shp,
            double     _gridSize,
            int        _addition
        )
        {
            DRAROVEL_Extent rect;

            // A cell index is the coordinate minus the false origin, divided by the grid size,
            // passed through TruncS and cast to int. For example, with falseX 0, gridSize 100,
            // XMin 200 and XMax 400, the range fx_min..fx_max is 2 to 4.
            var fx_min = (int)TruncS(
                            ( _shp.Extent.XMin - falseX
                            )/ _gridSize
                          );
            var fx_max = (int)TruncS(
                            ( _shp.Extent.XMax - falseX
                            )/ _gridSize
                          );
            var fy_min = (int)TruncS(
                            ( _shp.Extent.YMin - falseY
                            )/ _gridSize
                          );
            var fy_max = (int)TruncS(
                            ( _shp.Extent.YMax - falseY
                            )/ _gridSize
                          );

            // The number of rows is (fx_max-fx_min+1)*(fy_max-fy_min+1). For example, x cells 2 to
            // 4 and y cells 7 to 8 give 3*2 = 6 rows.
            for ( var fy = fy_min; fy <= fy_max; fy++ )
            {
                for ( var fx = fx_min; fx <= fx_max; fx++ )
                {
                    try
                    {
                         sqlTableAppend( 2, TableIndex );
                         macroTableSetField( 2,
                                             getCmd(218),
                                             _uid
                                           );
                         // _addition is added to both cell numbers, so the same cell at different
                         // levels is stored with different numbers.
                         macroTableSetField( 2,
                                             getCmd(161),
                                             fx +_addition
                                           );
                         macroTableSetField( 2,
                                             getCmd(162),
                                             fy + _addition
                                           );

                         // The stored rectangle is the whole shape's extent, shifted by the false
                         // origin and multiplied by scaleXY. It is the same for every cell row.
                         rect.XMin = TruncS(
                             ( _shp.Extent.XMin - falseX ) * scaleXY
                         );
                         rect.XMax = TruncS(
                             ( _shp.Extent.XMax - falseX ) * scaleXY
                         );
                         rect.YMin = TruncS(
                             ( _shp.Extent.YMin - falseY ) * scaleXY
                         );
                         rect.YMax = TruncS(
                             ( _shp.Extent.YMax - falseY ) * scaleXY
                         );
                         macroTableSetField( 2, getCmd(163), rect.XMin);
                         macroTableSetField( 2, getCmd(164), rect.XMax);
                         macroTableSetField( 2, getCmd(165), rect.YMin);
                         macroTableSetField( 2, getCmd(166), rect.YMax);
                         // Each cell row is posted on its own. If one row fails, the catch
                         // swallows the error and the remaining cells are still written.
                         oGisDb.sqlTablePost(2);
                    }
                    catch (Exception )
                    { ; }
                }
            }
            // Cursor 2 is closed once, after all cells, and only when an OCI or ADONET flag is
            // set.
            if( enabledOciProvider() || enabledNetProvider() )
                oGisDb.sqlTableClose(2 );
        }

        /// <summary>
        ///   Get last UID.
        /// </summary>
        internal protected virtual long macroUidLast(      )
        {
            // For the four SDE geometry storages the value is read from a query on TableFeatures;
            // for the rest it is read from a query on TableGeometry. If reading or converting the
            // field throws, 0 is used, so a caller adding one gets 1. A failure to open the query
            // is not caught and still reaches the caller after the close.
            long   lastUid ;

            if ((storageName == UpperCase( "SdeGeometry" ))   ||
                (storageName == UpperCase( "SdeGeography" ))  ||
                (storageName == UpperCase( "SdeStGeometry" )) ||
                (storageName == UpperCase( "SdeSdoGeometry" ))
               )
            {
                try
                {
                    oGisDb.sqlQueryOpen( Format(
                        getCmd(48), TableFeatures ), 0);
                    try
                    {
                       lastUid = VarToInt64(oGisDb.sqlQueryGetField( getCmd(211), 0)
                        );
                    }
                    catch(Exception )
                    { lastUid = 0; }
                }
                finally
                {
                    oGisDb.sqlQueryClose(0);
                }
            }
            else {
                try
                {
                    oGisDb.sqlQueryOpen( Format(
                        getCmd(33), TableGeometry ), 0);
                    try
                    {
                       lastUid = VarToInt64(oGisDb.sqlQueryGetField( getCmd(219), 0)
                        );
                    }
                    catch(Exception )
                    { lastUid = 0; }
                }
                finally
                {
                    oGisDb.sqlQueryClose(0);
                }
            }

            return lastUid;
        }

        internal protected virtual long macroUidNew(
    )
        {
            // The new uid is just one more than the last stored one, read fresh from the database
            // on each call.
            long uid = macroUidLast () + 1;
            return uid;
        }

        /// <summary>
        ///   Get new UID.
        /// </summary>
        internal protected virtual long macroUidNewEx(ref bool _guaranted )
        {
            // The flag is always reset to false. macroShapeUpdate relies on that to copy the
            // returned uid into lastUid.
            _guaranted = false;
            long uid = macroUidLast() + 1;
            return uid;
        }

        /// <summary>
        ///   Read next UID.
        /// </summary>
        internal protected virtual long macroUidReserve(
        )
        {
            // Read-only layers get -1 and nothing is started.
            if (IsReadOnly) return -1;
            int  tries ;
            long uid;

            long result = -1;

            // macroUpdateEnd in the finally pairs with this call on every exit, including the
            // final rethrow.
            macroUpdateStart();
            try
            {
                uid = -1;

                // Export field names are prepared with an integer parsed from getCmd(155) before
                // any row is written.
                PrepareExportFieldNames(StrToInt(getCmd(155)));
                tries = 9;
                while(tries > 0)
                {
                    try
                    {
                        // The first attempt asks macroUidNew. A retry starts from the reloaded
                        // lastUid copied into uid by the catch, and then adds one.
                        if(uid < 0)
                        {
                            uid = macroUidNew();
                        }
                        else
                        {
                            uid++;
                        }
                        // Only the first attempt appends a row; retries overwrite the uid column
                        // of the same row.
                        if(tries==9)
                            sqlTableAppend( 0, TableGeometry );

                        if(IsStringEmpty(nameColumnGeoUid))
                        {
                            if (isNewVersion)
                                macroTableSetField(0, getCmd(211), uid);
                            else
                                macroTableSetField(0, getCmd(217), uid);
                        }
                        else
                        {
                            macroTableSetField(0, nameColumnGeoUid, uid);
                        }

                        // The reserved row is a placeholder. It has zero points and the GisNoWorld
                        // extent, and zero Z/M ranges when the layer has those. Its length and
                        // area are zero, and its type code comes from DefaultShapeType. For a
                        // default type other than the four listed, the type column is not set.
                        macroTableSetField(0,
                                        getCmd(221), 0);
                        if ( DefaultShapeType == DRAROVEL_ShapeType.Point)
                            macroTableSetField( 0,
                                                getCmd(222),
                                                1
                                              );
                        else if ( DefaultShapeType == DRAROVEL_ShapeType.MultiPoint)
                            macroTableSetField( 0,
                                                getCmd(222),
                                                257
                                              );
                        else if ( DefaultShapeType == DRAROVEL_ShapeType.Arc)
                            macroTableSetField( 0,
                                                getCmd(222),
                                                4
                                              );
                        else if ( DefaultShapeType == DRAROVEL_ShapeType.Polygon)
                            macroTableSetField( 0,
                                                getCmd(222),
                                                8
                                              );

                        macroTableSetField(0, getCmd(163),
                                           __Global.GisNoWorld().XMin);
                        macroTableSetField(0, getCmd(164),
                                           __Global.GisNoWorld().XMax);
                        macroTableSetField(0, getCmd(165),
                                           __Global.GisNoWorld().YMin);
                        macroTableSetField(0, getCmd(166),
                                           __Global.GisNoWorld().YMax);

                        if ( hasElevation )
                        {
                            macroTableSetField(0, getCmd(167), 0);
                            macroTableSetField(0, getCmd(168), 0);
                        }
                        if ( hasMeasure )
                        {
                            macroTableSetField(0, getCmd(169), 0);
                            macroTableSetField(0, getCmd(170), 0);
                        }

                        macroTableSetField(0, getCmd(223), 0);
                        macroTableSetField(0, getCmd(224), 0);

                        // Posting and closing follow the same provider rules as in
                        // macroShapeUpdate.
                        if (!enabledNetProvider() &&
                                ((storageName== UpperCase( "SdeGeometry" ))
                                ||(storageName== UpperCase( "SdeGeography" )))
                        )
                            sqlTablePost(0);
                        else
                            oGisDb.sqlTablePost(0);

                        if (enabledOciProvider() || enabledNetProvider())
                            oGisDb.sqlTableClose(0);
                        tries = 0;

                    }
                    catch (Exception )
                    {
                        tries --;
                        // The ninth failure rethrows, so result is never returned in that case and
                        // macroUpdateEnd still runs.
                        if (tries <= 0) throw;
                        else
                        {
                            Sleep(GetRandom(100));
                            lastUid = GetLastUid();
                            uid = lastUid;
                        }
                    }
                }
                // The returned uid is the one from the attempt that succeeded.
                result = uid;
            }
            finally
            {
                macroUpdateEnd();
            }

            return result;
        }

        /// <summary>
        ///   Update dilect list with synonyms only.
        /// </summary>
        internal protected void updateDialectListWithSynonyms(
                string _allowable,
                string _synonyms
            )
        {
            DRAROVEL_Tokenizer tok ;
            TStrings allowed = null ;

            // The allowed list exists only when _allowable is not empty. It is filled through its
            // Text property.
            if (!IsStringEmpty(_allowable))
            {
                allowed = new TStringList();
                allowed.Text = _allowable;
            }
            tok = new DRAROVEL_Tokenizer();
            try
            {
                // The synonyms are tokenized with ';' and ' ' as arguments, and the result is then
                // read as name/value pairs.
                tok.Result.Text =  _synonyms;
                tok.ExecuteEx( _synonyms, ';', ' ' );
                // With an empty _allowable the synonyms are tokenized but updateDialectList is
                // never called, so the dialect list stays unchanged.
                if (!IsStringEmpty(_allowable))
                {
                    // The loop walks backwards so that deleting an entry does not shift the
                    // indexes of entries still to be visited.
                    for (int i = tok.Result.Count-1; i >= 0; i--)
                    {
                        // Names missing from the allowed list are dropped; every allowed name is
                        // passed to updateDialectList with its value.
                        if (allowed.IndexOf(tok.Result.get_Names(i)) == -1)
                        {
                            tok.Result.Delete(
                                tok.Result.IndexOfName(tok.Result.get_Names(i))
                            );
                        } else {
                            updateDialectList(
                                tok.Result.get_Names(i),
                                tok.Result.get_Values(tok.Result.get_Names(i))
                            );
                        }
                    }
                }
            }
            finally
            {
                // FreeObject takes an object by ref, so each reference goes through a temporary
                // and is assigned back from it.
                object obj = tok ;
                FreeObject( ref obj );
                tok = (DRAROVEL_Tokenizer) obj;
                obj = allowed ;
                FreeObject( ref obj );
                allowed = (TStrings) obj;
            }
        }

        /// <summary>
        ///   Update dilect list with one element.
        /// </summary>
        internal protected void updateDialectList(
                string _name,
                string _value
            )
        {
            // An existing entry is replaced with name=value, or deleted when the value equals the
            // name. A missing entry is added only when the two differ. For example,
            // ("TOP","LIMIT") adds TOP=LIMIT, and a later ("TOP","TOP") removes it again.
            int p = FSQLDialectList.IndexOfName(_name);
            if (p != -1)
            {
                if (_name != _value)
                    FSQLDialectList[p] = _name + "=" + _value;
                else
                    FSQLDialectList.Delete(p);
            }
            else {
                if (_name != _value)
                    FSQLDialectList.Add( _name + "=" + _value );
            }
        }

        /// <summary>
        ///   Parse config string.
        /// </summary>
        internal protected void parseConfigLayerName(
        )
        {
            DRAROVEL_Tokenizer tok;

            tok = new DRAROVEL_Tokenizer();
            try
            {
                // Table is split with ';' and ' ' as arguments. The number of tokens decides which
                // of name, schema and catalog are filled.
                tok.ExecuteEx( Table, ';', ' ' );

                // An empty result, or an empty first token, raises a bad-parameter exception with
                // "Layer" as its argument.
                if ( ( tok.Result.Count == 0 )  ||
                     ( IsStringEmpty( tok.Result[0] )  )
                   )
                    throw new EGIS_Exception(__Global._rsrc(__Global.GIS_RS_ERR_BADPARAM),"Layer", 0);

                // The first token always becomes the name, the second the schema and the third the
                // catalog. With more than three tokens no case matches, and the three fields keep
                // their previous values.
                switch (tok.Result.Count) {
                    case 1: // table
                        strName    = UpperCase( tok.Result[0] ) ;
                        strSchema  = UpperCase( "" )  ;
                        strCatalog = UpperCase( "" ) ;
                        break;
                    case 2: // schema.table
                        strName    = UpperCase( tok.Result[0] ) ;
                        strSchema  = UpperCase( tok.Result[1] ) ;
                        strCatalog = UpperCase( "" ) ;
                        break;
                    case 3: // catalog.schema.table
                        strName    = UpperCase( tok.Result[0] ) ;
                        strSchema  = UpperCase( tok.Result[1] ) ;
                        strCatalog = UpperCase( tok.Result[2] ) ;
                        break;
                }

                // try to obtain defaults;
                if  (       oGisDb.IsMsSql &&
                        ( IsStringEmpty( strCatalog ) ||
                          IsStringEmpty( strSchema ) )
                    )
                {
                    /// SQL Server
                    oGisDb.sqlQueryOpen( getCmd(32), 0 );
                    // On SQL Server only the empty parts are filled from one query row: the
                    // catalog from column getCmd(173) and the schema from getCmd(176). Other
                    // databases keep the empty values.
                    try
                    {
                        if ( IsStringEmpty( strCatalog ) )
                            strCatalog = UpperCase( VarToString(oGisDb.sqlQueryGetField( getCmd(173), 0) ) );
                        if ( IsStringEmpty( strSchema ) )
                            strSchema = UpperCase( VarToString(oGisDb.sqlQueryGetField( getCmd(176), 0) ) );
                    }
                    finally
                    {
                        // Query cursor 0 is closed even when reading a column fails.
                        oGisDb.sqlQueryClose(0);
                    }
                }
            }
            finally
            {
                // The tokenizer is released through a temporary object, as FreeObject requires a
                // ref object.
                object obj = tok ;
                FreeObject( ref obj );
                tok = (DRAROVEL_Tokenizer) obj;
            }
        }

        /// <summary>
        ///   Check if storage is binary storage.
        /// </summary>
        /// <returns>
        ///   True if storage is binary
        /// </returns>
        internal protected bool storTypeIsBinary(
        )
        {
            // This is an exact equality test against one fixed code, so any other value of
            // storageType returns false.
            bool result = (storageType == 16777216);
            return result;
        }

        /// <summary>
        ///   Check if storage is Lob storage.
        /// </summary>
        /// <returns>
        ///   True if storage is lob
        /// </returns>
        internal protected bool storTypeIsLob(
        )
        {
            // The check is an exact comparison with a single code, like the other storage checks.
            bool result = (storageType == 268435456);
            return result;
        }

        /// <summary>
        ///   Check if storage is Oracle OGC Wkb storage.
        /// </summary>
        /// <returns>
        ///   True if storage is Oracle OGC Wkb
        /// </returns>
        internal protected bool storTypeIsOgcWkb(
        )
        {
            // Only this one exact code counts; there is no bit test.
            bool result = (storageType == 33554432);
            return result;
        }

        /// <summary>
        ///   Check if layer is geometry type.
        /// </summary>
        /// <returns>
        ///   True if geometry
        /// </returns>
        internal protected bool storTypeIsGeometry(
        )
        {
            // C# string equality is ordinal and case-sensitive, so "GEOMETRY" would not match
            // here.
            bool result = (layerConfig == "geometry");
            return result;
        }

        /// <summary>
        ///   Check if layer is geography type.
        /// </summary>
        /// <returns>
        ///   True if geography
        /// </returns>
        internal protected bool storTypeIsGeography(
        )
        {
            // This is the same case-sensitive comparison, against "geography".
            bool result = (layerConfig == "geography");
            return result;
        }

        /// <summary>
        ///   Check if storage is ST_Geometry storage.
        /// </summary>
        /// <returns>
        ///   True if storage is ST_Geometry
        /// </returns>
        internal protected bool storTypeIsStGeometry(
        )
        {
            // This is an exact match against one storage code.
            bool result = (storageType == 67108864);
            return result;
        }

        /// <summary>
        ///   Check if storage is SDO_Geometry storage.
        /// </summary>
        /// <returns>
        ///   True if storage is SDO_Geometry
        /// </returns>
        internal protected bool storTypeIsSdoGeometry(
        )
        {
            // Besides the storage code, layerConfig must be neither "geometry" nor "geography". So
            // a geometry or geography layer never counts as SDO storage.
            bool result = ((layerConfig != "geometry") &&
                           (layerConfig != "geography") &&
                           (storageType == 134217728));
            return result;
        }

        /// <summary>
        ///   Check if OCI mode is enabled.
        /// </summary>
        /// <returns>
        ///   True if OCI provider is used
        /// </returns>
        internal protected bool enabledOciProvider(
        )
        {
            // Any value other than the empty string under the OCI key turns this mode on.
            bool result = FSQLParameters.get_Values("OCI") != ""; // if contains flag
            return result;
        }

        /// <summary>
        ///   Check if Net mode is enabled.
        /// </summary>
        /// <returns>
        ///   True if storage is Net
        /// </returns>
        internal protected bool enabledNetProvider(
        )
        {
            // Any value other than the empty string under the ADONET key turns this mode on.
            bool result = FSQLParameters.get_Values("ADONET") != ""; // if contains flag
            return result;
        }

    #region Feature interface

        /// <summary>
        /// Builds a shape of the requested type from a byte array. It pins the array and passes a
        /// shared read state by ref to the matching unpack routine, which fills the shape. An empty
        /// result is freed before returning.
        /// </summary>
        internal protected DRAROVEL_Shape createFromSCB(
            Object      _scb,
            DRAROVEL_ShapeType _type,
            int         _points,
            long        _uid
            )
        {
            // The read state carries the layer, the expected point count, the result shape, the
            // read position, the byte length and the buffer pointer. The unpack routines work only
            // through this state.
            ScbReadState _info = default(ScbReadState);
            _info.pf      = this;
            _info._points = _points;
            _info.resshp  = null;
            _info.count   = 0;

            // The length is the upper bound of dimension 1 plus one. For a zero-based 100-byte
            // array the high bound is 99, so len is 100.
            _info.len = VarArrayHighBound(_scb, 1) + 1;

            var bArr = _scb as byte[];

            // Pinning keeps the array from moving while the unpack routines read through the raw
            // address. The handle is freed in the outer finally, so it is released on exceptions
            // too.
            var GCh = GCHandle.Alloc(bArr, GCHandleType.Pinned);

            _info.ptvar = GCh.AddrOfPinnedObject();

            // The read position is set to 8 before any unpack routine runs, so reading starts
            // after the first eight bytes.
            _info.count = 8;

            try
            {
                switch (_type)
                {
                    // The dimension follows hasElevation and hasMeasure. Both give XYZM, only
                    // elevation gives XYZ, and only measure gives XYM. Neither uses the
                    // constructor without a dimension argument. The same choice is repeated for
                    // every shape type below.
                    case DRAROVEL_ShapeType.Point     : {
                            // simple shape point
                            if ( hasElevation && hasMeasure)
                                _info.resshp = new DRAROVEL_ShapePoint( null, null,
                                                                    false, _uid, this,
                                                                    DRAROVEL_DimensionType.XYZM
                                                                    ) ;
                            else if ( hasElevation && !hasMeasure)
                                _info.resshp = new DRAROVEL_ShapePoint( null, null,
                                                                    false, _uid, this,
                                                                    DRAROVEL_DimensionType.XYZ
                                                                    ) ;
                            else if ( !hasElevation && hasMeasure)
                                _info.resshp = new DRAROVEL_ShapePoint( null, null,
                                                                    false, _uid, this,
                                                                    DRAROVEL_DimensionType.XYM
                                                                    ) ;
                            else
                                _info.resshp = new DRAROVEL_ShapePoint( null, null,
                                                                    false, _uid, this
                                                                    ) ;

                            // The shape stays locked while it is filled and is unlocked in the
                            // finally even if unpacking throws.
                            _info.resshp.Lock(DRAROVEL_Lock.Internal);
                            try {
                                unpackPoint(ref _info);
                            }
                            finally
                            {
                                _info.resshp.Unlock();
                            }
                        }
                        break ;

                    // A multipoint uses its own unpack routine, with the same dimension choice and
                    // locking as a point.
                    case DRAROVEL_ShapeType.MultiPoint: {
                            // simple shape multipoint
                            if ( hasElevation && hasMeasure)
                                _info.resshp = new DRAROVEL_ShapeMultiPoint ( null, null,
                                                                          false, _uid, this,
                                                                          DRAROVEL_DimensionType.XYZM
                                                                        ) ;
                            else if ( hasElevation && !hasMeasure)
                                _info.resshp = new DRAROVEL_ShapeMultiPoint( null, null,
                                                                         false, _uid, this,
                                                                         DRAROVEL_DimensionType.XYZ
                                                                        ) ;
                            else if ( !hasElevation && hasMeasure)
                                _info.resshp = new DRAROVEL_ShapeMultiPoint( null, null,
                                                                         false, _uid, this,
                                                                         DRAROVEL_DimensionType.XYM
                                                                        ) ;
                            else
                                _info.resshp = new DRAROVEL_ShapeMultiPoint( null, null,
                                                                         false, _uid, this
                                                                        ) ;

                            _info.resshp.Lock(DRAROVEL_Lock.Internal);
                            try {
                                unpackMultiPoint(ref _info);
                            }
                            finally
                            {
                                _info.resshp.Unlock();
                            }
                        }
                        break ;

                    // Arcs and polygons share unpackPartData; only the class of the constructed
                    // shape differs.
                    case DRAROVEL_ShapeType.Arc       : {
                            // shape line
                            if ( hasElevation && hasMeasure)
                                _info.resshp = new DRAROVEL_ShapeArc( null, null,
                                                                  false, _uid, this,
                                                                  DRAROVEL_DimensionType.XYZM
                                                                  ) ;
                            else if ( hasElevation && !hasMeasure)
                                _info.resshp = new DRAROVEL_ShapeArc( null, null,
                                                                  false, _uid, this,
                                                                  DRAROVEL_DimensionType.XYZ
                                                                  ) ;
                            else if ( !hasElevation && hasMeasure)
                                _info.resshp = new DRAROVEL_ShapeArc( null, null,
                                                                  false, _uid, this,
                                                                  DRAROVEL_DimensionType.XYM
                                                                  ) ;
                            else
                                _info.resshp = new DRAROVEL_ShapeArc( null, null,
                                                                  false, _uid, this
                                                                  ) ;

                            _info.resshp.Lock(DRAROVEL_Lock.Internal);
                            try {
                                unpackPartData(ref _info);
                            }
                            finally
                            {
                                _info.resshp.Unlock();
                            }
                        }
                        break ;

                    case DRAROVEL_ShapeType.Polygon   :
                        {
                            // shape polygon
                            if ( hasElevation && hasMeasure)
                                _info.resshp = new DRAROVEL_ShapePolygon( null, null,
                                                                      false, _uid, this,
                                                                      DRAROVEL_DimensionType.XYZM
                                                                    ) ;
                            else if ( hasElevation && !hasMeasure)
                                _info.resshp = new DRAROVEL_ShapePolygon( null, null,
                                                                      false, _uid, this,
                                                                      DRAROVEL_DimensionType.XYZ
                                                                    ) ;
                            else if ( !hasElevation && hasMeasure)
                                _info.resshp = new DRAROVEL_ShapePolygon( null, null,
                                                                      false, _uid, this,
                                                                      DRAROVEL_DimensionType.XYM
                                                                    ) ;
                            else
                                _info.resshp = new DRAROVEL_ShapePolygon( null, null,
                                                                      false, _uid, this
                                                                    ) ;


                            _info.resshp.Lock(DRAROVEL_Lock.Internal);
                            try {
                                unpackPartData(ref _info);
                            }
                            finally
                            {
                                _info.resshp.Unlock();
                            }
                        }
                        break ;
                    // An unsupported type raises an exception carrying the type's integer value.
                    // The finally still frees the pinned handle.
                    default :
                        throw new EGIS_Exception  (
                                        __Global._rsrc(__Global.GIS_RS_ERR_UNSUPPORTEDFEATURE),
                                        "", (int) _type
                                ) ;
                }
            }
            finally
            {
                // A shape that ended up empty is handed to FreeObject, and whatever FreeObject
                // leaves in the reference is what gets returned.
                if ((_info.resshp != null) && _info.resshp.IsEmpty) {
                    {
                        object obj = _info.resshp ;
                        LorlaRel.RTL.__Global.FreeObject( ref obj );
                        _info.resshp = (DRAROVEL_Shape)obj;
                    }
                }
                // The pin is released in every case, after unpacking and after any exception.
                GCh.Free();
            }

            var result =  _info.resshp;
            return result;
        }

        #endregion


        #endregion internal
    }
}
