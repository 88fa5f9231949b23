namespace LorlaRel.NDK
{
    using System ;
    using System.Reflection ;

    using LorlaRel.NDK ;
    using LorlaRel.RTL ;
    using LorlaRel.RTL.SourceCode ;
    using LorlaRel.DAL ;
    using static LorlaRel.RTL.__Global ;


    /// <summary>
    /// DRAROVEL_LayerSqlSde is a base class for layers connected to database via ArcSDE libraries.
    /// </summary>
    public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region macros

        #region TableAlter

        #if !JAVA && !ISLAND

            /// <summary>
            /// Build table from the given layer structure.
            /// </summary>
            /// <param name="_layer">
            /// layer to inspect field structure from
            /// </param>
            protected internal override void macroTableAlter(
                DRAROVEL_LayerVector _layer
            )
            {
                ColumnState   state ;
                String        tname ;
                int           attempt ;
                int           idx   ;
                int           i     ;
                int           maxNameCharacter ;
                DRAROVEL_LayerSqlSdeAbstract
                              oLayer ;
                String        table;

                oLayer = this;

                state = default( ColumnState ) ;
                state.pe = this ;

                if ( IsReadOnly )
                    return ;


                oGisDb.sqlQueryClose( 0 );
                oGisDb.sqlTableClose( 0 );
                table = nameTableFeatures;

                try {
                    maxNameCharacter = StrToInt( getCmd( 155 ) ) ;
                }
                catch(Exception) {
                    maxNameCharacter = 16 ;
                }

                _layer.PrepareExportFieldNames( maxNameCharacter, !Object.ReferenceEquals(this,_layer) );

                oGisDb.sqlTransactRestructStart();
                    try{
                        for ( i = 0; i < _layer.Fields.Count  ; i++ ) {
                            state.fld = _layer.FieldInfo( i ) ;

                            tname = state.fld.ExportName ;
                            idx = 0 ;
                            if ( tname != null )
                            {
                                idx = tname.Length;
                            }

                            int nameLength = Math.Min(idx + 2, maxNameCharacter);
                            if ( state.fld.Temporary )
                                continue ;
                            if ( state.fld.Deleted ) {
                                try
                                {
                                    oGisDb.sqlExec(Format(getCmd(140), new object[] { table, tname }));
                                }
                                catch (Exception)
                                {
                                }
                              DropColumn( ref state, tname );
                              continue ;
                            }
                            if ( !state.fld.Saved || ( _layer != this ) ) {
                                for( attempt=0; attempt<=byte.MaxValue; attempt++ ) {
                                    try {
                                    switch ( (int)state.fld.FieldType )
                                    {
                                        case (int)DRAROVEL_FieldType.String:
                                            oGisDb.sqlExec( Format( getCmd( 143 ),
                                                            new Object[] { table, tname, state.fld.NewWidth} ) ) ;
                                            state.sde_type = 5 ;
                                            RegisterColumnMetadata( ref state, tname, state.fld.FieldType ) ;
                                            break;
                                        case (int)DRAROVEL_FieldType.Date:
                                            oGisDb.sqlExec( Format( getCmd( 145 ),
                                                            new Object[] { table, tname } ) ) ;
                                            state.sde_type = 7 ;
                                            RegisterColumnMetadata( ref state, tname, state.fld.FieldType ) ;
                                            break;
                                        case (int)DRAROVEL_FieldType.Boolean:
                                            oGisDb.sqlExec( Format( getCmd( 146 ),
                                                            new Object[] { table, tname} ) ) ;
                                            state.sde_type = 1 ;
                                            RegisterColumnMetadata( ref state, tname, state.fld.FieldType ) ;
                                            break;
                                        case (int)DRAROVEL_FieldType.Number:
                                            if ( state.fld.NewDecimal == 0 )
                                            {
                                                oGisDb.sqlExec( Format( getCmd( 147 ),
                                                                new Object[] { table, tname} ) ) ;
                                                state.sde_type = 2;
                                                RegisterColumnMetadata( ref state, tname, DRAROVEL_FieldType.Number ) ;
                                            }
                                            else
                                            {
                                                // columns size has to be bigger then position sign and dec digits
                                                state.col_size   = "38" ;
                                                state.dec_digits = new String( '8', 1 ) ;
                                                oGisDb.sqlExec( Format( getCmd( 148 ),
                                                                new Object[] { table, tname, state.col_size, state.dec_digits } ) ) ;
                                                state.sde_type = 4 ;
                                                RegisterColumnMetadata( ref state, tname, DRAROVEL_FieldType.Float ) ;
                                            }
                                            break ;
                                        case (int)DRAROVEL_FieldType.Float:
                                            // columns size has to be bigger then position sign and dec digits
                                            state.col_size   = "38" ;
                                            state.dec_digits = new String( '8', 1 ) ;
                                            oGisDb.sqlExec( Format( getCmd( 148 ),
                                                            new Object[] { table, tname, state.col_size, state.dec_digits } ) ) ;
                                            state.sde_type = 4 ;
                                            RegisterColumnMetadata( ref state, tname, state.fld.FieldType  ) ;
                                            break ;
                                        default:
                                            throw new EGIS_Exception( _rsrc( GIS_RS_ERR_WRONGFIELD ), "", 0 ) ;
                                    }
                                    break ;
                                    }
                                    catch ( Exception ) {
                                        tname = Format( "%s%.2x", new Object[] { Copy(tname, 0, nameLength-2) , attempt } ) ;
                                        // 255 alterations is too much -
                                        // we assume invalid configuration
                                            if ( attempt == byte.MaxValue )
                                                throw ;
                                    }

                                } // for(...)
                                state.fld.Saved = true ;
                                state.fld.ExportName = tname ;
                                state.fld.Name = state.fld.ExportName;

                                state.fld.Width   = state.fld.NewWidth ;
                                state.fld.Decimal = state.fld.NewDecimal ;
                                continue ;
                            } // create column

                            if (state.fld.NewName != state.fld.Name)
                            {
                                state.fld.NewName    = state.fld.Name;
                                state.fld.ExportName = state.fld.Name;
                            }

                            if ( ( state.fld.FieldType == DRAROVEL_FieldType.String ) &&
                                 ( state.fld.NewWidth  != state.fld.Width       )
                               ) {

                                    try {
                                        oGisDb.sqlExec( Format( getCmd( 144 ),
                                                        new Object[] { table, tname, state.fld.NewWidth } ) ) ;
                                        state.sde_type = 5 ;
                                        AlterColumnWidth( ref state, tname );
                                    }
                                    catch( Exception ) {
                                        state.fld.NewWidth = state.fld.Width ;
                                    }
                            } // alter column

                    } // for
                    }
                    finally
                    {
                        oGisDb.sqlTransactRestructCommit();
                    }
            }
        #endif

        #endregion TableAlter

        #region TableDrop

        #if !JAVA

            /// <summary>
            /// Drop default table.
            /// </summary>
            protected internal override void macroTableDrop()
            {
                DRAROVEL_LayerSqlSdeAbstract
                    oLayer;

                oLayer = this;

                if (IsReadOnly)
                    return;

                oGisDb.sqlTransactRestructStart();
                    try
                    {
                        try
                        {
                            if (IsStringEmpty(strCatalog))
                                oGisDb.sqlExec(Format(oLayer.getCmd(92), new object[] { strCatalog, strSchema, strName }));
                            else
                                oGisDb.sqlExec(Format(oLayer.getCmd(92), new object[] { Format(oLayer.getCmd(197), new object[] { strCatalog }), strSchema, strName }));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (IsStringEmpty(strCatalog))
                                oGisDb.sqlExec(Format(oLayer.getCmd(93), new object[] { strCatalog, strSchema, strName }));
                            else
                                oGisDb.sqlExec(Format(oLayer.getCmd(93), new object[] { Format(oLayer.getCmd(197), new object[] { strCatalog }), strSchema, strName }));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (IsStringEmpty(strCatalog))
                                oGisDb.sqlExec(Format(oLayer.getCmd(94), new object[] { strCatalog, strSchema, strName }));
                            else
                                oGisDb.sqlExec(Format(oLayer.getCmd(94), new object[] { Format(oLayer.getCmd(197), new object[] { strCatalog }), strSchema, strName }));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (IsStringEmpty(strCatalog))
                                oGisDb.sqlExec(Format(oLayer.getCmd(95), new object[] { strCatalog, strSchema, strName }));
                            else
                                oGisDb.sqlExec(Format(oLayer.getCmd(95), new object[] { Format(oLayer.getCmd(197), new object[] { strCatalog }), strSchema, strName }));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (layerId > 0)
                                oGisDb.sqlExec(Format(oLayer.getCmd(19), new object[] { strSchema + '.' + 'i' + IntToStr(layerId) }));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (layerId > 0)
                                oGisDb.sqlExec(Format(oLayer.getCmd(19), new object[] { strSchema + '.' + "SDE_GEOMETRY" + IntToStr(layerId) }));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (!IsStringEmpty(nameTableFeatures))
                                oGisDb.sqlExec(Format(oLayer.getCmd(19), new object[] { oLayer.TableFeatures }));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (!IsStringEmpty(nameTableIndex))
                                oGisDb.sqlExec(Format(oLayer.getCmd(19), new object[] { oLayer.TableIndex }));
                        }
                        catch (Exception)
                        {
                        }

                        #region delete GEOM

                        if (!IsStringEmpty(nameTableGeometry))
                        {
                            if (storageName == UpperCase("SdeStGeometry")) // only for ST geom
                            {
                                try
                                {
                                    if (layerId > 0)
                                        oGisDb.sqlExec(Format(oLayer.getCmd(20), new object[] { strSchema + ".A" + IntToStr(layerId) + "_IX1" }));
                                }
                                catch (Exception)
                                {
                                }


                                try
                                {
                                    oGisDb.sqlExec(Format(oLayer.getCmd(87), new object[] { strSchema, strName }));
                                }
                                catch (Exception)
                                {
                                }
                            }

                            try
                            {
                                oGisDb.sqlExec(Format(oLayer.getCmd(141), new object[] { oLayer.TableGeometry, nameTableGeometry + "_PK" }));
                            }
                            catch (Exception)
                            {
                            }

                            try
                            {
                                oGisDb.sqlExec(Format(oLayer.getCmd(19), new object[] { oLayer.TableGeometry }));
                            }
                            catch (Exception)
                            {
                            }
                        }
                        #endregion delete GEOM

                        try
                        {
                            if (oGisDb.IsOracle)
                            {
                                try
                                {
                                    oGisDb.sqlExec(Format(oLayer.getCmd(96), new object[] { nameTableFeatures }));
                                }
                                catch (Exception)
                                {
                                    oGisDb.sqlExec(Format(oLayer.getCmd(97), new object[] { strSchema, nameTableFeatures }));
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (IsStringEmpty(strCatalog))
                                oGisDb.sqlExec(Format(oLayer.getCmd(88), new object[] { strCatalog, strSchema, strName }));
                            else
                                oGisDb.sqlExec(Format(oLayer.getCmd(88), new object[] { Format(oLayer.getCmd(198), new object[] { strCatalog }), strSchema, strName }));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (IsStringEmpty(strCatalog))
                                oGisDb.sqlExec(Format(oLayer.getCmd(89), new object[] { strCatalog, strSchema, strName }));
                            else
                                oGisDb.sqlExec(Format(oLayer.getCmd(89), new object[] { Format(oLayer.getCmd(196), new object[] { strCatalog }), strSchema, strName }));
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (IsStringEmpty(strCatalog))
                                oGisDb.sqlExec(Format(oLayer.getCmd(90), new object[] { strCatalog, strSchema, strName }));
                            else
                                oGisDb.sqlExec(Format(oLayer.getCmd(90), new object[] { Format(oLayer.getCmd(196), new object[] { strCatalog }), strSchema, strName }));
                        }
                        catch (Exception)
                        {
                        }

                        if (isNewVersion)
                        {
                            try
                            {
                                if (IsStringEmpty(strCatalog))
                                    oGisDb.sqlExec(Format(oLayer.getCmd(91), new object[] { "", strCatalog, strSchema, strName }));
                                else
                                    oGisDb.sqlExec(Format(oLayer.getCmd(91), new object[] { "", Format(oLayer.getCmd(196), new object[] { strCatalog }), strSchema, strName }));
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    finally
                    {
                        oGisDb.sqlTransactRestructCommit();
                    }
            }
        #endif

        #endregion TableDrop

        #region TableAppend


            /// <summary>
            /// Create considered table.
            /// </summary>
            /// <param name="_id">
            /// handler to existing table
            /// </param>
            /// <param name="_table">
            /// name of the table
            /// </param>
            /// <remarks>
            /// How to use "append shape" statement:
            ///   sqlTableAppend();
            ///   sqlTableSetField... sets all modfied fields
            ///   sqlTableSetGeometry... sets changed geometry components
            ///   sqlTableRecordAppend add record
            /// </remarks>
            protected internal void macroTableAppend(
                int    _id   ,
                String _table
            )
            {
                int i ;
                int s;
                String fname ;
                String ucol = null ;
                DRAROVEL_LayerSqlSdeAbstract oLayer;
                DRAROVEL_DataType o;
                DRAROVEL_SubDataType at;

                oLayer = this;

                if (oGisDb.sqlTablePrepared(_id))
                return ;

                if (oGisDb.IsJDBC)
                oGisDb.FullSafeParam = false;

                oGisDb.sqlTableAppend(_id, oLayer.prepareAppendCmd(_table));

                if (oGisDb.IsJDBC)
                oGisDb.FullSafeParam = true;

                if (_table == oLayer.TableFeatures)
                  ucol = nameColumnFeaUid;
                else if (_table == oLayer.TableGeometry)
                  ucol = nameColumnGeoUid;
                else if (_table == oLayer.TableIndex)
                  ucol = oLayer.getCmd(218);

                oGisDb.sqlTableCreateParam(_id, safeParam(ucol), DRAROVEL_DataType.Integer, DRAROVEL_SubDataType.Unknown, 8);

            for (i = 0; i <= Fields.Count - 1; i++)
            {
              if ((FieldInfo(i).Flags & 2) == 0)
                continue;

              fname = safeParam(FieldInfo(i).ExportName);
              s = FieldInfo(i).Width;
              switch ((int)FieldInfo(i).FieldType) {
                case (int)DRAROVEL_FieldType.String : o = DRAROVEL_DataType.String;                       break;
                case (int)DRAROVEL_FieldType.Number : 
                  if (FieldInfo(i).NewDecimal == 0)
                  {
                    if (FieldInfo(i).Width <= 9)
                      o = DRAROVEL_DataType.Integer;
                    else
                      o = DRAROVEL_DataType.LargeInt;
                  }
                  else
                    o = DRAROVEL_DataType.Float;
                    break;
                case (int)DRAROVEL_FieldType.Float  : o = DRAROVEL_DataType.Float  ;                       break;
                case (int)DRAROVEL_FieldType.Boolean: o = DRAROVEL_DataType.Boolean;                       break;
                case (int)DRAROVEL_FieldType.Date   : o = DRAROVEL_DataType.DateTime;                      break;
                default                 : o = DRAROVEL_DataType.String;                       break;
              }
              oGisDb.sqlTableCreateParam(_id, fname, o, DRAROVEL_SubDataType.Unknown, s);
            }

            if (_table == TableGeometry ||
                (_table == TableFeatures &&
                 (storageName == UpperCase("SdeGeometry") ||
                  storageName == UpperCase("SdeGeography") ||
                  storageName == UpperCase("SdeSdoGeometry")))) // add shape
            { // geom fld
              if (storageName == UpperCase("SdeGeometry") ||
                  storageName == UpperCase("SdeGeography") ||
                  storageName == UpperCase("SdeSdoGeometry")
                 )
              {
                o  = DRAROVEL_DataType.Blob;
                s = -1;
              }
              else if (storageName == UpperCase("SdeStGeometry"))
              {
                o  = DRAROVEL_DataType.String;
                s = 4000;
              }
              else
              {
                  o = DRAROVEL_DataType.Blob;
                  s = 0;
              }

              at = DRAROVEL_SubDataType.Native;

              oGisDb.sqlTableCreateParam(_id, safeParam(nameColumnGeometry), o, at, s);
            }
        }

        #endregion TableAppend

        #region TableUpdate

            /// <summary>
            /// Create considered table - for update operation.
            /// </summary>
            /// <param name="_id">
            /// handle to inspect
            /// </param>
            /// <param name="_shp">
            /// shape to inspect
            /// </param>
            /// <param name="_skipFields">
            /// if true - fields will be skipped
            /// </param>
            /// <param name="_skipGeom">
            /// if true - geometry will be skipped
            /// </param>
            /// <param name="_table">
            /// name of the table
            /// </param>
            /// <param name="_uidCol">
            /// name of the column
            /// </param>
            /// <remarks>
            /// How to use update shape statement:
            ///   sqlTableUpdate();
            ///   if not skip && if field was changed {sqlTableSetFieldName... - sets all modfied fields}
            ///   if not skip {sqlTableSetGeometry... - sets changed geometry components}
            ///   sqlTableRecordUpdate() - runs update command - becaues split
            /// </remarks>
            protected internal void macroTableUpdate(
                int _id,
                DRAROVEL_Shape _shp, //Geometry object
                Boolean _skipFields,
                Boolean _skipGeom,
                String _table,
                String _uidCol
            )
            {
                int i ;
                int s;
                String ucol = null ;
                DRAROVEL_LayerSqlSdeAbstract oLayer;
                DRAROVEL_DataType o;
                DRAROVEL_SubDataType at;
                String fname ;


                oLayer = this;

                oGisDb.sqlTableOpenWrite(_id, oLayer.prepareUpdateCmd(_shp, _skipFields, _skipGeom, _table, _uidCol));

                if (_table == TableGeometry)
                  ucol = nameColumnGeoUid;
                else if (_table == TableFeatures)
                  ucol = nameColumnFeaUid;
                else if (_table == TableIndex)
                  ucol = oLayer.getCmd(218);

                oGisDb.sqlTableCreateParam(_id, safeParam(ucol), DRAROVEL_DataType.Integer, DRAROVEL_SubDataType.Unknown, 8);

                if (!_skipFields)
                {
                for (i = 0; i <= Fields.Count - 1; i++)
                {
                    if ((FieldInfo(i).Flags & 2) == 0)
                    continue;

                    if (!_shp.IsFieldModifiedEx(i)) continue;

                    fname = safeParam(FieldInfo(i).ExportName);
                    s = FieldInfo(i).Width;
                    switch ((int)FieldInfo(i).FieldType)
                    {
                    case (int)DRAROVEL_FieldType.String: o = DRAROVEL_DataType.String; break;
                    case (int)DRAROVEL_FieldType.Number:
                        if (FieldInfo(i).NewDecimal == 0)
                        {
                            if (FieldInfo(i).Width <= 9)
                                o = DRAROVEL_DataType.Integer;
                            else
                                o = DRAROVEL_DataType.LargeInt;
                        }
                        else
                            o = DRAROVEL_DataType.Float;
                        break;
                    case (int)DRAROVEL_FieldType.Float: o = DRAROVEL_DataType.Float; break;
                    case (int)DRAROVEL_FieldType.Boolean: o = DRAROVEL_DataType.Boolean; break;
                    case (int)DRAROVEL_FieldType.Date: o = DRAROVEL_DataType.DateTime; break;
                    default: o = DRAROVEL_DataType.String; break;
                    }
                    oGisDb.sqlTableCreateParam(_id, fname, o, DRAROVEL_SubDataType.Unknown, s);
                }
                }

                if (!_skipGeom)
                { // geom fld
                if (_table == TableGeometry ||
                    (_table == TableFeatures &&
                     (storageName == UpperCase("SdeGeometry") ||
                      storageName == UpperCase("SdeGeography") ||
                      storageName == UpperCase("SdeSdoGeometry"))))
                {
                    if (storageName == UpperCase("SdeGeometry") ||
                        storageName == UpperCase("SdeGeography") ||
                        storageName == UpperCase("SdeSdoGeometry"))
                    {
                    o = DRAROVEL_DataType.Blob;
                    s = -1;
                    }
                    else
                    {
                    o = DRAROVEL_DataType.Blob;
                    }

                    at = DRAROVEL_SubDataType.Native;

                    oGisDb.sqlTableCreateParam(_id, safeParam(nameColumnGeometry), o, at, 0);
                }
                } //Geom
            }

        #endregion TableUpdate

        #region TableSetField

        #if !JAVA
            /// <summary>
            /// Set field in table.
            /// </summary>
            /// <param name="_id">
            /// Handle to a table
            /// </param>
            /// <param name="_name">
            /// field name
            /// </param>
            /// <param name="_val">
            /// field value
            /// </param>
            protected internal virtual void macroTableSetField(
                int    _id ,
                String _name,
                Object _val
            )
            {
                int     i;
                DRAROVEL_LayerSqlSdeAbstract
                    oLayer;

                oLayer = this;

                if (oLayer.IsReadOnly)
                return;

                i = FindField(_name);
                try
                {
                    if (i >= 0 && !FieldInfo(i).FileFormat)
                    oGisDb.sqlTableSetField(_id, FieldInfo(i).ExportName, _val, FieldInfo(i).NewWidth);
                    else
                    oGisDb.sqlTableSetField(_id, _name, _val, 1);
                }
                catch (Exception)
                {
                }
            }
        #endif

        #endregion TableSetField

        #region ShapeDelete

        #if !JAVA
            /// <summary>
            /// Delete shape.
            /// </summary>
            /// <param name="_uid">
            /// shape's uid
            /// </param>
            protected internal virtual void macroShapeDelete(
                long _uid
            )
            {
                DRAROVEL_LayerSqlSdeAbstract oLayer;

                oLayer = this;

                if (oLayer.IsReadOnly)
                return;

                try
                {
                    oGisDb.sqlExec(Format(oLayer.getCmd(85), new Object[] { oLayer.TableIndex, oLayer.getCmd(218), _uid }));
                }
                catch (Exception)
                {
                }

                try
                {
                    oGisDb.sqlExec(Format(oLayer.getCmd(85), new Object[] { oLayer.TableGeometry, nameColumnGeoUid, _uid }));
                }
                catch (Exception)
                {
                }

                try
                {
                    oGisDb.sqlExec(Format(oLayer.getCmd(85), new Object[] { oLayer.TableFeatures, nameColumnFeaUid, _uid }));
                }
                catch (Exception)
                {
                }
            }

        #endif

        #endregion ShapeDelete

        #endregion macros
}

}
