using System ;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Abstract class for all SQL Geo Media Warehouse Database layers.
  /// </summary>
  public abstract class DRAROVEL_LayerSqlGmAbstract : DRAROVEL_LayerVectorSqlAbstract
  {
    /// <summary>
    ///   Per cursor state.
    /// </summary>
    protected internal T_cursorSql_LayerSqlGm[] cursorSql ;

    /// <summary>
    ///   True if new metadata naming is used.
    /// </summary>
    protected internal bool isNewVersion ;

    /// <summary>
    ///   Database file resolved from the connection parameters.
    /// </summary>
    protected internal string dataSource ;

    /// <summary>
    ///   Name of the UID column.
    /// </summary>
    protected internal string nameGeometryColumn ;

    /// <summary>
    ///   Name of the geometry BLOB column.
    /// </summary>
    protected internal string nameGeometryBlob ;

    /// <summary>
    ///   Name of the geometry table.
    /// </summary>
    protected internal string nameGeometryTable ;

    /// <summary>
    ///   Coordinate system GUID of the geometry column.
    /// </summary>
    protected internal string nameCoordSysGUID ;

    /// <summary>
    ///   Fixed UID column index.
    /// </summary>
    protected internal int fixGEOUID ;

    /// <summary>
    ///   Last used UID.
    /// </summary>
    protected internal long lastUid ;

    /// <summary>
    ///   Geometry column forced by the parameters.
    /// </summary>
    protected internal string forcedGeometryColumn ;

    /// <summary>
    ///   If True, unmodified fields can be skipped on update.
    /// </summary>
    protected internal bool canSkipField ;

    /// <summary>
    ///   True if the feature holds text.
    /// </summary>
    protected internal bool hasText ;

    /// <summary>
    ///   Read geometry of the current record.
    /// </summary>
    protected internal abstract void sqlQueryGetGeometry( Int64 _uid ,
                                                          DRAROVEL_ShapeType _shapetype ,
                                                          Int32 _cursor
                                                        ) ;

    /// <summary>
    ///   Get a name of the UID column of the query.
    /// </summary>
    protected internal abstract string sqlQueryNameGEOUID( Int32 _cursor ) ;

    /// <summary>
    ///   Get UID value of the current record.
    /// </summary>
    protected internal abstract object sqlQueryGetGEOUID( Int32 _cursor ) ;

    /// <summary>
    ///   Open a table for appending.
    /// </summary>
    protected internal abstract void sqlTableAppend( Int32 _id ,
                                                     string _table
                                                   ) ;

    /// <summary>
    ///   Open a table record for writing.
    /// </summary>
    protected internal abstract void sqlTableOpenWrite( Int32 _id ,
                                                        string _table ,
                                                        string _uidCol ,
                                                        Int64 _uidVal
                                                      ) ;

    /// <summary>
    ///   Write geometry of a shape.
    /// </summary>
    protected internal abstract void sqlTableSetGeometry( Int32 _id ,
                                                          string _name ,
                                                          DRAROVEL_Shape _shp
                                                        ) ;

    /// <summary>
    ///   Read shape under the cursor.
    /// </summary>
    /// <param name="_cursor">
    ///   cursor index
    /// </param>
    protected internal void readShape( Int32 _cursor ) {
      Int32 uid = RTL.__Global.VarToInt32( sqlQueryGetGEOUID( _cursor ) ) ;
      DRAROVEL_ShapeType shapeType = DRAROVEL_ShapeType.Unknown ;

      sqlQueryGetGeometry( uid, shapeType, _cursor ) ;

      if ( ( cursorSql[_cursor].currShape != null ) && hasText && !IgnoreShapeParams ) {
        cursorSql[_cursor].currShape.SetField( "GM_LABEL",
                                               cursorSql[_cursor].currShape.Params.Labels.Value
                                             ) ;
        cursorSql[_cursor].currShape.SetField( "GM_LABEL_ANGLE",
                                               cursorSql[_cursor].currShape.Params.Labels.Rotate
                                             ) ;
      }

      cursorSql[_cursor].currShape = getEdited( cursorSql[_cursor].currShape ) ;
    }

    /// <summary>
    ///   Get a name of a GEOMETRY column.
    ///   <param name="_id">
    ///    cursor or data table id
    ///   </param>
    /// </summary>
    protected internal string getCmdGEOUID( int _id ) {
      String res = null ;
      if ( _id == 0 ) {
        res = nameGeometryColumn ;
      }
      else if ( _id == 1 ) {
        res = getCmd( 98 ) + "." + nameGeometryColumn ;
      }
      else {
        res = null ;
      }

      return res ;
    }

    /// <summary>
    ///   Get a name of SHAPE_TYPE column.
    /// </summary>
    protected internal string getCmdSHAPETYPE(
    ) {
      return getCmd( 90 ) ;
    }


    /// <summary>
    ///   Get a name of XMIN column.
    /// </summary>
    protected internal string getCmdXMIN(
    ) {
      return getCmd( 85 ) ;
    }

    /// <summary>
    ///   Get a name of YMIN column.
    /// </summary>
    protected internal string getCmdYMIN(
    ) {
      return getCmd( 87 ) ;
    }

    /// <summary>
    ///   Get a name of a GEOMETRY BLOB column.
    ///  <param name="_id">
    ///    cursor or data table id
    ///  </param>
    /// </summary>
    protected internal string getCmdGEOMETRY( int _id ) {
      String res = null ;
      if ( _id == 0 ) {
        res = getCmd( 95 ) ;
      }
      else if ( _id == 1 ) {
        res = getCmd( 98 ) + "." + getCmd( 95 ) ;
      }
      else {
        res = null ;
      }

      return res ;
    }

    /// <summary>
    ///   Prepare INSERT command for a table.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <returns>
    ///   command text
    /// </returns>
    protected internal string prepareAppendCommand( string _table ) {
      string columns ;
      string values ;
      string suffix = "" ;

      if ( oGisDb.IsMsSql ) {
        columns = getCmd( 55 ) ;
        values  = getCmd( 56 ) ;
      }
      else {
        columns = getCmd( 57 ) ;
        values  = getCmd( 58 ) ;
      }

      for ( int i = 0 ; i < Fields.Count ; i++ ) {
        if ( ( FieldInfo( i ).Flags & 1 ) == 0 ) {
          continue ;
        }

        if ( !RTL.__Global.IsStringEmpty( columns ) ) {
          columns += "," ;
        }
        columns += FieldInfo( i ).ExportName ;

        if ( !RTL.__Global.IsStringEmpty( values ) ) {
          values += "," ;
        }
        values = values + ":" + FieldInfo( i ).ExportName ;
      }

      return RTL.__Global.Format( getCmd( 69 ), _table, columns, values, suffix ) ;
    }

    /// <summary>
    ///   Prepare UPDATE command for a table.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <param name="_column">
    ///   key column name
    /// </param>
    /// <returns>
    ///   command text
    /// </returns>
    protected internal string prepareUpdateCommand( string _table ,
                                                    string _column
                                                  ) {
      string assignments ;

      if ( oGisDb.IsMsSql ) {
        assignments = getCmd( 53 ) ;
      }
      else {
        assignments = getCmd( 54 ) ;
      }

      for ( int i = 0 ; i < Fields.Count ; i++ ) {
        if ( ( FieldInfo( i ).Flags & 1 ) == 0 ) {
          continue ;
        }

        if ( !RTL.__Global.IsStringEmpty( assignments ) ) {
          assignments += "," ;
        }
        assignments = assignments + FieldInfo( i ).ExportName + "=:" + FieldInfo( i ).ExportName ;
      }

      return RTL.__Global.Format( getCmd( 59 ), _table, assignments, _column, _column ) ;
    }

    /// <summary>
    ///   Prepare SELECT command for a table.
    /// </summary>
    /// <param name="_table">
    ///   table name
    /// </param>
    /// <param name="_filter">
    ///   filter expression
    /// </param>
    /// <returns>
    ///   command text
    /// </returns>
    protected internal string prepareSelectCommand( string _table ,
                                                    string _filter
                                                  ) {
      if ( !RTL.__Global.IsStringEmpty( _filter ) ) {
        return RTL.__Global.Format( getCmd( 33 ), _table, _filter ) ;
      }
      else {
        return RTL.__Global.Format( getCmd( 32 ), _table ) ;
      }
    }

    /// <summary>
    ///   Prepare filter for a given UID.
    /// </summary>
    /// <param name="_uid">
    ///   uid value
    /// </param>
    /// <returns>
    ///   filter text
    /// </returns>
    protected internal string prepareFilterUid( Int64 _uid ) {
      return RTL.__Global.Format( getCmd( 80 ), nameGeometryColumn, _uid ) ;
    }

    /// <summary>
    ///   Fetch record with given UID.
    /// </summary>
    protected internal virtual bool macroFetchRecord( Int64 _uid ,
                                                      Int32 _cursor
                                                     ) {
      bool res = true ;
      if ( ! oGisDb.sqlQueryEof( _cursor ) ) {
        if ( RTL.__Global.VarToInt32( sqlQueryGetGEOUID( _cursor ) ) == _uid ) {
          res = false ;
        }
      }
      if ( res ) {
        oGisDb.sqlQueryClose( _cursor ) ;
        oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 34 ), nameGeometryTable ,
                                      nameGeometryColumn ,
                                      _uid
                                     ) ,
                                     _cursor
                                    ) ;
      }
      return res ;
    }

    /// <inheritdoc/>
    protected internal override object getFieldInternal( Int64 _uid ,
                                                          string _name ,
                                                          Int32 _cursor
                                                        ) {
      lockThread() ;
      try {
        if ( _uid < 0 ) {
          return RTL.__Global.Unassigned() ;
        }

        macroFetchRecord( _uid, _cursor ) ;

        if ( !oGisDb.sqlQueryEof( _cursor ) ) {
          if ( hasText &&
               ( ( ( _name == "GM_LABEL" ) || ( _name == "GM_LABEL_ANGLE" ) ) )
              ) {
            return RTL.__Global.Unassigned() ;
          } else {
            try {
              return oGisDb.sqlQueryGetField( _name, _cursor ) ;
            } catch {
              return RTL.__Global.Unassigned() ;
            }
          }
        } else {
          return RTL.__Global.Unassigned() ;
        }
      }
      finally {
        unlockThread() ;
      }
    }

    /// <summary>
    ///   Prepare SQL dialect list.
    /// </summary>
    protected internal override void prepareCommandList() {
      initializeCommandList( 113 ) ;

      //0 Create GFeatures
      FSQLCommands[0] = "CREATE TABLE [GFeatures] "+
                        "([<#FeatureName#>] <#VARCHAR#>(255) NOT NULL, " +
                        "[GeometryType] <#INTEGER#> NULL, " +
                        "[PrimaryGeometryFieldName] <#VARCHAR#>(255) NULL, " +
                        "[<#FeatureDescription#>] <#VARCHAR#>(255) NULL, " +
                        "CONSTRAINT PK_GFeatures "+
                        "PRIMARY KEY ([<#FeatureName#>]) )" ;

      //1 Create GeometryProperties
      FSQLCommands[1] = "CREATE TABLE [GeometryProperties] "+
                        "([IndexID] <#INTEGER#> NOT NULL, "+
                        "[PrimaryGeometryFlag] <#BIT#> NULL, "+
                        "[GeometryType] <#INTEGER#> NULL, "+
                        "[GCoordSystemGUID] <#VARCHAR#>(39) NULL, "+
                        "[<#FieldDescription#>] <#VARCHAR#>(255) NULL, "+
                        "CONSTRAINT PK_GeometryProperties "+
                        "PRIMARY KEY ([IndexID]) )" ;

      //2 Create AttributeProperties
      FSQLCommands[2] = "CREATE TABLE [AttributeProperties] "+
                        "([IndexID] <#INTEGER#> NOT NULL, "+
                        "[<#IsKeyField#>] <#BIT#> NULL, "+
                        "[<#FieldDescription#>] <#VARCHAR#>(255) NULL, "+
                        "[<#FieldFormat#>] <#VARCHAR#>(255) NULL, "+
                        "[<#FieldType#>] <#SMALLINT#> NULL, "+
                        "[<#IsFieldDisplayable#>] <#BIT#> NULL, "+
                        "[<#FieldPrecision#>] <#SMALLINT#> NULL, " +
                        " CONSTRAINT PK_AttributeProperties "+
                        "PRIMARY KEY ([IndexID]) )" ;

      //3 Create FieldLookup
      FSQLCommands[3] = "CREATE TABLE [FieldLookup] "+
                        "([IndexID] <#COUNTER#> NOT NULL, "+
                        "[<#Table#>] <#VARCHAR#>(255) NOT NULL, "+
                        "[<#FieldName#>] <#VARCHAR#>(255) NOT NULL, "+
                        "CONSTRAINT PK_FieldLookup "+
                        "PRIMARY KEY ([IndexID]) )" ;

      //4 Create GCoordSystem
      FSQLCommands[4] = "CREATE TABLE [GCoordSystem] "+
                        "([CSGUID] <#VARCHAR#>(39) NOT NULL, "+
                        "[CSGUIDTYPE] <#INTEGER#> NULL, "+
                        "[Name] <#VARCHAR#>(255) NULL, "+
                        "[Description] <#VARCHAR#>(255) NULL, "+
                        "[BaseStorageType] <#BYTE#> NULL, "+
                        "[Stor2CompMatrix1] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix2] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix3] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix4] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix5] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix6] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix7] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix8] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix9] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix10] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix11] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix12] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix13] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix14] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix15] <#DOUBLE#> NULL, "+
                        "[Stor2CompMatrix16] <#DOUBLE#> NULL, "+
                        "[HeightStorageType] <#BYTE#> NULL, "+
                        "[LonNormStorageOpt] <#BYTE#> NULL, "+
                        "[GeodeticDatum] <#SMALLINT#> NULL, "+
                        "[Ellipsoid] <#SMALLINT#> NULL, "+
                        "[EquatorialRadius] <#DOUBLE#> NULL, "+
                        "[InverseFlattening] <#DOUBLE#> NULL, "+
                        "[ProjAlgorithm] <#SMALLINT#> NULL, "+
                        "[AzimuthAngle] <#DOUBLE#> NULL, "+
                        "[FalseX] <#DOUBLE#> NULL, "+
                        "[FalseY] <#DOUBLE#> NULL, "+
                        "[Hemisphere] <#BYTE#> NULL, "+
                        "[LatOfOrigin] <#DOUBLE#> NULL, "+
                        "[LatOfTrueScale] <#DOUBLE#> NULL, "+
                        "[LonOfOrigin] <#DOUBLE#> NULL, "+
                        "[RadOfStandCircle] <#DOUBLE#> NULL, "+
                        "[ScaleReductFact] <#DOUBLE#> NULL, "+
                        "[StandPar1] <#DOUBLE#> NULL, "+
                        "[StandPar2] <#DOUBLE#> NULL, "+
                        "[Zone] <#SMALLINT#> NULL, "+
                        "[PathNumber] <#SMALLINT#> NULL, "+
                        "[RowNumber] <#SMALLINT#> NULL, "+
                        "[Satellite] <#SMALLINT#> NULL, "+
                        "[XAzDefOpt] <#BYTE#> NULL, "+
                        "[GeomHeightOfOrig] <#DOUBLE#> NULL, "+
                        "[GeomHeightOfPoint1] <#DOUBLE#> NULL, "+
                        "[GeomHeightOfPoint2] <#DOUBLE#> NULL, "+
                        "[LatOfPoint1] <#DOUBLE#> NULL, "+
                        "[LatOfPoint2] <#DOUBLE#> NULL, "+
                        "[LonOfPoint1] <#DOUBLE#> NULL, "+
                        "[LonOfPoint2] <#DOUBLE#> NULL, "+
                        "[ArgumentOfPerigee] <#DOUBLE#> NULL, "+
                        "[EarthRotPeriod] <#DOUBLE#> NULL, "+
                        "[FourierExpansionDegree] <#BYTE#> NULL, "+
                        "[NodesInSimpsonIntegration] <#BYTE#> NULL, "+
                        "[OrbEarthRotPeriodRatio] <#DOUBLE#> NULL, "+
                        "[OrbEcc] <#DOUBLE#> NULL, "+
                        "[OrbInclination] <#DOUBLE#> NULL, "+
                        "[OrbOff] <#DOUBLE#> NULL, "+
                        "[OrbPeriod] <#DOUBLE#> NULL, "+
                        "[OrbSemimajAxis] <#DOUBLE#> NULL, "+
                        "[OblMercDefMode] <#BYTE#> NULL, "+
                        "CONSTRAINT PK_GCoordSystem "+
                        "PRIMARY KEY ([CSGUID]) )" ;

      //5 Create GCoordSystem
      FSQLCommands[5] = "ALTER TABLE [GCoordSystem] "+
                        "ADD [LatOfMapCenter] <#DOUBLE#> NULL, "+
                        "[OblLamConfConDefMode] <#BYTE#> NULL, "+
                        "[RotNorthPoleLat] <#DOUBLE#> NULL, "+
                        "[RotNorthPoleLon] <#DOUBLE#> NULL, "+
                        "[GaussianLat] <#DOUBLE#> NULL, "+
                        "[SpherModel] <#BYTE#> NULL, "+
                        "[SpherRadius] <#DOUBLE#> NULL, "+
                        "[LatOfBasisPointA] <#DOUBLE#> NULL, "+
                        "[LatOfBasisPointB] <#DOUBLE#> NULL, "+
                        "[LatOfBasisPointC] <#DOUBLE#> NULL, "+
                        "[LonOfBasisPointA] <#DOUBLE#> NULL, "+
                        "[LonOfBasisPointB] <#DOUBLE#> NULL, "+
                        "[LonOfBasisPointC] <#DOUBLE#> NULL, "+
                        "[ChamTriOriginDefMode] <#BYTE#> NULL, "+
                        "[AngOrientationProjPlaneDefMode] <#BYTE#> NULL, "+
                        "[AzOfUpwardTilt] <#DOUBLE#> NULL, "+
                        "[FocalLength] <#DOUBLE#> NULL, "+
                        "[HeightAboveEllipAtNadir] <#DOUBLE#> NULL, "+
                        "[HeightOrigOfLocalHorizSys] <#DOUBLE#> NULL, "+
                        "[LatOrigOfLocalHorizSys] <#DOUBLE#> NULL, "+
                        "[LocationOfProjPlaneDefMode] <#BYTE#> NULL, "+
                        "[LonOrigOfLocalHorizSys] <#DOUBLE#> NULL, "+
                        "[PerspCenterGeocX] <#DOUBLE#> NULL, "+
                        "[PerspCenterGeocY] <#DOUBLE#> NULL, "+
                        "[PerspCenterGeocZ] <#DOUBLE#> NULL, "+
                        "[PerspCenterHeight] <#DOUBLE#> NULL, "+
                        "[PerspCenterLat] <#DOUBLE#> NULL, "+
                        "[PerspCenterLon] <#DOUBLE#> NULL, "+
                        "[PerspCenterXEast] <#DOUBLE#> NULL, "+
                        "[PerspCenterYNorth] <#DOUBLE#> NULL, "+
                        "[PerspCenterZUp] <#DOUBLE#> NULL, "+
                        "[RefCoordSysDefMode] <#BYTE#> NULL, "+
                        "[RotAboutXAxis] <#DOUBLE#> NULL, "+
                        "[RotAboutYAxis] <#DOUBLE#> NULL, "+
                        "[RotAboutZAxis] <#DOUBLE#> NULL, "+
                        "[SwingAng] <#DOUBLE#> NULL, "+
                        "[TiltAng] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix1] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix2] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix3] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix4] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix5] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix6] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix7] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix8] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix9] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix10] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix11] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix12] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix13] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix14] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix15] <#DOUBLE#> NULL, "+
                        "[ExtendProjMatrix16] <#DOUBLE#> NULL, "+
                        "[VerticalDatum] <#SMALLINT#> NULL, "+
                        "[UndulationModel] <#SMALLINT#> NULL, "+
                        "[AverageUndulation] <#DOUBLE#> NULL" ;

      //6 Create GAliasTable
      FSQLCommands[6] = "CREATE TABLE [GAliasTable] "+
                        "([TableType] <#VARCHAR#>(255) NOT NULL, "+
                        "[TableName] <#VARCHAR#>(255) NOT NULL, "+
                        "CONSTRAINT PK_GAliasTable "+
                        "PRIMARY KEY ([TableType]) )" ;

      //7 Create GParameters
      FSQLCommands[7] = "CREATE TABLE [GParameters] "+
                        "([GPARAMETER] <#VARCHAR#>(255) NOT NULL, "+
                        "[GVALUE] <#VARCHAR#>(255) NOT NULL, "+
                        "CONSTRAINT PK_GParameters "+
                        "PRIMARY KEY ([GPARAMETER]) )" ;

      //8 Create GFieldMapping
      FSQLCommands[8] = "CREATE TABLE [GFieldMapping] "+
                        "([TABLE_NAME] <#VARCHAR#>(255) NOT NULL, "+
                        "[COLUMN_NAME] <#VARCHAR#>(255) NOT NULL, "+
                        "[DATA_TYPE] <#INTEGER#> NULL, "+
                        "[DATA_SUBTYPE] <#INTEGER#> NULL, "+
                        "[CSGUID] <#VARCHAR#>(39) NULL, "+
                        "[AUTOINCREMENT] <#BIT#> NULL, "+
                        "CONSTRAINT PK_GFieldMapping "+
                        "PRIMARY KEY ([TABLE_NAME], [COLUMN_NAME]) )" ;

      //9 Create ModificationLog
      FSQLCommands[9] = "CREATE TABLE [ModificationLog] "+
                        "([ModificationNumber] <#COUNTER#> NOT NULL, "+
                        "[Type] <#BYTE#> NULL, "+
                        "[ModifiedTableID] <#INTEGER#> NULL, "+
                        "[KeyValue1] <#VARCHAR#>(255) NULL, "+
                        "[KeyValue2] <#VARCHAR#>(255) NULL, "+
                        "[KeyValue3] <#VARCHAR#>(255) NULL, "+
                        "[KeyValue4] <#VARCHAR#>(255) NULL, "+
                        "[KeyValue5] <#VARCHAR#>(255) NULL, "+
                        "[KeyValue6] <#VARCHAR#>(255) NULL, "+
                        "[KeyValue7] <#VARCHAR#>(255) NULL, "+
                        "[KeyValue8] <#VARCHAR#>(255) NULL, "+
                        "[KeyValue9] <#VARCHAR#>(255) NULL, "+
                        "[KeyValue10] <#VARCHAR#>(255) NULL, "+
                        "[SESSIONID] <#INTEGER#> NULL, "+
                        "CONSTRAINT PK_ModificationLog "+
                        "PRIMARY KEY ([ModificationNumber]) )" ;

      //10 Create ModifiedTables
      FSQLCommands[10] = "CREATE TABLE [ModifiedTables] "+
                         "([ModifiedTableID] <#COUNTER#> NOT NULL, "+
                         "[TableName] <#VARCHAR#>(255) NULL, "+
                         "[KeyField1] <#VARCHAR#>(255) NULL, "+
                         "[KeyField2] <#VARCHAR#>(255) NULL, "+
                         "[KeyField3] <#VARCHAR#>(255) NULL, "+
                         "[KeyField4] <#VARCHAR#>(255) NULL, "+
                         "[KeyField5] <#VARCHAR#>(255) NULL, "+
                         "[KeyField6] <#VARCHAR#>(255) NULL, "+
                         "[KeyField7] <#VARCHAR#>(255) NULL, "+
                         "[KeyField8] <#VARCHAR#>(255) NULL, "+
                         "[KeyField9] <#VARCHAR#>(255) NULL, "+
                         "[KeyField10] <#VARCHAR#>(255) NULL,"+
                         "CONSTRAINT PK_ModifiedTables "+
                         "PRIMARY KEY ([ModifiedTableID]) )" ;

      //11 Create GSQLOperatorTable
      FSQLCommands[11] = "CREATE TABLE [GSQLOperatorTable] "+
                         "([Operator] <#VARCHAR#>(32) NULL, "+
                         "[OperatorClass] <#VARCHAR#>(100) NULL, "+
                         "[Description] <#TEXT#> NULL )" ;

      #region MSSQL
      //12 Create GADOIndexColumns
      FSQLCommands[12] = "CREATE TABLE [GADOIndexColumns]"+
                         "([OBJECT_NAME] <#VARCHAR#> (255) NOT NULL,"+
                         " [INDEX_NAME] <#VARCHAR#> (255) NOT NULL,"+
                         " [INDEX_TYPE] <#VARCHAR#> (2) NULL,"+
                         " [COLUMN_NAME] <#VARCHAR#> (255) NOT NULL,"+
                         " [COLUMN_POSITION] <#INTEGER#> NULL)" ;

      //13 Create PK_GADOIndexColumns
      FSQLCommands[13] = "ALTER TABLE [GADOIndexColumns] WITH NOCHECK"+
                         " ADD CONSTRAINT PK_GADOIndexColumns PRIMARY KEY CLUSTERED"+
                         "([OBJECT_NAME],[INDEX_NAME],[COLUMN_NAME])" ;

      //14 Create Table
      FSQLCommands[14] = "CREATE TABLE %s ( [<#GDO_ID#>] <#COUNTER#> NOT NULL,"+
                         " [<#GEOMETRY#>_XLO] <#DOUBLE#> NULL,"+
                         " [<#GEOMETRY#>_YLO] <#DOUBLE#> NULL,"+
                         " [<#GEOMETRY#>_XHI] <#DOUBLE#> NULL,"+
                         " [<#GEOMETRY#>_YHI] <#DOUBLE#> NULL,"+
                         " [<#GEOMETRY#>] <#BLOB#> NULL,"+
                         " CONSTRAINT PK_%s PRIMARY KEY ([<#GDO_ID#>]) )" ;

      //15 Create Index <#XLO#>
      FSQLCommands[15] = "CREATE INDEX %s<#_IDX_#><#XLO#>"+
                         " ON %s ([<#GEOMETRY#>_XLO])" ;

      //17 Create Index <#XHI#>
      FSQLCommands[17] = "CREATE INDEX %s<#_IDX_#><#XHI#>"+
                         " ON %s ([<#GEOMETRY#>_XHI])" ;

      //16 Create Index <#YLO#>
      FSQLCommands[16] = "CREATE INDEX %s<#_IDX_#><#YLO#>"+
                         " ON %s ([<#GEOMETRY#>_YLO])" ;

      //18 Create Index <#YHI#>
      FSQLCommands[18] = "CREATE INDEX %s<#_IDX_#><#YHI#>"+
                         " ON %s ([<#GEOMETRY#>_YHI])" ;
      #endregion

      #region MS Jet commands
      //19 Create Table
      FSQLCommands[19] = "CREATE TABLE %s ( [<#GDO_ID#>] <#COUNTER#> NOT NULL,"+
                         " [<#GEOMETRY#>] <#BLOB#> NULL,"+
                         " [<#GEOMETRY#>_SK] <#VARCHAR#>(15) NULL,"+
                         " CONSTRAINT PK_%s PRIMARY KEY ([<#GDO_ID#>]) )" ;

      //20 Create Table
      FSQLCommands[20] = "CREATE TABLE %s ( [<#GDO_ID#>] <#INTEGER#> )" ;
      #endregion

      FSQLCommands[21] = "DROP TABLE <#IF_EXISTS#> [%s]" ;

      FSQLCommands[22] = "SELECT * FROM [<#GFeatures#>]"+
                         " WHERE [<#FeatureName#>]='%s' AND [<#GeometryType#>]<>-1" ;
      FSQLCommands[23] = "SELECT [<#FeatureName#>], [<#GeometryType#>] FROM [<#GFeatures#>]"+
                         " WHERE [<#GeometryType#>]<>-1" ;

      FSQLCommands[24] = "SELECT * FROM [<#GeometryProperties#>]"+
                         " <#GP#>, [<#FieldLookup#>] <#FL#>"+
                         " WHERE <#FL#>.[<#Table#>]='%s'"+
                         " AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>]" ;

      FSQLCommands[25] = "SELECT * FROM [<#GeometryProperties#>]"+
                         " <#GP#>, [<#FieldLookup#>] <#FL#>"+
                         " WHERE <#FL#>.[<#Table#>]='%s'"+
                         " AND <#FL#>.[<#FieldName#>]='%s'"+
                         " AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>]" ;

      FSQLCommands[26] = "SELECT * FROM [<#AttributeProperties#>]"+
                         " <#AP#>, [<#FieldLookup#>] <#FL#> WHERE"+
                         " <#FL#>.[<#Table#>]='%s'"+
                         " AND <#FL#>.[<#IndexID#>]=<#AP#>.[<#IndexID#>]" ;

      FSQLCommands[27] = "SELECT <#MAX#>([<#GDO_ID#>]) <#AS#> <#LASTUID#> FROM %s" ;

      FSQLCommands[28] = "SELECT [<#FieldName#>]"+
                         " FROM [<#AttributeProperties#>] <#AP#>, [<#FieldLookup#>] <#FL#>"+
                         " WHERE <#FL#>.[<#Table#>]='%s'"+
                         " AND (<#AP#>.[<#IsKeyField#>]=%d OR"+
                         " <#AP#>.[<#FieldDescription#>] LIKE 'Primary Key')"+
                         " AND <#FL#>.[<#IndexID#>]=<#AP#>.[<#IndexID#>]" ;

      FSQLCommands[29] = "SELECT [<#FieldName#>], [<#GeometryType#>], [GCoordSystemGUID]"+
                         " FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#>"+
                         " WHERE <#FL#>.[<#Table#>]='%s'"+
                         " AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>]" ;

      FSQLCommands[30] = "SELECT [<#FieldName#>], [<#GeometryType#>], [GCoordSystemGUID]"+
                         " FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#>"+
                         " WHERE <#FL#>.[<#Table#>]='%s'"+
                         " AND <#FL#>.[<#FieldName#>]='%s'"+
                         " AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>]" ;

      FSQLCommands[31] = "SELECT <#MIN#>([<#GEOMETRY#>_XLO]) <#AS#> [<#GEOMETRY#>_XLO],"+
                         " <#MIN#>([<#GEOMETRY#>_YLO]) <#AS#> [<#GEOMETRY#>_YLO],"+
                         " <#MAX#>([<#GEOMETRY#>_XHI]) <#AS#> [<#GEOMETRY#>_XHI],"+
                         " <#MAX#>([<#GEOMETRY#>_YHI]) <#AS#> [<#GEOMETRY#>_YHI]"+
                         " FROM %s" ;

      FSQLCommands[32] = "SELECT * FROM %s" ;

      FSQLCommands[33] = "SELECT * FROM %s"+
                         " WHERE %s" ;

      FSQLCommands[34] = "SELECT * FROM %s"+
                         " <#GEO#> WHERE (<#GEO#>.%s=%d)" ;

      FSQLCommands[35] = "SELECT * FROM %s"+
                         " <#GEO#>"+
                         " WHERE <#GEO#>.[<#GEOMETRY#>_XHI]>%s"+
                         " AND <#GEO#>.[<#GEOMETRY#>_XLO]<%s"+
                         " AND <#GEO#>.[<#GEOMETRY#>_YHI]>%s"+
                         " AND <#GEO#>.[<#GEOMETRY#>_YLO]<%s" +
                         " ORDER BY %s" ;

      FSQLCommands[36] = "SELECT * FROM %s"+
                         " <#GEO#> WHERE (%s) AND "+
                         " <#GEO#>.[<#GEOMETRY#>_XHI]>%s"+
                         " AND <#GEO#>.[<#GEOMETRY#>_XLO]<%s"+
                         " AND <#GEO#>.[<#GEOMETRY#>_YHI]>%s"+
                         " AND <#GEO#>.[<#GEOMETRY#>_YLO]<%s" +
                         " ORDER BY %s" ;

      FSQLCommands[37] = "SELECT * FROM %s"+
                         " <#GEO#> ORDER BY %s" ;

      FSQLCommands[38] = "SELECT * FROM %s"+
                         " <#GEO#> WHERE (%s)"+
                         " ORDER BY %s" ;

      FSQLCommands[39] = "SELECT CSGUID FROM GCoordSystem WHERE CSGUID ='%s'" ;

      FSQLCommands[40] = "DELETE FROM %s"+
                         " WHERE %s=%d" ;

      FSQLCommands[41] = "DELETE FROM [GeometryProperties]"+
                         " WHERE [IndexID] in ( "+
                         " SELECT [IndexID] FROM [FieldLookup] "+
                         " WHERE [<#Table#>]='%s')" ;

      FSQLCommands[42] = "DELETE FROM [AttributeProperties]"+
                         " WHERE [IndexID] in ( "+
                         " SELECT [IndexID] FROM [FieldLookup] "+
                         " WHERE [<#Table#>]='%s')" ;

      FSQLCommands[43] = "DELETE FROM [FieldLookup] WHERE [<#Table#>]='%s'" ;

      FSQLCommands[44] = "DELETE FROM [GFeatures]"+
                         " WHERE [<#FeatureName#>]='%s'" ;

      FSQLCommands[45] = "DELETE FROM [GeometryProperties]"+
                         " WHERE [IndexID] in ( "+
                         " SELECT [IndexID] FROM [FieldLookup] "+
                         " WHERE ([<#Table#>]     ='%s') "+
                         " AND ([<#FieldName#>] ='%s') )" ;

      FSQLCommands[46] = "DELETE FROM [AttributeProperties]"+
                         " WHERE [IndexID] in ( "+
                         " SELECT [IndexID] FROM [FieldLookup] "+
                         " WHERE ([<#Table#>]     ='%s') "+
                         " AND ([<#FieldName#>] ='%s') )" ;

      FSQLCommands[47] = "DELETE FROM [FieldLookup]"+
                         " WHERE ([<#Table#>] ='%s')"+
                         " AND ([<#FieldName#>]   ='%s')" ;

      FSQLCommands[48] = "DELETE FROM [GFieldMapping]"+
                         " WHERE ([TABLE_NAME]  ='%s')" ;

      FSQLCommands[61] = "INSERT INTO [GeometryProperties] "+
                         "([IndexID], "+
                         "[PrimaryGeometryFlag], "+
                         "[GeometryType], "+
                         "[GCoordSystemGUID], "+
                         "[<#FieldDescription#>]) "+
                         "SELECT [IndexID],%d,%d,'%s',''  FROM [FieldLookup]  "+
                         " WHERE ([FieldLookup].[<#Table#>]     ='%s') "+
                         " AND ([FieldLookup].[<#FieldName#>] ='%s')" ;

      FSQLCommands[62] = "INSERT INTO [AttributeProperties] "+
                         "([IndexID],[<#IsKeyField#>],"+
                         "[<#FieldDescription#>],[<#FieldFormat#>], "+
                         "[<#FieldType#>],[<#IsFieldDisplayable#>],"+
                         "[<#FieldPrecision#>]) SELECT [IndexID],%d,'','%s',%d,%d,%d "+
                         " FROM [FieldLookup]  "+
                         " WHERE ([FieldLookup].[<#Table#>]     ='%s') "+
                         " AND ([FieldLookup].[<#FieldName#>] ='%s')" ;

      FSQLCommands[63] = "INSERT INTO [FieldLookup] "+
                         "([<#Table#>],[<#FieldName#>]) "+
                         "VALUES('%s','%s')" ;

      //set default CSGUID as '{090EBEC3-B278-4920-ACEE-1DAC2A55DCAF}'
      FSQLCommands[65] = "INSERT INTO [GCoordSystem] VALUES('%s',2,NULL,'Default',0," +
                         " 1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1," +
                         " 0,NULL,0,21,6378137,298.257223563011,0,NULL,NULL,NULL,NULL," +
                         " NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                         " NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                         " NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                         " NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                         " NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                         " NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                         " NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL," +
                         " NULL,NULL,NULL,NULL,NULL,NULL)" ;

      FSQLCommands[64] = "INSERT INTO [GFeatures] "+
                         "([<#FeatureName#>],[GeometryType], " +
                         " [PrimaryGeometryFieldName],[<#FeatureDescription#>]) "+
                         "VALUES('%s',%d,'%s','')" ;

      FSQLCommands[66] = "INSERT INTO [GFieldMapping] "+
                         "([TABLE_NAME],[COLUMN_NAME],[DATA_TYPE], " +
                         " [DATA_SUBTYPE],[CSGUID],[AUTOINCREMENT]) "+
                         "VALUES('%s','%s',%s,%s,%s,%s)" ;

      FSQLCommands[49] = "UPDATE [GFeatures]"+
                         " SET [GeometryType]=%d"+
                         " WHERE [<#FeatureName#>]='%s'" ;

      FSQLCommands[50] = "UPDATE [GEOMETRY_COLUMNS]"+
                         " SET [GEOMETRY_TYPE]=%d"+
                         " WHERE <#G_TABLE_CATALOG#>='%s'"+
                         " AND <#G_TABLE_SCHEMA#>='%s'"+
                         " AND <#G_TABLE_NAME#>='%s'" ;

      FSQLCommands[51] = "UPDATE GEOMETRY_COLUMNS"+
                         " SET LASTUID=%d"+
                         " WHERE <#G_TABLE_CATALOG#>='%s'"+
                         " AND <#G_TABLE_SCHEMA#>='%s'"+
                         " AND <#G_TABLE_NAME#>='%s'" ;

      FSQLCommands[52] = "UPDATE STATISTICS [%s]" ;

      #region Querys

      FSQLCommands[53] = "<#GEOMETRY#>_XLO=:<#GEOMETRY#>_XLO,"+
                         "<#GEOMETRY#>_YLO=:<#GEOMETRY#>_YLO,"+
                         "<#GEOMETRY#>_XHI=:<#GEOMETRY#>_XHI,"+
                         "<#GEOMETRY#>_YHI=:<#GEOMETRY#>_YHI,"+
                         "<#GEOMETRY#>=:<#GEOMETRY#>" ;

      FSQLCommands[54] = "<#GEOMETRY#>=:<#GEOMETRY#>,"+
                         "<#GEOMETRY#>_SK=:<#GEOMETRY#>_SK" ;

      FSQLCommands[55] = "<#GDO_ID#>,"+
                         "<#GEOMETRY#>,"+
                         "<#GEOMETRY#>_XLO,<#GEOMETRY#>_YLO,"+
                         "<#GEOMETRY#>_XHI,<#GEOMETRY#>_YHI" ;

      FSQLCommands[56] = ":<#GDO_ID#>,"+
                         ":<#GEOMETRY#>,"+
                         ":<#GEOMETRY#>_XLO,:<#GEOMETRY#>_YLO,"+
                         ":<#GEOMETRY#>_XHI,:<#GEOMETRY#>_YHI" ;

      FSQLCommands[57] = "<#GDO_ID#>,"+
                         "<#GEOMETRY#>,"+
                         "<#GEOMETRY#>_SK" ;

      FSQLCommands[58] = ":<#GDO_ID#>,"+
                         ":<#GEOMETRY#>,"+
                         ":<#GEOMETRY#>_SK" ;

      FSQLCommands[59] = "UPDATE %s SET %s WHERE %s=:%s" ;

      FSQLCommands[60] = "returning WKB_GEOMETRY into :WKB_GEOMETRY" ;
      #endregion

      FSQLCommands[67] = "SET IDENTITY_INSERT %s ON INSERT INTO %s ( <#GDO_ID#> )" +
                         " VALUES ( %d ) SET IDENTITY_INSERT %s OFF" ;

      FSQLCommands[68] = "SELECT @@IDENTITY AS '<#GDO_ID#>'" ;

      FSQLCommands[69] = "INSERT INTO %s ( %s ) VALUES ( %s ) %s" ;

      FSQLCommands[70] = "INSERT INTO %s VALUES ( %s )" ;

      FSQLCommands[71] = "ALTER TABLE %s"+
                         " <#DROP COLUMN#> <#QUOTE LEFT#>%s<#QUOTE RIGHT#>" ;

      FSQLCommands[72] = "ALTER TABLE %s ADD [%s] <#VARCHAR#>(%d)" ;

      FSQLCommands[73] = "ALTER TABLE %s ADD %s <#CLOB#>" ;

      FSQLCommands[74] = "ALTER TABLE %s <#ALTER#> [%s] <#VARCHAR_LEN#>"+
                         " <#VARCHAR#>(%d)" ;

      FSQLCommands[75] = "ALTER TABLE %s ADD [%s] <#DATE#>" ;

      FSQLCommands[76] = "ALTER TABLE %s ADD [%s] <#BIT#>" ;

      FSQLCommands[77] = "ALTER TABLE %s ADD [%s] <#INTEGER#>" ;

      FSQLCommands[78] = "ALTER TABLE %s ADD %s <#BIGINT#>" ;

      FSQLCommands[79] = "ALTER TABLE %s ADD [%s] <#DOUBLE#>" ;

      #region Querys

      FSQLCommands[80] = "%s=%d" ;

      FSQLCommands[81] = "(%s>=%d) and (%s<=%d)" ;

      FSQLCommands[82] = "      <#G_TABLE_CATALOG#>='%s' " +
                         " AND <#G_TABLE_SCHEMA#>='%s' " +
                         " AND <#G_TABLE_NAME#>='%s'" ;

      FSQLCommands[83] = "<#MAX_NAMELENGTH#>" ;

      FSQLCommands[84] = "<#MAX_TEXTLENGTH#>" ;

      FSQLCommands[85] = "<#GEOMETRY#>_XLO" ;

      FSQLCommands[86] = "<#GEOMETRY#>_XHI" ;

      FSQLCommands[87] = "<#GEOMETRY#>_YLO" ;

      FSQLCommands[88] = "<#GEOMETRY#>_YHI" ;

      FSQLCommands[89] = "<#SHAPETYPE#>" ;

      FSQLCommands[90] = "<#GEOMETRYTYPE#>" ;

      FSQLCommands[93] = "<#LASTUID#>" ;

      FSQLCommands[94] = "<#GDO_ID#>" ;

      FSQLCommands[95] = "<#GEOMETRY#>" ;

      FSQLCommands[96] = "<#GEOMETRY#>_SK" ;

      FSQLCommands[97] = "<#GCOORDSYSTEMGUID#>" ;

      FSQLCommands[98] = "<#GEO#>" ;

      FSQLCommands[91] = "<#FieldName#>" ;

      FSQLCommands[92] = "<#Table#>" ;
      #endregion

      FSQLCommands[99] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                         "<#UID_#>%s] " +
                         "ON %s " +
                         "([<#GEO_GID#>])" ;

      FSQLCommands[100] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "<#UIDEXT_#>%s] " +
                          "ON %s " +
                          "([<#GEO_GID#>],[<#GEOMETRY#>_XHI],[<#GEOMETRY#>_XLO],[<#GEOMETRY#>_YHI],[<#GEOMETRY#>_YLO])" ;

      FSQLCommands[101] = "CREATE INDEX [<#IDX_#>" +
                          "<#GEOMETRY#>_SK_%s] " +
                          "ON %s " +
                          "([<#GEOMETRY#>_SK])" ;

      FSQLCommands[102] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "GFeatures] " +
                          "ON [GFeatures] " +
                          "([<#FeatureName#>])" ;

      FSQLCommands[104] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "GeometryProperties] " +
                          "ON [GeometryProperties] " +
                          "([IndexID])" ;

      FSQLCommands[103] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "AttributeProperties] " +
                          "ON [AttributeProperties] " +
                          "([IndexID])" ;

      FSQLCommands[105] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "FieldLookup] " +
                          "ON [FieldLookup] " +
                          "([IndexID])" ;

      FSQLCommands[106] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "GCoordSystem] " +
                          "ON [GCoordSystem] " +
                          "([CSGUID])" ;

      FSQLCommands[107] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "GAliasTable] " +
                          "ON [GAliasTable] " +
                          "([TableType])" ;

      FSQLCommands[108] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "GParameters] " +
                          "ON [GParameters] " +
                          "([GPARAMETER])" ;

      FSQLCommands[110] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "ModificationLog] " +
                          "ON [ModificationLog] " +
                          "([ModificationNumber])" ;

      FSQLCommands[111] = "CREATE UNIQUE INDEX [<#IDX_#>" +
                          "ModifiedTables] " +
                          "ON [ModifiedTables] " +
                          "([ModifiedTableID])" ;

      FSQLCommands[112] = "<#GDO_ID#>" + "\r\n" +
                          "<#GEOMETRY#>_XLO" + "\r\n" +
                          "<#GEOMETRY#>_YLO" + "\r\n" +
                          "<#GEOMETRY#>_XHI" + "\r\n" +
                          "<#GEOMETRY#>_YHI" + "\r\n" +
                          "<#GEOMETRY#>" ;

      FSQLCommands[113] = "<#GDO_ID#>"              + "\r\n" +
                          "<#GEOMETRY#>"            + "\r\n" +
                          "<#GEOMETRY#>_SK"         + "\r\n" +
                          "GEOMETRIE_SK"            + "\r\n" +
                          "GraphicText_sk"          + "\r\n" +
                          "SpatialAny_sk"           + "\r\n" +
                          "Geometry2_SK" ;

      finalizeCommandList() ;
    }

    /// <summary>
    ///   Expand command name into the command it represents.
    /// </summary>
    /// <param name="_sqlCmd">
    ///   sql command to be processed
    /// </param>
    /// <returns>
    ///   command value
    /// </returns>
    protected internal string prepareCommand( string _sqlCmd
                                              ) {

      string sqlTemplate = __Global.TemplateProducer( _sqlCmd ,
                                                      FSQLDialectList ,
                                                      null,
                                                      false
                                                    ) ;
      return sqlTemplate ;
    }

    /// <summary>
    ///   Exec SQL protocol in 'configured' mode.
    /// </summary>
    protected internal override void macroConnect(
    ) {
      DRAROVEL_Tokenizer tokens           ;
      #if !GIS_NOREGISTRY
      LorlaRel.RTL.TRegistry       reg ;
      #endif
      object obj ;

      initializeConnect( false ) ;

      nameGeometryTable = Table ;

      forcedGeometryColumn = RTL.__Global.Trim( FSQLParameters.Values["GeometryColumn"] ) ;

      oGisDb.CurrentSQLDialect        = RTL.__Global.UpperCase( FSQLParameters.Values["Dialect"] ) ;

      if ( !oGisDb.IsMsSql && !oGisDb.IsMsJet ) {
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDDIALECT ),
                                  FSQLParameters.Values["Dialect"],
                                  0
                                 ) ;
      }

      if ( oGisDb.IsMsJet ) {
        isNewVersion = !( RTL.__Global.UpperCase( "Old" ) == RTL.__Global.UpperCase( FSQLParameters.Values["Version"] ) ) ;

        tokens = new DRAROVEL_Tokenizer() ;

        try {
          if ( oGisDb.IsJDBC ) {
            tokens.ExecuteEx( stripQuotes( FSQLParameters.Values["JDBC"] ),
                              ';',
                              ' '
                            ) ;
          }
          else {
            tokens.ExecuteEx( stripQuotes( FSQLParameters.Values["ADO"] ),
                              ';',
                              ' '
                            ) ;
          }

          if ( ( tokens.Result.Count == 0 ) || ( RTL.__Global.IsStringEmpty( tokens.Result[0] ) ) ) {// for compatibility with previous non ODBC versions
            tokens.ExecuteEx( FSQLParameters.Values["DATABASE"],
                              ';',
                              ' '
                            ) ;
          }

          if ( ( tokens.Result.Count == 0 ) || ( RTL.__Global.IsStringEmpty( tokens.Result[0] ) ) ) {
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ),
                                      "Layer",
                                      0
                                    ) ;
          }

          dataSource  = tokens.Result.Values["Data Source"] ;

          if ( RTL.__Global.IsStringEmpty( dataSource ) ) {
            dataSource = tokens.Result[0] ;
          }
          if ( !RTL.__Global.IsStringEmpty( dataSource ) ) {
            dataSource = __Global.GetPathAbsolute( __Global.GetFileDir( Path ), dataSource ) ;
          }
          if ( RTL.__Global.IsStringEmpty( dataSource ) ) {
            dataSource = tokens.Result.Values["DBQ"] ;
          }
          if ( RTL.__Global.IsStringEmpty( dataSource ) ) {

            #if !GIS_NOREGISTRY
            dataSource = tokens.Result.Values["DSN"] ;
            if ( !RTL.__Global.IsStringEmpty( dataSource ) ) {
              reg = new LorlaRel.RTL.TRegistry() ;
              try {
                reg.RootKey = LorlaRel.RTL.__Global.HKEY_LOCAL_MACHINE ;
                if ( reg.OpenKey(
                      RTL.__Global.Format( @"SOFTWARE\ODBC\odbc.ini\%s", dataSource ),
                      false
                    )
                   ) {
                  dataSource = reg.ReadString( "DBQ" ) ;
                  reg.CloseKey() ;
                }
                reg.RootKey = LorlaRel.RTL.__Global.HKEY_CURRENT_USER ;
                if ( reg.OpenKey(
                      RTL.__Global.Format( @"SOFTWARE\ODBC\odbc.ini\%s", dataSource ),
                      false
                    )
                   ) {
                  dataSource = reg.ReadString( "DBQ" ) ;
                  reg.CloseKey() ;
                }
              }
              finally {
                obj = reg ;
                RTL.__Global.FreeObject( ref obj ) ;
                reg = (LorlaRel.RTL.TRegistry)obj ;
              }
            }
            else {
            #endif
              dataSource = "" ;
            #if !GIS_NOREGISTRY
            }
            #endif

          }
          if ( RTL.__Global.IsStringEmpty( dataSource ) ) {
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_BADPARAM ),
                                      "ADO",
                                      0
                                    ) ;
          }
        }
        finally {
          obj = tokens ;
          RTL.__Global.FreeObject( ref obj ) ;
          tokens = (DRAROVEL_Tokenizer)obj ;
        }
      }

      if ( oGisDb.IsMsSql ) {
          isNewVersion = true ;
          FSQLDialectList.Text = __Global.GetSQLDialect( "MSSQL" ) ;
      }
      else {
        FSQLDialectList.Text = __Global.GetSQLDialect( "MSJET" ) ;
      }

      if ( isNewVersion ) {
        FSQLDialectList.Text = FSQLDialectList.Text + "\r\n" +
                               "Table=FeatureName" ;
      }
      else {
        FSQLDialectList.Text = FSQLDialectList.Text + "\r\n" +
                               "FeatureName=Name" + "\r\n" +
                               "FieldName=Field" + "\r\n" +
                               "IsKeyField=Key" + "\r\n" +
                               "FeatureDescription=Description" + "\r\n" +
                               "FieldDescription=Description" + "\r\n" +
                               "FieldFormat=Format" + "\r\n" +
                               "FieldType=Type" + "\r\n" +
                               "IsFieldDisplayable=Displayable" + "\r\n" +
                               "FieldPrecision=Precision" ;
      }

      if ( FSQLCommands.Count == 0 ) {
        prepareCommandList() ;
      }

      oGisDb.sqlInitialize( FSQLParameters, FSQLDialectList ) ;

      nameGeometryColumn = getCmd( 94 ) ;
      nameGeometryBlob = getCmd( 95 ) ;

      try {
        oGisDb.sqlConnect( oGisDb.sqlBaseFolder( this ), FSQLParameters ) ;
      }
      catch ( Exception ee ) {
        if ( RTL.__Global.IsStringEmpty( Path ) ) {
          throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                    RTL.__Global.Format("%s; %s", Table, ee.Message),
                                    0
                                   ) ;
        } else {
          throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                    RTL.__Global.Format("%s; %s", __Global.GetSafeSQLPath( Path ), ee.Message),
                                    0
                                   ) ;
        }
      }
    }

    /// <summary>
    ///   Disconnect from SQL.
    /// </summary>
    protected internal override void macroDisconnect() {
      int i ;
      int j = 1 ;

      for( i = 0 ; i <= j ; i++ ) {
        oGisDb.sqlQueryClose( i ) ;
      }

      oGisDb.sqlTableClose( 0  ) ;
      oGisDb.sqlTableClose( 1  ) ;
      oGisDb.sqlDisconnect() ;
    }

    /// <summary>
    ///   Start batch update mode.
    ///   Make preparations for multiple shape insertion.
    /// </summary>
    protected internal override void macroUpdateStart() {
      lastUid = -1 ;
      oGisDb.sqlTransactGlobalUpdateStart() ;
    }

    /// <summary>
    ///   End batch update mode.
    ///   Make multiple shape insertion commit.
    /// </summary>
    protected internal override void macroUpdateEnd() {
      oGisDb.sqlTableClose( 0  ) ;
      oGisDb.sqlTableClose( 1  ) ;
      oGisDb.sqlTransactGlobalUpdateCommit() ;
    }

    /// <summary>
    ///   Create master table (GM copatible).
    /// </summary>
    protected internal virtual void macroMasterCreate( ) {
      if ( IsReadOnly ) {
        return ;
      }

      oGisDb.sqlTransactRestructStart() ;
      try {
        #region Create GFeatures
        try {
          oGisDb.sqlExec( getCmd( 0 ) ) ;
        }
        catch {
        }
        #endregion

        #region Create GeometryProperties
        try {
          oGisDb.sqlExec( getCmd( 1 ) ) ;
        }
        catch {
        }
        #endregion

        #region Create AttributeProperties
        try {
          oGisDb.sqlExec( getCmd( 2 ) ) ;
        }
        catch {
        }
        #endregion

        #region Create FieldLookup
        try {
          oGisDb.sqlExec( getCmd( 3 ) ) ;
        }
        catch {
        }
        #endregion

        #region Create GCoordSystem
        try {
          oGisDb.sqlExec( getCmd( 4 ) ) ;
          oGisDb.sqlExec( getCmd( 5 ) ) ;
        }
        catch {
        }
        #endregion

        #region Create GAliasTable
        string tableName ;
        string fieldList ;

        try {
          oGisDb.sqlExec( getCmd(  6 ) ) ;

          tableName = "GAliasTable";
          fieldList = "TableType, TableName";

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                           "'INGRFeatures','GFeatures'", ""
                                          ) ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                           "'INGRFieldLookup','FieldLookup'", ""
                                          ) ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                           "'INGRAttributeProperties','AttributeProperties'", ""
                                          ) ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                           "'INGRGeometryProperties','GeometryProperties'", ""
                                          ) ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                           "'GCoordSystemTable','GCoordSystem'", ""
                                          ) ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                           "'GModifications','ModificationLog'", ""
                                          ) ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                           "'GModifiedTables','ModifiedTables'", ""
                                          ) ) ;

          if ( oGisDb.IsMsSql ) {
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'GParameters','GParameters'", ""
                                            ) ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'GADOFieldMapping','GFieldMapping'", ""
                                            ) ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'INGRDictionaryProperties','GDictionaryProperties'", ""
                                            ) ) ;
          } else if ( oGisDb.IsMsJet ) {
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'INGRSQLOperatorsTable','GSQLOperatorTable'", ""
                                            ) ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'INGRDictionaryProperties','GDictionaryProperties'", ""
                                            ) ) ;
          }
        }
        catch {
        }
        #endregion

        #region Create ModificationLog
        try {
          oGisDb.sqlExec( getCmd( 9 ) ) ;
        }
        catch {
        }
        #endregion

        #region Create ModifiedTables
        try {
          oGisDb.sqlExec( getCmd( 10 ) ) ;
        }
        catch {
        }
        #endregion

        #region extension to MSSQL
        if ( oGisDb.IsMsSql ) {
          #region Create GParameters
          try {
            oGisDb.sqlExec( getCmd( 7 ) ) ;

            tableName = "GParameters";
            fieldList = "GPARAMETER, GVALUE";

            oGisDb.sqlExec( RTL.__Global.Format(
              getCmd( 69 ), tableName, fieldList, "'ADOTypeForBinaryStorage','205'", ""
            ) ) ;

            oGisDb.sqlExec( RTL.__Global.Format(
              getCmd( 69 ), tableName, fieldList, "'ADOTypeForGeometryStorage','205'", ""
            ) ) ;

            oGisDb.sqlExec( RTL.__Global.Format(
              getCmd( 69 ), tableName, fieldList, "'ADOTypeForDateStorage','135'", ""
            ) ) ;
          }
          catch {
          }
          #endregion

          #region Create GFieldMapping
          try {
            oGisDb.sqlExec( getCmd( 8 ) ) ;
          }
          catch {
          }
          #endregion

          #region Create GADOIndexColumns and PK_GADOIndexColumns
          try {
            oGisDb.sqlExec( getCmd( 12 ) ) ;
            oGisDb.sqlExec( getCmd( 13 ) ) ;
          }
          catch {
          }
          #endregion
        #endregion
        #region extension to MSJet
        } else if ( oGisDb.IsMsJet ) {
          #region Create GSQLOperatorTable
          try {
            oGisDb.sqlExec( getCmd( 11 ) ) ;

            tableName = "GSQLOperatorTable";
            fieldList = "[Operator], [OperatorClass], [Description]";

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'%','gdbPattern','Zero or more characters may fill this position.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'*','gdbArithmetic','This is the multiplication sign.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'+','gdbArithmetic','This is the plus sign.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'-','gdbArithmetic','This is the minus sign.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'/','gdbArithmetic','This is the division sign.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'_','gdbPattern','Single character may fill this position.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'||','gdbArithmetic','This is the concatenation operator.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'AVG','gdbStatistics','Finds the average of a column''s values.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'BETWEEN','gdbSelection','Allows specification of a range of values associated with a column''s value.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'COUNT','gdbStatistics','Finds the number of rows in the query.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'FALSE','gdbConstants','Indicator for negative boolean values.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'IN','gdbSelection','Preceeds a list of values from which the column''s value shall be included.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'IS','gdbSelection','Preceeds a constant value for comparison to a column''s value.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'LIKE','gdbSelection','Used in conjunction with wildcard characters to look for patterns.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'MAX', 'gdbStatistics','Finds the maximum value within a column.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'MIN','gdbStatistics','Finds the minimum value within a column.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'NOT','gdbLogical','This is the logical negation operator.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'NULL','gdbConstants','Indicator for NULL (undefined) values.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'SUM','gdbStatistics','Finds the sum of a column''s testing common values.'", ""
                                            ) ) ;
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), tableName, fieldList,
                                             "'TRUE','gdbConstants','Indicator for positive boolean values.'", ""
                                            ) ) ;
          }
          catch {
          }
          #endregion
        #endregion
        }
      }
      finally {
        oGisDb.sqlTransactRestructCommit() ;
      }

    }

    /// <summary>
    ///   Update master table (GM copatible).
    /// </summary>
    /// <param name="_extent">
    ///   layer extent
    /// </param>
    /// <param name="_type">
    ///   layer type
    /// </param>
    /// <param name="_name">
    ///   layer name
    /// </param>
    /// <param name="_dim">
    ///   layer dimension
    /// </param>
    #pragma warning disable 1591
    protected internal override void macroMasterUpdate( DRAROVEL_Extent _extent ,
                                                        DRAROVEL_ShapeType _type ,
                                                        string _name ,
                                                        DRAROVEL_DimensionType _dim
                                                      ) {
    }
    #pragma warning restore 1591

    /// <summary>
    ///   Create geometry table.
    /// </summary>
    /// <param name="_extent">
    ///   layer extent
    /// </param>
    /// <param name="_type">
    ///   layer type
    /// </param>
    protected internal virtual void macroTableCreate( DRAROVEL_Extent _extent,
                                                      DRAROVEL_ShapeType _type
                                                     ) {
      if (IsReadOnly)
      {
          return;
      }

      Int32     subtype ;
      Int32     extended ;
      DAO._DBEngine Engine ;
      DAO.Workspace wsp ;
      DAO.Database dbs ;
      DAO.Fields Flds ;
      DAO._TableDef tableDef ;
      DAO.Property Prop ;

      string csguid ;
      string nameGeom      ;
      string nameGeomType  ;
      string nameGeomSpKey ;

      nameGeom = getCmd( 94 ) ;
      nameGeomType = getCmd( 95 ) ;
      nameGeomSpKey = getCmd( 96 ) ;
      csguid    = "{090EBEC3-B278-4920-ACEE-1DAC2A55DCAF}" ;

      nameGeometryColumn = nameGeom ;
      nameGeometryBlob   = nameGeomType ;
      nameGeometryTable  = Table ;

      switch( _type ) {
        case DRAROVEL_ShapeType.Point :
          subtype  = 10 ;
          extended = 32 ;
          break ;
        case DRAROVEL_ShapeType.MultiPoint :
          subtype  = 3 ;
          extended = 32 ;
          break ;
        case DRAROVEL_ShapeType.Arc :
          subtype  = 1 ;
          extended = 32 ;
          break ;
        case DRAROVEL_ShapeType.Polygon :
          subtype  = 2 ;
          extended = 32 ;
          break ;
        default :
          subtype  = 2 ;
          extended = 32 ;
          break ;
      }

      oGisDb.sqlTransactRestructStart() ;
      try {

        if ( oGisDb.IsMsSql ) {
          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 14 ),
                                             Table, Table
                                           )
                        ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 15 ),
                                             Table, Table
                                           )
                        ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 17 ),
                                             Table, Table
                                           )
                        ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 16 ),
                                             Table, Table
                                           )
                        ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 18 ),
                                             Table, Table
                                           )
                        ) ;

          try {
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 63 ),
                                               Table, nameGeom
                                             )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ),
                                               1, "General Number", 4, 1, 0,
                                               Table, nameGeom
                                             )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 66 ),
                                               Table, nameGeom, "NULL", "NULL", "NULL", '1'
                                              )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 63 ),
                                               Table, nameGeomType
                                             )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 61 ),
                                               1, subtype, csguid, Table, nameGeomType
                                              )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 64 ),
                                               Table, subtype, nameGeomType
                                             )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 66 ),
                                               Table, nameGeomType, RTL.__Global.IntToStr( extended ),
                                               RTL.__Global.IntToStr( subtype ),
                                               "'" + csguid + "'", "NULL"
                                              )
                          ) ;

          }
          catch {
            macroMasterUpdate( _extent, _type, "", DefaultDimension ) ;
          }
        }
        else if ( oGisDb.IsMsJet ) {
          try
          {
            oGisDb.sqlExec(RTL.__Global.Format(getCmd(19), Table, Table));

            oGisDb.sqlExec(RTL.__Global.Format(getCmd(101), Table, Table));

            #region accessToDAO
            try
            {
                Engine = new DAO.DBEngineClass() as DAO._DBEngine;
                wsp = Engine.CreateWorkspace("", "Admin", "", DAO.WorkspaceTypeEnum.dbUseJet);
                dbs = wsp.OpenDatabase(dataSource, DAO.DriverPromptEnum.dbDriverComplete,
                               false,
                               ";UID=Admin;PWD=;"
                              );

                tableDef = (DAO._TableDef)dbs.TableDefs[Table];

                Flds = tableDef.Fields;

                Prop = ((DAO._Field)Flds[nameGeomType]).CreateProperty("CoordSystemIndex", DAO.DataTypeEnum.dbText, csguid, false);

                ((DAO._Field)Flds[nameGeomType]).Properties.Append(Prop);

                Prop = ((DAO._Field)Flds[nameGeomType]).CreateProperty("ExtendedType", DAO.DataTypeEnum.dbInteger, extended, false);

                ((DAO._Field)Flds[nameGeomType]).Properties.Append(Prop);

                Prop = ((DAO._Field)Flds[nameGeomType]).CreateProperty("SpatialKeyFieldName", DAO.DataTypeEnum.dbText, nameGeomSpKey, false);

                ((DAO._Field)Flds[nameGeomType]).Properties.Append(Prop);

                Prop = ((DAO._Field)Flds[nameGeomType]).CreateProperty("SubType", DAO.DataTypeEnum.dbInteger, subtype, false);

                ((DAO._Field)Flds[nameGeomType]).Properties.Append(Prop);

                Flds = tableDef.Fields;

                Prop = ((DAO._Field)Flds[nameGeomSpKey]).CreateProperty("SpatialKeyVersion", DAO.DataTypeEnum.dbText, "4.0", false);

                ((DAO._Field)Flds[nameGeomSpKey]).Properties.Append(Prop);

                dbs.Close();

                wsp.Close();

                Engine = null ;
            }
            catch
            {
            }
            #endregion

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 63 ),
                                               Table, nameGeom
                                             )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ),
                                               -1, "General Number", 4, -1, 0,
                                               Table, nameGeom
                                             )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 63 ),
                                               Table, nameGeomType
                                             )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 61 ),
                                               -1, subtype, csguid, Table, nameGeomType
                                              )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 64 ),
                                               Table, subtype, nameGeomType
                                             )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 63 ),
                                               Table, nameGeomSpKey
                                             )
                          ) ;

            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ),
                                               0, "", 10, 0, 0,
                                               Table, nameGeomSpKey
                                             )
                          ) ;

          }
          catch
          {
            macroMasterUpdate(_extent, _type, "", DefaultDimension);
          }
        }
      }
      finally {
        oGisDb.sqlTransactRestructCommit() ;
      }

      oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 39 ), csguid ), 0  ) ;

      try {
        if ( oGisDb.sqlQueryEof( 0  ) ) {
          oGisDb.sqlQueryClose( 0  ) ;

          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 65 ), csguid ) ) ;
        }
      }
      catch {
        oGisDb.sqlQueryClose( 0  ) ;
      }
    }

    /// <summary>
    ///   Alter fields in master file.
    /// </summary>
    /// <param name="_layer">
    ///   layer to be updated
    /// </param>
    protected internal override void macroTableAlter( DRAROVEL_LayerVector _layer
                                                    ) {
      if ( IsReadOnly ) {
        return ;
      }

      oGisDb.sqlQueryClose( 0 ) ;
      oGisDb.sqlTableClose( 0 ) ;

      Int32         i       ;
      DRAROVEL_FieldInfo  fld     ;
      String        nme     ;
      Int32         maxLen  ;
      Int32         maxTxt  ;
      Int32         nameLen ;

      Int32         j       ;

      try {
        maxLen = RTL.__Global.StrToInt( getCmd( 83 ) );
      }
      catch( Exception) {
        maxLen = 16 ;
      }

      try {
        if ( !RTL.__Global.IsStringEmpty( getCmd( 84 ) ) ) {
          maxTxt = RTL.__Global.StrToInt( getCmd( 84 ) );
        } else {
          maxTxt = 1999 ;
        }
      }
      catch ( Exception ) {
        maxTxt = 1999 ;
      }

      _layer.PrepareExportFieldNames( maxLen ,
                                      !Object.ReferenceEquals( this, _layer )
                                    ) ;

      string sTable ;

      if( RTL.__Global.IsStringEmpty( nameGeometryTable ) ) {
        sTable = Table ;
      } else {
        sTable = nameGeometryTable ;
      }

      oGisDb.sqlTransactRestructStart() ;
      try {
        for( i = 0 ; i < _layer.Fields.Count ; ++i ) {
          fld = _layer.FieldInfo( i ) ;

          nme = fld.ExportName ;
          nameLen = Math.Min( ( nme != null ? nme.Length : 0 ) + 2, maxLen ) ;

          if( fld.Temporary ) {
            continue ;
          }

          if( fld.Deleted ) {
            #region "Delete"
            try {
              oGisDb.sqlExec( RTL.__Global.Format( getCmd( 71 ),
                                                 sTable, nme
                                                )
                            ) ;
            }
            catch {
            }

            deleteFieldLookup( nme ) ;

            #endregion
          }
          else if( !fld.Saved || !Object.ReferenceEquals(this, _layer) ) {
            #region "Modify"
            for( j = 0 ; j <= 255 ; ++j ) {
              try {

                switch( fld.FieldType ) {
                  case DRAROVEL_FieldType.String :
                    if( fld.NewWidth <= maxTxt ) {
                      oGisDb.sqlExec( RTL.__Global.Format( getCmd( 72 ),
                                                         sTable, nme, fld.NewWidth
                                                        )
                                    ) ;
                    }
                    else {
                      oGisDb.sqlExec( RTL.__Global.Format( getCmd( 73 ),
                                                         sTable, nme
                                                        )
                                    ) ;
                    }

                    addFieldLookup( nme, fld.FieldType ) ;

                    break ;
                  case DRAROVEL_FieldType.Date :
                    oGisDb.sqlExec( RTL.__Global.Format( getCmd( 75 ),
                                                       sTable, nme
                                                      )
                                  ) ;

                    addFieldLookup( nme, fld.FieldType ) ;

                    break ;
                  case DRAROVEL_FieldType.Boolean :
                    oGisDb.sqlExec( RTL.__Global.Format( getCmd( 76 ),
                                                       sTable, nme
                                                      )
                                  ) ;

                    addFieldLookup( nme, fld.FieldType ) ;

                    break ;
                  case DRAROVEL_FieldType.Number :
                    if( fld.NewDecimal == 0 ) {
                      if( fld.Width <= 6 ) {
                        oGisDb.sqlExec( RTL.__Global.Format( getCmd( 77 ),
                                                           sTable, nme
                                                          )
                                      ) ;
                      }
                      else {
                        oGisDb.sqlExec( RTL.__Global.Format( getCmd( 78 ),
                                                           sTable, nme
                                                          )
                                      ) ;
                      }

                      addFieldLookup( nme, DRAROVEL_FieldType.Number ) ;
                    }
                    else {
                      oGisDb.sqlExec( RTL.__Global.Format( getCmd( 79 ),
                                                         sTable, nme
                                                        )
                                    ) ;

                      addFieldLookup( nme, DRAROVEL_FieldType.Float ) ;
                    }
                    break ;
                  case DRAROVEL_FieldType.Float :
                    oGisDb.sqlExec( RTL.__Global.Format( getCmd( 79 ),
                                                       sTable, nme
                                                      )
                                  ) ;
                    addFieldLookup( nme, fld.FieldType ) ;

                    break ;
                  default :
                      throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_WRONGFIELD ),
                                                "",
                                                0
                                              ) ;
                }

                break ;

              } catch ( Exception ) {
                nme = RTL.__Global.Format( "%s%.2x",
                                         RTL.__Global.Copy(nme,0,nameLen-2),
                                         j
                                       );

                if(j == 255) {
                  throw ;
                }
              }
            }

            fld.Saved     = true ;
            fld.ExportName = nme ;
            fld.Name  = fld.ExportName ;
            fld.Width = fld.NewWidth ;
            fld.Decimal = fld.NewDecimal ;
            #endregion
          }
          else {
            #region "Rename" and "Resize"
            if( fld.NewName != fld.Name ) {
              fld.NewName = fld.Name ;
              fld.ExportName = fld.Name ;
            }

            if( ( fld.FieldType == DRAROVEL_FieldType.String ) &&
                ( fld.Width != 1999 ) &&
                ( fld.NewWidth != fld.Width )
               ) {
                  try {
                    oGisDb.sqlExec( RTL.__Global.Format( getCmd( 74 ),
                                                       sTable, nme, fld.NewWidth
                                                      )
                                  ) ;
                  }
                  catch {
                    fld.NewWidth = fld.Width ;
                  }
            }
            #endregion
          }
        }
      }
      finally {
        oGisDb.sqlTransactRestructCommit() ;
      }
    }

    /// <summary>
    ///   Drop master table.
    /// </summary>
    protected internal override void macroTableDrop() {
      if ( IsReadOnly ) {
        return ;
      }

      oGisDb.sqlTransactRestructStart() ;
      try {
        #region DROP TABLE
        try {
          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 21 ), Table ) ) ;
        }
        catch {
        }
        #endregion

        #region DELETE FROM GeometryProperties
        try {
          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 41 ), Table ) ) ;
        }
        catch {
        }
        #endregion

        #region DELETE FROM AttributeProperties
        try {
          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 42 ), Table ) ) ;
        }
        catch {
        }
        #endregion

        #region DELETE FROM FieldLookup
        try {
          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 43 ), Table ) ) ;
        }
        catch {
        }
        #endregion

        #region DELETE FROM GFeatures
        try {
          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 44 ), Table ) ) ;
        }
        catch {
        }
        #endregion
      }
      finally {
        oGisDb.sqlTransactRestructCommit() ;
      }

      #region extension to MSSQL
      if( oGisDb.IsMsSql ) {
        #region DELETE FROM GFieldMapping
        try {
          oGisDb.sqlExec( RTL.__Global.Format( getCmd( 48 ), Table ) ) ;
        }
        catch {
        }
        #endregion
      }
      #endregion
    }

    /// <summary>
    ///   Update attributes in master file.
    /// </summary>
    /// <param name="_id">
    ///   cursor or data table id
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_val">
    ///   value to be saved
    /// </param>
    protected internal virtual void macroTableSetField( Int32 _id ,
                                                        String _name ,
                                                        Object _val
                                                      ) {
      if( IsReadOnly ) {
        return ;
      }

      Int32 fldId = FindField(_name)                  ;

      try {
        if( ( fldId >= 0) && !FieldInfo(fldId).FileFormat ) {
          oGisDb.sqlTableSetField( _id, FieldInfo(fldId).ExportName, _val, FieldInfo(fldId).NewWidth ) ;
        }
        else {
          oGisDb.sqlTableSetField( _id, _name, _val, 1 ) ;
        }
      }
      catch {
      }
    }

    /// <summary>
    ///   Query GM structure.
    /// </summary>
    protected internal virtual void macroQueryStructure() {
      Int32 p = 0 ;
      object obj ;

      Fields.Clear() ;

      oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 33 ) , nameGeometryTable , "1=0" ) ,
                           0
                         ) ;

      oGisDb.sqlQueryStructure( nameGeometryTable , nameGeometryColumn ,
        new DRAROVEL_LayerAddFieldEvent( macroAddField )
      ) ;

      RTL.TStringList list = new RTL.TStringList() ;

      try {
        if ( oGisDb.IsMsSql ) {
          list.Text = getCmd( 112 ) ;
        }
        if ( oGisDb.IsMsJet ) {
          list.Text = getCmd( 113 ) ;
        }

        list.Sorted = true ;

        for( int i = 0 ; i <= ( Fields.Count - 1 ) ; i++ ) {
          DRAROVEL_FieldInfo fld = FieldInfo( i );
          if ( list.Find( fld.NewName, ref p )  ) {
            fld.FileFormat = true ;
            fld.Hidden = true ;
            fld.ReadOnly = true ;

            if ( fld.NewName == getCmdGEOUID( 0 ) ) {
              fld.IsUID = true ;
            }
          }
        }
      }
      finally {
        obj = list ;
        RTL.__Global.FreeObject( ref obj ) ;
        list = (RTL.TStringList)obj ;
      }

      oGisDb.sqlQueryClose( 0  ) ;

      if ( hasText ) {

        if ( FindField( "GM_LABEL" ) < 0 ) {
          AddFieldInternal( "GM_LABEL", DRAROVEL_FieldType.String, 1, 0, false, 0 ) ;
        }

        if ( FindField( "GM_LABEL_ANGLE" ) < 0 ) {
          AddFieldInternal( "GM_LABEL_ANGLE", DRAROVEL_FieldType.Number, 18, 6, false, 0 ) ;
        }
      }

      ReadFieldRules() ;
    }

    /// <summary>
    ///   Delete record with given UID.
    /// </summary>
    /// <param name="_uid">
    ///   uid of record to be deleted
    /// </param>
    protected internal virtual void macroShapeDelete( Int64 _uid ) {
      if( IsReadOnly ) {
        return ;
      }

      try {
        oGisDb.sqlExec( RTL.__Global.Format( getCmd( 40 ), Table, nameGeometryColumn, _uid ) ) ;
      }
      catch {
      }
    }

    /// <summary>
    ///   Add field to master file.
    /// </summary>
    /// <param name="_uidname">
    ///   UID field name
    /// </param>
    /// <param name="_name">
    ///   field to be added name
    /// </param>
    /// <param name="_type">
    ///   field to be added type
    /// </param>
    /// <param name="_width">
    ///   field to be added width
    /// </param>
    /// <param name="_decimal">
    ///   field to be added decimal precision
    /// </param>
    protected internal void macroAddField( string _uidname,
                                           string _name,
                                           DRAROVEL_FieldType _type,
                                           Int32     _width,
                                           Int32     _decimal
                                         ) {
      this.macroAddField( _uidname,
                    _name,
                    _type,
                    _width,
                    _decimal,
                    true,
                    0
                  ) ;
    }

    /// <summary>
    ///   Add field to master file.
    /// </summary>
    /// <param name="_uidname">
    ///   UID field name
    /// </param>
    /// <param name="_name">
    ///   field to be added name
    /// </param>
    /// <param name="_type">
    ///   field to be added type
    /// </param>
    /// <param name="_width">
    ///   field to be added width
    /// </param>
    /// <param name="_decimal">
    ///   field to be added decimal precision
    /// </param>
    /// <param name="_saved">
    ///   if field is in masterfile
    /// </param>
    protected internal void macroAddField( string _uidname,
                                           string _name,
                                           DRAROVEL_FieldType _type,
                                           Int32     _width,
                                           Int32     _decimal,
                                           bool    _saved
                                         ) {
      this.macroAddField( _uidname,
                          _name,
                          _type,
                          _width,
                          _decimal,
                          _saved,
                          0
                         ) ;
    }

    /// <summary>
    ///   Add field to master file.
    /// </summary>
    /// <param name="_uidname">
    ///   UID field name
    /// </param>
    /// <param name="_name">
    ///   field to be added name
    /// </param>
    /// <param name="_type">
    ///   field to be added type
    /// </param>
    /// <param name="_width">
    ///   field to be added width
    /// </param>
    /// <param name="_decimal">
    ///   field to be added decimal precision
    /// </param>
    /// <param name="_saved">
    ///   if field is in masterfile;
    ///   for GM layers only _saved false will be processed.
    /// </param>
    /// <param name="_binary">
    ///   if field is binary
    /// </param>
    protected internal void macroAddField( string        _uidname,
                                           string        _name,
                                           DRAROVEL_FieldType _type,
                                           Int32         _width,
                                           Int32         _decimal,
                                           bool          _saved,
                                           Int32         _binary
                                         ) {
      AddFieldInternal( _name, _type, _width, _decimal, _saved, _binary ) ;
    }

    /// <summary>
    ///   Move shape in master file.
    /// </summary>
    /// <param name="_shp">
    ///   shape to be moved
    /// </param>
    /// <param name="_import">
    ///   if in import mode
    /// </param>
    protected internal override void macroShapeUpdate( DRAROVEL_Shape _shp,
                                                       bool _import
                                                     ) {
      bool          modONLY ;
      bool          skipGeometry ;
      Int64       uid     ;

      bool          guaranted ;
      Int32         retries   ;

      DRAROVEL_FieldInfo  fld ;
      Object        varval ;
      String        vtext  ;

      if ( IsReadOnly ) {
        return ;
      }

      guaranted = false ;

      oGisDb.sqlTransactUpdateStart() ;
      try {
        retries = 9 ;
        while ( retries > 0 ) {
          try {
            modONLY = false ;
            skipGeometry = false ;

            if( _import ) {
              uid = lastUid ;

              if( uid < 0 ) {
                uid = macroUidNew( ref guaranted ) ;
              }
              else {
                uid += 1 ;
              }

              if ( !guaranted ) {
                lastUid = uid ;
              }

              if ( oGisDb.IsMsSql ) {
                try {
                  oGisDb.sqlExec( RTL.__Global.Format( getCmd( 67 ), Table, Table, uid, Table ) ) ;
                }
                catch {
                  oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), Table,
                                                     getCmd( 95 ), "NULL", ""
                                                    )
                               ) ;

                  oGisDb.sqlQueryOpen( getCmd( 68 ), 0 ) ;

                  if ( !oGisDb.sqlQueryEof(0) ) {
                    uid = RTL.__Global.VarToInt32(
                            oGisDb.sqlQueryGetField( getCmd( 94 ), 0 )
                          ) ;

                    oGisDb.sqlQueryClose( 0 );

                    guaranted = true;
                  }
                }

                sqlTableOpenWrite( 0, Table, nameGeometryColumn, uid ) ;
              } else {
                if ( retries == 9 ) {
                  sqlTableAppend( 0, Table ) ;
                }

                macroTableSetField( 0, nameGeometryColumn, uid ) ;
              }
            }
            else {
              modONLY = canSkipField ;
              skipGeometry = !_shp.GeometryChanged && !_shp.IsNewShape ;
              uid = _shp.Uid ;

              sqlTableOpenWrite( 0, Table, nameGeometryColumn, uid ) ;
            }

            if ( !skipGeometry ) {
              sqlTableSetGeometry( 0, nameGeometryBlob, _shp) ;
            }

            for( int i = 0 ; i <= (Fields.Count - 1) ; i++ ) {
              fld = FieldInfo( i ) ;
              if( ( fld.Flags & 1 ) != 1 ) {
                continue ;
              }

              if ( modONLY ) {
                if ( _shp.Layer.FieldInfo( i ).NewName == fld.NewName ) {
                  if ( !_shp.IsFieldModifiedEx( i ) ) {
                    continue ;
                  }
                }
                else if ( !_shp.IsFieldModified( fld.NewName ) ) {
                  continue ;
                }

              }

              if ( fld.IsUID  ) {
                varval = _shp.GetFieldEx( nameGeometryColumn ) ;
              }
              else {
                varval = _shp.GetFieldEx( fld.NewName ) ;
              }

              switch( fld.FieldType ) {
                case DRAROVEL_FieldType.String :
                  if ( RTL.__Global.VarIsNull(  varval ) ) {
                    macroTableSetField( 0, fld.NewName, varval ) ;
                    continue ;
                  }

                  vtext = RTL.__Global.VarToString( varval ) ;

                  macroTableSetField( 0, fld.NewName, vtext ) ;

                  break ;
                case DRAROVEL_FieldType.Date :
                  macroTableSetField( 0, fld.NewName, varval ) ;
                  break ;
                case DRAROVEL_FieldType.Boolean :
                  if ( RTL.__Global.VarToBoolean( varval ) == true ) {
                    macroTableSetField( 0, fld.NewName, '1' ) ;
                  }
                  else {
                    macroTableSetField( 0, fld.NewName, '0' ) ;
                  }
                  break ;
                case DRAROVEL_FieldType.Number :
                  macroTableSetField( 0, fld.NewName, varval ) ;
                  break ;
                case DRAROVEL_FieldType.Float :
                  macroTableSetField( 0, fld.NewName, varval ) ;
                  break ;
                default :
                    throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_WRONGFIELD ),
                                              "",
                                              0
                                            ) ;
              }
            }

            if ( oGisDb.IsMsSql ) {
              macroTableSetField( 0, getCmd( 85 ), _shp.Extent.XMin  ) ;
              macroTableSetField( 0, getCmd( 86 ), _shp.Extent.XMax  ) ;
              macroTableSetField( 0, getCmd( 87 ), _shp.Extent.YMin  ) ;
              macroTableSetField( 0, getCmd( 88 ), _shp.Extent.YMax  ) ;
            }

            oGisDb.sqlTablePost( 0 ) ;

            retries = 0 ;

          } catch ( Exception ) {
            if ( !guaranted )
            {
                retries--;

                if (retries <= 0)
                {
                    throw;
                }

                RTL.__Global.Sleep( RTL.__Global.GetRandom( 100 ) ) ;

                lastUid = GetLastUid() ;
            }
            else {
              break;
            }
          }
        }
      }
      finally {
        oGisDb.sqlTransactUpdateCommit() ;
      }
    }

    /// <summary>
    ///   Retrieve last uid value from geometry table.
    /// </summary>
    /// <returns>
    ///   last id
    /// </returns>
    protected internal virtual Int64 macroUidLast() {
      try {
        oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 27 ) , nameGeometryTable ) ,
                             0
                            );

        try {
          if ( oGisDb.sqlQueryEof( 0 )
              ) {
            return 0 ;
          }

          try
          {
            object val = oGisDb.sqlQueryGetField(getCmd(93), 0);

            if ( RTL.__Global.VarIsNull( val ) )
            {
                return 0;
            }

            return RTL.__Global.VarToInt64( val );
          }
          catch
          {
            return 0;
          }
        }
        finally {
          oGisDb.sqlQueryClose( 0  ) ;
        }
      }
      catch {
        return 0 ;
      }
    }

    /// <summary>
    ///   Reserve UID.
    /// </summary>
    /// <returns>
    ///   uid
    /// </returns>
    protected internal virtual Int64 macroUidReserve() {
      int       retries ;

      Int64     uidReserved = -1 ;
      Int64     uid ;

      bool      guaranted ;

      if ( IsReadOnly ) {
        return uidReserved ;
      }

      guaranted = false ;

      macroUpdateStart() ;
      try {
        uid = -1 ;
        retries = 9 ;
        while ( retries > 0 ) {
          try {
            if ( uid < 0 ) {
              uid = macroUidNew( ref guaranted ) ;
            }
            else {
              uid += 1 ;
            }

            if ( oGisDb.IsMsSql ) {
              oGisDb.sqlExec( RTL.__Global.Format( getCmd( 69 ), Table,
                                                 getCmd( 95 ), "NULL", ""
                                                )
                           ) ;

              oGisDb.sqlQueryOpen( getCmd( 68 ), 0 ) ;

              if ( !oGisDb.sqlQueryEof(0) ) {
                uid = RTL.__Global.VarToInt64(
                        oGisDb.sqlQueryGetField( getCmd( 94 ), 0 )
                      ) ;

                oGisDb.sqlQueryClose( 0 );

                guaranted = true;
              }
            } else {
              if ( retries == 9 ) {
                sqlTableAppend( 0, Table ) ;
              }

              macroTableSetField( 0, nameGeometryColumn, uid ) ;
              oGisDb.sqlTablePost( 0 ) ;
            }

            retries = 0 ;
          } catch {
            if ( !guaranted ) {
              retries-- ;
              if ( retries <= 0 ) {
                throw ;
              }

              RTL.__Global.Sleep( RTL.__Global.GetRandom( 100 ) ) ;

              lastUid = GetLastUid() ;
              uid = lastUid ;
            }
            else {
              break;
            }
          }
        }

        uidReserved = uid ;
      }
      finally {
        macroUpdateEnd() ;
      }

      return uidReserved ;
    }

    /// <summary>
    ///   Create new uid.
    /// </summary>
    /// <returns>
    ///   uid
    /// </returns>
    protected internal virtual Int64 macroUidNew(
                                                  ref  bool _guaranted
                                                ) {
      _guaranted = false ;
      return macroUidLast() + 1 ;
    }

    /// <summary>
    ///   Update values in dialect list.
    /// </summary>
    /// <param name="_name">
    ///   dialect name
    /// </param>
    /// <param name="_value">
    ///   new value
    /// </param>
    protected internal void updateDialectList( String _name,
                                               String _value
                                              ) {

      Int32 idx = FSQLDialectList.IndexOfName( _name ) ;

      if( idx != -1 ) {
        if( _name != _value ) {
          FSQLDialectList[idx] = _name + "=" + _value ;
        }
        else {
          FSQLDialectList.Delete( idx ) ;
        }
      }
      else {
        if( _name != _value ) {
          FSQLDialectList.Add( _name + "=" + _value) ;
        }
      }
    }

    /// <summary>
    ///   Set up an internal structures.
    /// </summary>
    protected internal override void setUp() {
      DRAROVEL_Extent  layerExtent ;
      Object        o = 0 ;

      FUseRTree = false ;

      base.setUp() ;
      macroConnect() ;
      try {
        if( RTL.__Global.IsStringEmpty( forcedGeometryColumn ) ) {
          oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 24 ), Table ) ,
                               0
                             ) ;
        }
        else {
          oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 25 ), Table, forcedGeometryColumn ) ,
                               0
                             ) ;
        }
      }
      catch {
        isNewVersion = !isNewVersion ;

        FSQLDialectList.Text = __Global.GetSQLDialect( "MSJET" ) ;

        if( isNewVersion ) {
          FSQLDialectList.Text = FSQLDialectList.Text + "\r\n" +
                                 "Table=FeatureName" ;
        }
        else {
          FSQLDialectList.Text = FSQLDialectList.Text + "\r\n" +
                                 "FeatureName=Name" + "\r\n" +
                                 "FieldName=Field" + "\r\n" +
                                 "IsKeyField=Key" + "\r\n" +
                                 "FeatureDescription=Description" + "\r\n" +
                                 "FieldDescription=Description" + "\r\n" +
                                 "FieldFormat=Format" + "\r\n" +
                                 "FieldType=Type" + "\r\n" +
                                 "IsFieldDisplayable=Displayable" + "\r\n" +
                                 "FieldPrecision=Precision" ;
        }

        prepareCommandList() ;

        if( RTL.__Global.IsStringEmpty( forcedGeometryColumn ) ) {
          oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 24 ), Table ) ,
                               0
                             ) ;
        }
        else {
          oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 25 ), Table, forcedGeometryColumn ) ,
                               0
                             ) ;
        }
      }

      if( oGisDb.sqlQueryEof( 0 ) ) {
        oGisDb.sqlQueryClose( 0  );

        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_LAYERNOEXIST ),
                                  Table,
                                  0
                                ) ;
      }

      try {
        o = oGisDb.sqlQueryGetField( getCmd( 90 ), 0  ) ;
        if( RTL.__Global.VarIsNull( o ) || RTL.__Global.VarIsEmpty( o ) ) {
          o = 0 ;
        }

        hasText =
          RTL.__Global.VarToInt32( o ) == 5 ;

        switch( RTL.__Global.VarToInt32( o ) ) {
          case 5 :
          case 10 :
          case 33 :
            DefaultShapeType = DRAROVEL_ShapeType.Point ;
            FSupportedShapes =
              DRAROVEL_ShapeType.Point ;
            DefaultDimension = DRAROVEL_DimensionType.XYZ ;
            FSupportedDimensions = 0 ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XY ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XYZ ;
            break ;
          case 3 :
            DefaultShapeType = DRAROVEL_ShapeType.Unknown ;
            FSupportedShapes = 0 ;
            FSupportedShapes =
              FSupportedShapes
              | DRAROVEL_ShapeType.Point
              | DRAROVEL_ShapeType.MultiPoint
              | DRAROVEL_ShapeType.Arc
              | DRAROVEL_ShapeType.Polygon
              ;

            DefaultDimension = DRAROVEL_DimensionType.XYZ ;

            FSupportedDimensions = 0 ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XY ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XYZ ;


            break ;
          case 1 :
            DefaultShapeType = DRAROVEL_ShapeType.Arc ;
            FSupportedShapes = DRAROVEL_ShapeType.Arc ;
            DefaultDimension = DRAROVEL_DimensionType.XYZ ;
            FSupportedDimensions = 0 ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XY ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XYZ ;
            break ;
          case 2 :
            DefaultShapeType = DRAROVEL_ShapeType.Polygon ;
            FSupportedShapes = DRAROVEL_ShapeType.Polygon ;
            DefaultDimension = DRAROVEL_DimensionType.XYZ ;
            FSupportedDimensions = 0 ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XY ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XYZ ;
            break ;
          default :
            DefaultShapeType = DRAROVEL_ShapeType.Unknown ;
            FSupportedShapes = 0 ;
            DefaultDimension = DRAROVEL_DimensionType.XYZ ;
            FSupportedDimensions = 0 ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XY ;
            FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XYZ ;
            throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ),
                                      "",
                                      RTL.__Global.VarToInt32( o )
                                    ) ;
        }
      }
      catch {
        FSupportedShapes = 0 ;
        FSupportedDimensions = 0 ;
        FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XY ;
        FSupportedDimensions = FSupportedDimensions | DRAROVEL_DimensionType.XYZ ;
        throw new EGIS_Exception( __Global._rsrc( __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ),
                                  "",
                                  RTL.__Global.VarToInt32( o )
                                ) ;
      }

      try {
        nameGeometryTable = RTL.__Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 92 ), 0  ) ) ;
      }
      catch {
        nameGeometryTable = Table ;
      }

      oGisDb.sqlQueryClose( 0  ) ;

      if ( oGisDb.IsMsJet ) {
        oGisDb.sqlQueryOpen( RTL.__Global.Format( prepareCommand(
                                "SELECT [<#FieldName#>] FROM [<#AttributeProperties#>] <#AP#>,"+
                                " [<#FieldLookup#>] <#FL#>"+
                                " WHERE <#FL#>.[<#Table#>]='%s'"+
                                " AND (<#AP#>.[<#IsKeyField#>]=%d OR"+
                                " <#AP#>.[<#FieldDescription#>] LIKE 'Primary Key')"+
                                " AND <#FL#>.[<#IndexID#>]=<#AP#>.[<#IndexID#>]"
                              ),
                              Table,
                              -1
                             ),
                             0
                            ) ;
      } else {
        oGisDb.sqlQueryOpen( RTL.__Global.Format( prepareCommand(
                                "SELECT [<#FieldName#>] FROM [<#AttributeProperties#>] <#AP#>,"+
                                " [<#FieldLookup#>] <#FL#>"+
                                " WHERE <#FL#>.[<#Table#>]='%s'"+
                                " AND (<#AP#>.[<#IsKeyField#>]=%d OR"+
                                " <#AP#>.[<#FieldDescription#>] LIKE 'Primary Key')"+
                                " AND <#FL#>.[<#IndexID#>]=<#AP#>.[<#IndexID#>]"
                              ),
                              Table,
                              1
                             ),
                             0
                            ) ;
      }

      try {
        if( oGisDb.sqlQueryEof( 0 ) ) {
          nameGeometryColumn = prepareCommand( "<#GDO_ID#>" ) ;
        }
        else {
          nameGeometryColumn = RTL.__Global.VarToString( oGisDb.sqlQueryGetField( prepareCommand( "<#FieldName#>" ),
                                                                              0
                                                                            )
                                                     ) ;
        }
      }
      finally {
        oGisDb.sqlQueryClose( 0 ) ;
      }

      if( RTL.__Global.IsStringEmpty( forcedGeometryColumn ) ) {
        oGisDb.sqlQueryOpen( RTL.__Global.Format( prepareCommand(
                                  "SELECT [<#FieldName#>], [<#GeometryType#>], [GCoordSystemGUID]"+
                                  " FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#>"+
                                  " WHERE <#FL#>.[<#Table#>]='%s'"+
                                  " AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>]"
                                ),
                                Table
                              ),
                              0
                            ) ;
      }
      else {
        oGisDb.sqlQueryOpen( RTL.__Global.Format( prepareCommand(
                                  "SELECT [<#FieldName#>], [<#GeometryType#>], [GCoordSystemGUID]"+
                                  " FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#>"+
                                  " WHERE <#FL#>.[<#Table#>]='%s'"+
                                  " AND <#FL#>.[<#FieldName#>]='%s'"+
                                  " AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>]"
                                ),
                                Table,
                                forcedGeometryColumn
                              ),
                              0
                            ) ;
      }

      try {
        if( oGisDb.sqlQueryEof( 0  ) ) {
          nameGeometryBlob = prepareCommand( "<#GEOMETRY#>" )     ;
          nameCoordSysGUID = "" ;
        }
        else {
          nameGeometryBlob = RTL.__Global.VarToString( oGisDb.sqlQueryGetField( prepareCommand( "<#FieldName#>" ),
                                                                            0
                                                                          )
                                                   ) ;
          nameCoordSysGUID = RTL.__Global.VarToString( oGisDb.sqlQueryGetField( prepareCommand( "<#GCOORDSYSTEMGUID#>" ),
                                                                            0
                                                                          )
                                                   ) ;
        }
      }
      finally {
        oGisDb.sqlQueryClose( 0 ) ;
      }

      updateDialectList( "GDO_ID",    nameGeometryColumn ) ;
      updateDialectList( "GEOMETRY",  nameGeometryBlob ) ;

      prepareCommandList() ;

      oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 27 ), nameGeometryTable  ) ,
                           0
                          ) ;
      try {
        if( oGisDb.sqlQueryEof( 0 ) ) {
          lastUid = 0 ;
        }
        else {
          try {
            lastUid = RTL.__Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 93  ), 0  ) ) ;
          }
          catch {
          }
        }
      }
      finally {
        oGisDb.sqlQueryClose( 0 ) ;
      }

      if( !oGisDb.IsMsJet ) {
        oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 31 ), nameGeometryTable ) ,
                             0
                            ) ;
        try {
          layerExtent.XMin = RTL.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 85 ), 0 ) ) ;
          layerExtent.XMax = RTL.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 86 ), 0 ) ) ;
          layerExtent.YMin = RTL.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 87 ), 0 ) ) ;
          layerExtent.YMax = RTL.__Global.VarToDouble( oGisDb.sqlQueryGetField( getCmd( 88 ), 0 ) ) ;

          if( !__Global.GisIsSameExtent( layerExtent, __Global.GisExtent(0,0,0,0) ) ) {
            Extent = layerExtent ;
          }
        }
        catch {
          Extent = __Global.GisNoWorld() ;
        }

        oGisDb.sqlQueryClose( 0 ) ;
      }

      macroQueryStructure() ;

      fixGEOUID = -1 ;

      if ( oGisDb.IsMsSql  ) {
        FFileInfo = "GeoMedia MS SQL Server Warehouse (TELTARO)" ;

      } else if ( oGisDb.IsMsJet ) {
        FFileInfo = "GeoMedia Access Warehouse (TELTARO)" ;

      }
    }

    /// <summary>
    ///   Allocates an index for multi-cursor operations.
    /// </summary>
    /// <returns>
    ///   cursor index
    /// </returns>
    protected internal override Int32 cursorOpen(
    ) {
      Int32 result ;

      lockThread() ;
      try {
        result = base.cursorOpen() ;

        if ( result >= (cursorSql != null ? cursorSql.Length : 0) ) {
          Int32 newsize = result + 1  ;
          Array.Resize<T_cursorSql_LayerSqlGm> ( ref cursorSql , newsize ) ;
        }

        cursorSql[result].curInUse = true ;

        cursorSql[result].currPoint      = new DRAROVEL_ShapePoint( (DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, -1, (DRAROVEL_LayerVector)null ) ;
        cursorSql[result].currMultipoint = new DRAROVEL_ShapeMultiPoint( (DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, -1, (DRAROVEL_LayerVector)null ) ;
        cursorSql[result].currArc        = new DRAROVEL_ShapeArc( (DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, -1, (DRAROVEL_LayerVector)null ) ;
        cursorSql[result].currPolygon    = new DRAROVEL_ShapePolygon( (DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, -1, (DRAROVEL_LayerVector)null ) ;

        cursorSql[result].disableJoinPrimary = false ;

        if ( result > 1 ) {
          oGisDb.cursorOpen( result ) ;
        }
      }
      finally {
        unlockThread() ;
      }

      return result ;
    }

    /// <summary>
    ///   Release multi-cursor index.
    /// </summary>
    /// <param name="_cursor">
    ///   cursor index to be released
    /// </param>
    protected internal override void cursorClose(
      System.Int32 _cursor
    ) {
      Int32 i ;
      object obj ;

      lockThread() ;
      try {
        cursorSql[_cursor].curInUse = false ;

        obj = cursorSql[_cursor].currPoint ;
        RTL.__Global.FreeObject( ref obj ) ;
        cursorSql[_cursor].currPoint = (DRAROVEL_ShapePoint)obj ;

        obj = cursorSql[_cursor].currMultipoint ;
        RTL.__Global.FreeObject( ref obj ) ;
        cursorSql[_cursor].currMultipoint = (DRAROVEL_ShapeMultiPoint)obj ;

        obj = cursorSql[_cursor].currArc ;
        RTL.__Global.FreeObject( ref obj ) ;
        cursorSql[_cursor].currArc = (DRAROVEL_ShapeArc)obj ;

        obj = cursorSql[_cursor].currPolygon ;
        RTL.__Global.FreeObject( ref obj ) ;
        cursorSql[_cursor].currPolygon = (DRAROVEL_ShapePolygon)obj ;

        for( i = (cursorSql != null ? cursorSql.Length : 0 ) -1 ; i >= 0 ; i-- ) {
          if( !cursorSql[i].curInUse ) {
            Array.Resize<T_cursorSql_LayerSqlGm>(ref cursorSql,
                                               i
                                              ) ;
          }
          else {
            break ;
          }
        }

        if( _cursor > 0 && oGisDb!=null ) {
          oGisDb.cursorClose( _cursor ) ;
        }

        base.cursorClose( _cursor ) ;
      }
      finally {
        unlockThread() ;
      }
    }

    /// <summary>
    ///   Open a SQL query.
    /// </summary>
    /// <param name="_cursor">
    ///   cursor index
    /// </param>
    /// <param name="_viewerCS">
    ///   Geometry Coordinate System of Viewer Cs (if True);
    ///   current shape's Geometry Coordinate System (if False);
    /// </param>
    /// <param name="_extent">
    ///   extent to be searched
    /// </param>
    /// <param name="_query">
    ///   SQL query
    /// </param>
    /// <param name="_shape">
    ///   shape to be search in a shape mode
    ///   extent will be extracted form the shape
    /// </param>
    /// <param name="_de9im">
    ///   DE-9IM query string
    /// </param>
    /// <param name="_skipDeleted">
    ///   if True then deleted shapes will not be returned
    /// </param>
    protected internal override void cursorFirst(
      System.Int32 _cursor,
      System.Boolean _viewerCS,
      DRAROVEL_Extent _extent,
      System.String _query,
      DRAROVEL_Shape _shape,
      System.String _de9im,
      System.Boolean _skipDeleted
    ) {
      lockThread() ;
      try {

        iCodePage     = CodePage     ;
        iJoinCodePage = JoinCodePage ;

        oGisDb.iCodePage = iCodePage ;
        cursorSql[_cursor].currShape = null ;

        if ( __Global.GisIsNoWorld( _extent ) ) {
          return ;
        }

        try {
          base.cursorFirstInternal( _cursor, _viewerCS, _extent, _query, _shape, _de9im, _skipDeleted ) ;

          prepareCandidates( _cursor ) ;

          string sqlQuery = __Global.ExpandSQLMacros( cursorState[_cursor].curQuery,
                                                      FSQLDialectList
                                                    ) ;

          sqlQuery = __Global.ReplaceSQLToken( sqlQuery, "GIS_UID", getCmdGEOUID( 1 ) ) ;

          cursorSql[_cursor].fullSearch = __Global.TestSQLTokens( sqlQuery, "GIS_UID\r\n"+
                                                                          "GIS_SELECTED\r\n"+
                                                                          "GIS_AREA\r\n"+
                                                                          "GIS_LENGTH\r\n"+
                                                                          "GIS_COORD_Z\r\n"+
                                                                          "GIS_COORD_M\r\n"+
                                                                          "GIS_NOW\r\n"+
                                                                          "GIS_MIN_X\r\n"+
                                                                          "GIS_MIN_Y\r\n"+
                                                                          "GIS_MIN_Z\r\n"+
                                                                          "GIS_MIN_M\r\n"+
                                                                          "GIS_MAX_X\r\n"+
                                                                          "GIS_MAX_Y\r\n"+
                                                                          "GIS_MAX_Z\r\n"+
                                                                          "GIS_MAX_M\r\n"+
                                                                          "GIS_CENTER_X\r\n"+
                                                                          "GIS_CENTER_Y\r\n"+
                                                                          "GIS_CENTER_Z\r\n"+
                                                                          "GIS_CENTER_M\r\n"+
                                                                          "GIS_CENTROID_X\r\n"+
                                                                          "GIS_CENTROID_Y\r\n"+
                                                                          "GIS_NUM_PARTS\r\n"+
                                                                          "GIS_NUM_POINTS\r\n"+
                                                                          "GIS_AGGREGATED_COUNT\r\n"+
                                                                          "GIS_AGGREGATED_VALUE\r\n"+
                                                                          "GIS_SHAPE_TYPE\r\n"+
                                                                          "GIS_VIEWER_SCALE\r\n"+
                                                                          "GIS_VIEWER_LEVEL"
                                                                        ) ;

          if ( RTL.__Global.Pos( "db.", sqlQuery ) >= 0 )
          {
              cursorSql[_cursor].fullSearch = true;
          }

          if ( JoinPrimary == null ) { JoinPrimary = ""; }
          string fieldJoinPrimary ;

          if ( ( cursorSql[_cursor].disableJoinPrimary ||
                 RTL.__Global.IsStringEmpty( JoinPrimary )
               ) ||
               ( RTL.__Global.CompareText( JoinPrimary, "GIS_UID" )
                 == 0
               ) ||
               ( RTL.__Global.CompareText( JoinPrimary, getCmdGEOUID( 0 ) )
                 == 0
               ) ||
               ( RTL.__Global.CompareText( JoinPrimary, getCmdGEOUID( 1 ) )
                 == 0
               )
              ) {
            fieldJoinPrimary = getCmdGEOUID( 1 ) ;
          }
          else {
            fieldJoinPrimary = JoinPrimary ;
          }

          if ( __Global.GisIsWholeWorld( cursorState[_cursor].curRawExtent ) ||
               oGisDb.IsMsJet
              ) {
            if ( RTL.__Global.IsStringEmpty( sqlQuery ) ||
                 cursorSql[_cursor].fullSearch
                ) {

              oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 37 ), nameGeometryTable,
                                                              fieldJoinPrimary
                                                     ),
                                 _cursor
                                ) ;
            } else {

              oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 38 ), nameGeometryTable,
                                                              sqlQuery, fieldJoinPrimary
                                                     ),
                                 _cursor
                                ) ;
            }
          }
          else {

            DRAROVEL_Extent clipExtent = __Global.GisCommonExtent( cursorState[_cursor].curExtent,
                                             __Global.GisExtent( -1e37,
                                                                 -1e37,
                                                                  1e37,
                                                                  1e37
                                                               )
                                                           ) ;


            if ( RTL.__Global.IsStringEmpty( sqlQuery ) ||
                 cursorSql[_cursor].fullSearch
                ) {
              oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 35 ), nameGeometryTable,
                                                              RTL.__Global.DotFloatToStr( clipExtent.XMin ),
                                                              RTL.__Global.DotFloatToStr( clipExtent.XMax ),
                                                              RTL.__Global.DotFloatToStr( clipExtent.YMin ),
                                                              RTL.__Global.DotFloatToStr( clipExtent.YMax ),
                                                              fieldJoinPrimary
                                                     ),
                                   _cursor
                                  ) ;
            } else {
              oGisDb.sqlQueryOpen( RTL.__Global.Format( getCmd( 36 ), nameGeometryTable,
                                                              sqlQuery,
                                                              RTL.__Global.DotFloatToStr( clipExtent.XMin ),
                                                              RTL.__Global.DotFloatToStr( clipExtent.XMax ),
                                                              RTL.__Global.DotFloatToStr( clipExtent.YMin ),
                                                              RTL.__Global.DotFloatToStr( clipExtent.YMax ),
                                                              fieldJoinPrimary
                                                            ),
                                   _cursor
                                  ) ;
            }
          }

          cursorSql[_cursor].isEof = false ;
          cursorSql[_cursor].isFirst = true   ;

          cursorNext( _cursor ) ;
        }
        catch {
          cursorSql[_cursor].isEof = true ;
        }
      }
      finally {
        unlockThread() ;
      }
    }

    /// <summary>
    ///   Position on next record in SQL query.
    /// </summary>
    /// <param name="_cursor">
    ///   cursor index
    /// </param>
    protected internal override void cursorNext(
      System.Int32 _cursor
    ) {
      lockThread() ;
      try {
        int cc ;
        cc=0;
        try {
          while( !cursorEof( _cursor ) ) {
            cc++ ;
            if ( ( cc % 1000 == 0 ) && HourglassShake() ) {
              cursorSql[_cursor].currShape = null ;
              break ;
            }

            cursorSql[_cursor].currShape = null ;

            if( !oGisDb.sqlQueryEof( _cursor ) &&
                !cursorSql[_cursor].isFirst
              ) {
              oGisDb.sqlQueryMoveNext( _cursor ) ;
            }

            cursorSql[_cursor].isFirst = false ;

            if( !oGisDb.sqlQueryEof( _cursor ) ) {
              readShape( _cursor ) ;
            }

            if( cursorSql[_cursor].currShape == null ) {
              cursorSql[_cursor].currShape = nextCandidate( _cursor ) ;
              if( cursorSql[_cursor].currShape == null ) {
                if( oGisDb.sqlQueryEof( _cursor ) ) {
                  cursorSql[_cursor].isEof = true ;
                  return ;
                }

                continue ;
              }
            }

            removeCandidate( _cursor, cursorSql[_cursor].currShape ) ;

            if( cursorState[_cursor].curSkipDeleted && cursorSql[_cursor].currShape.IsDeleted ) {
              continue ;
            }

            bool inScope = isInScope( cursorSql[_cursor].currShape, _cursor ) ;

            if( ( ( cursorSql[_cursor].currShape.IsEditable ||
                    cursorSql[_cursor].fullSearch ||
                    cursorState[_cursor].curRelShape != null ||
                    ( ( Viewer != null ) && Viewer.Ref.InPaint && cursorSql[_cursor].currShape.SmartSize != 0 )
                  ) && !inScope
                ) ||
                ( oGisDb.IsMsJet && RTL.__Global.IsStringEmpty( cursorState[_cursor].curQuery ) &&
                  !inScope
                )
               ) {
              continue ;
            }

            return ;
          }
        }
        catch ( Exception ) {
          cursorSql[_cursor].isEof = true ;
        }
      }
      finally {
        unlockThread() ;
      }
    }

    /// <summary>
    ///   Check if cursor is on end of file.
    /// </summary>
    /// <param name="_cursor">
    ///   cursor index
    /// </param>
    /// <returns>
    ///   True if end of file
    /// </returns>
    protected internal override Boolean cursorEof(
      System.Int32 _cursor
    ) {
      return cursorSql[_cursor].isEof ;
    }

    /// <summary>
    ///   Recover shape under cursor.
    /// </summary>
    /// <param name="_cursor">
    ///   cursor index
    /// </param>
    /// <returns>
    ///   Shape which cursor is pointing on
    /// </returns>
    protected internal override DRAROVEL_Shape  cursorShape(
      System.Int32 _cursor
    ) {
      if( cursorSql[_cursor].currShape != null ) {
        return cursorSql[_cursor].currShape ;
      }
      else {
        return base.cursorShape( _cursor ) ;
      }
    }

    /// <inheritdoc/>
    protected internal override void doDestroy(
    ) {
      base.doDestroy() ;
    }

    /// <summary>
    ///   Create an instance.
    /// </summary>
    public DRAROVEL_LayerSqlGmAbstract() {
      FSubType = FSubType | DRAROVEL_LayerSubType.Persistent | DRAROVEL_LayerSubType.Exportable ;
    }

    /// <inheritdoc/>
    public override void Build( string _path ,
                                DRAROVEL_Extent _extent ,
                                DRAROVEL_ShapeType _type ,
                                DRAROVEL_DimensionType _dim
                              ) {
      object obj ;

      base.Build( _path, _extent, _type, _dim ) ;

      if ( IsReadOnly ) {
        return ;
      }

      if ( !RTL.__Global.IsStringEmpty( _path ) ) {
        DRAROVEL_LayerSqlGmAbstract layer = Activator.CreateInstance( GetType() ) as DRAROVEL_LayerSqlGmAbstract ;
        try {
          layer.Path = _path ;
          layer.CS = CS ;
          layer.FOnPassword = FOnPassword ;
          layer.oGisDb.SQLExecuteEvent = oGisDb.SQLExecuteEvent ;

          layer.macroConnect() ;
          try {
            try {
              layer.macroMasterCreate() ;
            }
            catch {
            }

            try {
              layer.macroTableDrop() ;
            }
            catch {
            }

            layer.macroTableCreate( _extent, _type ) ;
          }
          finally {
            layer.macroDisconnect() ;
          }
        }
        finally {
          obj = layer ;
          RTL.__Global.FreeObject( ref obj ) ;
          layer = (DRAROVEL_LayerSqlGmAbstract)obj ;
        }
      }
      else {
        macroConnect() ;
        try {
          try {
            macroMasterCreate() ;
          }
          catch {
          }

          macroTableCreate( _extent, _type ) ;
        }
        finally {
          macroDisconnect() ;
        }
      }
    }

    /// <inheritdoc/>
    public override void ImportLayerEx( DRAROVEL_LayerVector _layer ,
                                        DRAROVEL_Extent _extent ,
                                        DRAROVEL_ShapeType _type ,
                                        string _scope ,
                                        DRAROVEL_Shape _shape ,
                                        string _de9im ,
                                        bool _truncated
                                      ) {
      Int32          maxLen ;
      DRAROVEL_Shape     shpSource ;
      DRAROVEL_Shape     shpExport ;
      DRAROVEL_ShapeType shapeType ;
      bool           first ;
      UInt32         count = 0 ;
      Int64          endUid ;
      bool           abort = false ;
      object         obj ;

      if ( IsReadOnly ) {
        return ;
      }

      if ( _layer == null ) {
        return ;
      }

      endUid = _layer.GetLastUid() ;

      FSQLParameters.Text = Path ;
      Extent = _layer.Extent ;
      shapeType = _type ;
      first = true ;

      RaiseBusyPrepare( _layer, RTL.__Global.Format( __Global._rsrc( __Global.GIS_RS_BUSY_SAVE ), Name ) ) ;
      try {
        try {
          macroConnect() ;
          macroTableDrop() ;
          macroDisconnect() ;
        }
        catch {
        }

        Build( Path, __Global.GisExtent( 0, 0, 0, 0 ), _type, _layer.DefaultDimension ) ;

        macroConnect() ;

        Fields.Clear() ;
        ImportStructure( _layer ) ;

        try {
          maxLen = RTL.__Global.StrToInt( getCmd( 83 ) ) ;
        }
        catch {
          maxLen = 16 ;
        }

        PrepareExportFieldNames( maxLen ) ;
        macroTableAlter( this ) ;
        ExportStructureToFLD() ;

        macroUpdateStart() ;
        macroBeginBatchMode() ;
        try {
          DRAROVEL_LayerVectorEnumerator enumerator = _layer.Loop( _extent, _scope, _shape, _de9im ).GetEnumerator() ;
          try {
            while ( enumerator.MoveNext() ) {
              shpSource = enumerator.GetCurrent() ;
              shpExport = shpSource.PrepareExportShape( CS, _extent, _truncated, true ) ;

              if ( shpExport != null ) {
                try {
                  if ( !shpExport.IsDeleted &&
                       ( ( shpExport.ShapeType == shapeType ) || ( _type == DRAROVEL_ShapeType.Unknown ) )
                     ) {
                    if ( first ) {
                      Extent = shpExport.Extent ;
                      shapeType = shpExport.ShapeType ;
                      first = false ;
                    }
                    else {
                      Extent = __Global.GisMaxExtent( Extent, shpExport.Extent ) ;
                    }

                    macroShapeUpdate( shpExport, true ) ;
                  }
                }
                finally {
                  if ( !Object.ReferenceEquals( shpSource, shpExport ) ) {
                    obj = shpExport ;
                    RTL.__Global.FreeObject( ref obj ) ;
                    shpExport = (DRAROVEL_Shape)obj ;
                  }
                }
              }

              if ( count % 100 == 1 ) {
                abort = RaiseBusyShake( _layer, shpSource.Uid, endUid ) ;
                if ( abort ) {
                  break ;
                }
              }
              count++ ;
            }
          }
          finally {
            obj = enumerator ;
            RTL.__Global.FreeObject( ref obj ) ;
            enumerator = (DRAROVEL_LayerVectorEnumerator)obj ;
          }
        }
        finally {
          macroMasterUpdate( Extent, shapeType, "", DefaultDimension ) ;
          macroUpdateEnd() ;
          macroEndBatchMode() ;

          FIsModified = false ;

          if ( oGisDb.IsMsSql ) {
            try {
              oGisDb.sqlExec( RTL.__Global.Format( getCmd( 52 ), Table ) ) ;
            }
            catch {
            }
          }
        }
      }
      finally {
        try {
          macroDisconnect() ;
          Items.Clear() ;
          Fields.Clear() ;
          FIsModified = false ;
          FIsOpened = false ;
          Open() ;
        }
        catch {
        }

        RaiseBusyRelease( _layer ) ;
      }
    }

    /// <inheritdoc/>
    public override void MergeLayerEx( DRAROVEL_LayerVector _layer ,
                                       DRAROVEL_Extent _extent ,
                                       DRAROVEL_ShapeType _type ,
                                       string _scope ,
                                       DRAROVEL_Shape _shape ,
                                       string _de9im ,
                                       bool _truncated ,
                                       bool _restrict
                                     ) {
      Int32          maxLen ;
      DRAROVEL_Shape     shpSource ;
      DRAROVEL_Shape     shpExport ;
      DRAROVEL_ShapeType shapeType ;
      bool           first ;
      UInt32         count ;
      Int64          endUid ;
      bool           abort = false ;
      object         obj ;

      if ( IsReadOnly ) {
        return ;
      }

      if ( _layer == null ) {
        return ;
      }

      FSQLParameters.Text = Path ;
      macroConnect() ;

      endUid = _layer.GetLastUid() ;
      Extent = Extent ;

      first = __Global.GisIsWholeWorld( Extent ) ;

      count = 0 ;
      shapeType = _type ;

      RaiseBusyPrepare( _layer, RTL.__Global.Format( __Global._rsrc( __Global.GIS_RS_BUSY_SAVE ), Name ) ) ;
      try {
        try {
          maxLen = RTL.__Global.StrToInt( getCmd( 83 ) ) ;
        }
        catch {
          maxLen = 16 ;
        }

        PrepareExportFieldNames( maxLen ) ;
        _layer.PrepareExportFieldNames( maxLen, !Object.ReferenceEquals( this, _layer ) ) ;
        MergeStructure( _layer, _restrict, true ) ;

        macroUpdateStart() ;
        try {
          DRAROVEL_LayerVectorEnumerator enumerator = _layer.Loop( _extent, _scope, _shape, _de9im ).GetEnumerator() ;
          try {
            while ( enumerator.MoveNext() ) {
              shpSource = enumerator.GetCurrent() ;
              shpExport = shpSource.PrepareExportShape( CS, _extent, _truncated, true ) ;

              if ( shpExport != null ) {
                try {
                  if ( !shpExport.IsDeleted &&
                       ( ( shpExport.ShapeType == shapeType ) || ( shapeType == DRAROVEL_ShapeType.Unknown ) )
                     ) {
                    if ( first ) {
                      Extent = shpExport.Extent ;
                      first = false ;
                    }
                    else {
                      Extent = __Global.GisMaxExtent( Extent, shpExport.Extent ) ;
                    }

                    macroShapeUpdate( shpExport, true ) ;
                  }
                }
                finally {
                  if ( !Object.ReferenceEquals( shpSource, shpExport ) ) {
                    obj = shpExport ;
                    RTL.__Global.FreeObject( ref obj ) ;
                    shpExport = (DRAROVEL_Shape)obj ;
                  }
                }
              }

              if ( count % 100 == 1 ) {
                abort = RaiseBusyShake( _layer, shpSource.Uid, endUid ) ;
                if ( abort ) {
                  break ;
                }
              }
              count++ ;
            }
          }
          finally {
            obj = enumerator ;
            RTL.__Global.FreeObject( ref obj ) ;
            enumerator = (DRAROVEL_LayerVectorEnumerator)obj ;
          }
        }
        finally {
          macroMasterUpdate( Extent, shapeType, Table, DefaultDimension ) ;
          macroUpdateEnd() ;

          if ( oGisDb.IsMsSql ) {
            try {
              oGisDb.sqlExec( RTL.__Global.Format( getCmd( 52 ), Table ) ) ;
            }
            catch {
            }
          }

          FIsModified = false ;
        }
      }
      finally {
        RaiseBusyRelease( _layer ) ;
      }
    }

    /// <summary>
    ///   Reread the layer structure.
    /// </summary>
    public void ReStructure() {
      macroQueryStructure() ;
    }

    /// <inheritdoc/>
    public override RTL.TList<DRAROVEL_LayerInfo> GetAvailableLayers() {
      string         name ;
      Int32          geometryType ;
      DRAROVEL_ShapeType shapeType ;
      RTL.TList<DRAROVEL_LayerInfo> list = new RTL.TList<DRAROVEL_LayerInfo>() ;

      try {
        macroConnect() ;
        try {
          try {
            try {
              oGisDb.sqlQueryOpen( getCmd( 23 ), 0 ) ;
            }
            catch {
              isNewVersion = !isNewVersion ;

              FSQLDialectList.Text = __Global.GetSQLDialect( "MSJET" ) ;

              if ( isNewVersion ) {
                FSQLDialectList.Text = FSQLDialectList.Text + "\r\n" +
                                       "Table=FeatureName" ;
              }
              else {
                FSQLDialectList.Text = FSQLDialectList.Text + "\r\n" +
                                       "FeatureName=Name" + "\r\n" +
                                       "FieldName=Field" + "\r\n" +
                                       "IsKeyField=Key" + "\r\n" +
                                       "FeatureDescription=Description" + "\r\n" +
                                       "FieldDescription=Description" + "\r\n" +
                                       "FieldFormat=Format" + "\r\n" +
                                       "FieldType=Type" + "\r\n" +
                                       "IsFieldDisplayable=Displayable" + "\r\n" +
                                       "FieldPrecision=Precision" ;
              }

              prepareCommandList() ;

              oGisDb.sqlQueryOpen( getCmd( 23 ), 0 ) ;
            }

            while ( !oGisDb.sqlQueryEof( 0 ) ) {
              name = RTL.__Global.VarToString( oGisDb.sqlQueryGetFieldById( 0, 0 ) ) ;
              geometryType = RTL.__Global.VarToInt32( oGisDb.sqlQueryGetFieldById( 1, 0 ) ) ;

              switch ( geometryType ) {
                case 5 :
                case 10 :
                  shapeType = DRAROVEL_ShapeType.Point ;
                  break ;
                case 3 :
                  shapeType = DRAROVEL_ShapeType.MultiPoint ;
                  break ;
                case 1 :
                  shapeType = DRAROVEL_ShapeType.Arc ;
                  break ;
                case 2 :
                  shapeType = DRAROVEL_ShapeType.Polygon ;
                  break ;
                default :
                  shapeType = DRAROVEL_ShapeType.Point ;
                  break ;
              }

              list.Add( new DRAROVEL_LayerInfo( name, DRAROVEL_RegisteredLayerType.Vector, shapeType ) ) ;

              oGisDb.sqlQueryMoveNext( 0 ) ;
            }
          }
          catch {
          }
        }
        finally {
          oGisDb.sqlQueryClose( 0 ) ;
          macroDisconnect() ;
        }
      }
      catch ( EGIS_Exception e ) {
        DRAROVEL_Logger.AsError( __Global.GetClassName( this ), e.Message ) ;
      }

      return list ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_Shape GetShape( Int64 _uid ,
                                         Int32 _cursor
                                       ) {
      DRAROVEL_Shape shp ;

      lockThread() ;
      try {
        shp = base.GetShape( _uid, _cursor ) ;
        if ( shp != null ) {
          return shp ;
        }

        if ( ( cursorShape( _cursor ) != null ) && ( cursorShape( _cursor ).Uid == _uid ) ) {
          return cursorShape( _cursor ) ;
        }

        while ( !cursorEof( _cursor ) ) {
          cursorNext( _cursor ) ;

          if ( cursorShape( _cursor ) == null ) {
            break ;
          }

          if ( cursorShape( _cursor ).Uid == _uid ) {
            return cursorShape( _cursor ) ;
          }

          if ( cursorShape( _cursor ).Uid > _uid ) {
            break ;
          }
        }

        cursorSql[_cursor].disableJoinPrimary = true ;
        try {
          cursorFirst( _cursor, false, __Global.GisWholeWorld(),
                       RTL.__Global.Format( getCmd( 81 ), "GIS_UID", _uid, "GIS_UID", _uid + 500 ),
                       null, "", true
                     ) ;
        }
        finally {
          cursorSql[_cursor].disableJoinPrimary = false ;
        }

        if ( ( cursorShape( _cursor ) != null ) && ( cursorShape( _cursor ).Uid == _uid ) ) {
          return cursorShape( _cursor ) ;
        }

        return null ;
      }
      finally {
        unlockThread() ;
      }
    }

    /// <inheritdoc/>
    public override Int64 GetLastUid() {
      Int64 uidDb ;
      Int64 uid ;

      lockThread() ;
      try {
        uidDb = macroUidLast() ;
        uid = base.GetLastUid() ;
        if ( uidDb > uid ) {
          uid = uidDb ;
        }
      }
      finally {
        unlockThread() ;
      }

      return uid ;
    }

    /// <inheritdoc/>
    public override Int64 GetNewUid() {
      lockThread() ;
      try {
        return macroUidReserve() ;
      }
      finally {
        unlockThread() ;
      }
    }

    /// <inheritdoc/>
    public override void SaveData() {
      Int32      i ;
      DRAROVEL_Shape shp ;
      bool       first ;
      UInt32     count = 0 ;
      Int32      itemsCount ;
      bool       abort = false ;

      SaveFieldRules() ;

      if ( IsReadOnly ) {
        return ;
      }

      iCodePage     = CodePage     ;
      iJoinCodePage = JoinCodePage ;

      itemsCount = Items.Count ;

      RaiseBusyPrepare( this, RTL.__Global.Format( __Global._rsrc( __Global.GIS_RS_BUSY_SAVE ), Name ) ) ;
      try {
        macroConnect() ;
        macroTableAlter( this ) ;

        first = true ;

        ExportStructureToFLD() ;

        macroUpdateStart() ;
        try {
          for ( i = 0 ; i < Items.Count ; i++ ) {
            shp = Items[i] ;

            if ( !shp.IsModified ) {
              continue ;
            }

            if ( shp.IsDeleted ) {
              macroShapeDelete( shp.Uid ) ;
              continue ;
            }

            if ( first ) {
              if ( __Global.GisIsNoWorld( Extent ) || __Global.GisIsWholeWorld( Extent ) ) {
                Extent = shp.Extent ;
              }
              first = false ;
            }

            Extent = __Global.GisMaxExtent( Extent, shp.Extent ) ;

            macroShapeUpdate( shp, false ) ;

            count++ ;
            if ( count % 100 == 1 ) {
              abort = RaiseBusyShake( this, i + 1, itemsCount ) ;
              if ( abort ) {
                break ;
              }
            }
          }
        }
        finally {
          if ( !first ) {
            macroMasterUpdate( Extent, DefaultShapeType, Table, DefaultDimension ) ;
          }

          Items.Clear() ;
          macroUpdateEnd() ;
          macroQueryStructure() ;

          FIsModified = false ;

          for ( i = 0 ; i <= 1 ; i++ ) {
            prepareCandidates( i ) ;
            cursorSql[i].currShape = null ;
          }
        }
      }
      finally {
        RaiseBusyRelease( this ) ;
      }

      base.SaveData() ;
    }

    /// <inheritdoc/>
    public override Int32 DormantGain() {
      if ( DormantMode == DRAROVEL_LayerDormantMode.Off ) {
        return 0 ;
      }

      return 1 ;
    }

    /// <inheritdoc/>
    public override void Dormant() {
      if ( DormantMode == DRAROVEL_LayerDormantMode.Off ) {
        return ;
      }

      base.Dormant() ;

      oGisDb.sqlQueryClose( 0 ) ;
      oGisDb.sqlTableClose( 0 ) ;
      oGisDb.sqlTableClose( 1 ) ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_Layer.MetaClass GetMetaClass() {
      return DRAROVEL_LayerSqlGmAbstract.MetaClass.Instance ;
    }

    /// <summary>
    ///   Remove surrounding double quotes from a value.
    /// </summary>
    /// <param name="_value">
    ///   value to be processed
    /// </param>
    /// <returns>
    ///   value without quotes
    /// </returns>
    internal static string stripQuotes( string _value ) {
      int  start ;
      int  stop ;
      int  last ;
      bool quoted ;

      if ( RTL.__Global.IsStringEmpty( _value ) ) {
        return "" ;
      }

      if ( _value[0] == '"' ) {
        start  = 1 ;
        quoted = true ;
      }
      else {
        start  = 0 ;
        quoted = false ;
      }

      last = RTL.__Global.StringLast( _value ) ;

      if ( quoted && ( _value[last] == '"' ) ) {
        stop = last - 1 ;
      }
      else {
        stop = last ;
      }

      return RTL.__Global.Copy( _value, start, stop - start + 1 ) ;
    }

    /// <summary>
    ///   Remove field metadata.
    /// </summary>
    /// <param name="_name">
    ///   field name
    /// </param>
    internal void deleteFieldLookup( string _name ) {
      oGisDb.sqlExec( RTL.__Global.Format( getCmd( 47 ), Table, _name ) ) ;
      oGisDb.sqlExec( RTL.__Global.Format( getCmd( 46 ), Table, _name ) ) ;
    }

    /// <summary>
    ///   Add field metadata.
    /// </summary>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_type">
    ///   field type
    /// </param>
    internal void addFieldLookup( string _name ,
                                  DRAROVEL_FieldType _type
                                ) {
      oGisDb.sqlExec( RTL.__Global.Format( getCmd( 63 ), Table, _name ) ) ;

      if ( oGisDb.IsMsSql ) {
        switch ( _type ) {
          case DRAROVEL_FieldType.String :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "", 10, 1, 0, Table, _name ) ) ;
            break ;
          case DRAROVEL_FieldType.Date :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "Date", 8, 1, 0, Table, _name ) ) ;
            break ;
          case DRAROVEL_FieldType.Boolean :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "", 1, 1, 0, Table, _name ) ) ;
            break ;
          case DRAROVEL_FieldType.Number :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "General Number", 4, 1, 0, Table, _name ) ) ;
            break ;
          case DRAROVEL_FieldType.Float :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "General Number", 7, 1, 6, Table, _name ) ) ;
            break ;
        }
      }
      else if ( oGisDb.IsMsJet ) {
        switch ( _type ) {
          case DRAROVEL_FieldType.String :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "", 10, -1, 0, Table, _name ) ) ;
            break ;
          case DRAROVEL_FieldType.Date :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "Date", 8, -1, 0, Table, _name ) ) ;
            break ;
          case DRAROVEL_FieldType.Boolean :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "", 1, -1, 0, Table, _name ) ) ;
            break ;
          case DRAROVEL_FieldType.Number :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "General Number", 4, -1, 0, Table, _name ) ) ;
            break ;
          case DRAROVEL_FieldType.Float :
            oGisDb.sqlExec( RTL.__Global.Format( getCmd( 62 ), 0, "General Number", 7, -1, 6, Table, _name ) ) ;
            break ;
        }
      }
    }

    /// <summary>
    ///   Meta class of the layer.
    /// </summary>
    public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass {
      /// <summary>
      ///   Shared instance.
      /// </summary>
      public static readonly DRAROVEL_LayerSqlGmAbstract.MetaClass Instance ;

      /// <summary>
      ///   Create an instance.
      /// </summary>
      protected internal MetaClass() {
      }

      static MetaClass() {
        Instance = new DRAROVEL_LayerSqlGmAbstract.MetaClass() ;
      }

      /// <inheritdoc/>
      public override Type ActualType() {
        return typeof( DRAROVEL_LayerSqlGmAbstract ) ;
      }

      /// <inheritdoc/>
      public override object @new() {
        throw new Exception( "abstract method" ) ;
      }
    }

    /// <summary>
    ///   Cursor state.
    /// </summary>
    public struct T_cursorSql_LayerSqlGm {
      /// <summary>
      ///   Cursor is in use.
      /// </summary>
      public bool curInUse ;

      /// <summary>
      ///   First record not yet read.
      /// </summary>
      public bool isFirst ;

      /// <summary>
      ///   Join primary is disabled.
      /// </summary>
      public bool disableJoinPrimary ;

      /// <summary>
      ///   End of file reached.
      /// </summary>
      public bool isEof ;

      /// <summary>
      ///   Query must be evaluated on the client side.
      /// </summary>
      public bool fullSearch ;

      /// <summary>
      ///   Current shape.
      /// </summary>
      public DRAROVEL_Shape currShape ;

      /// <summary>
      ///   Reusable point shape.
      /// </summary>
      public DRAROVEL_ShapePoint currPoint ;

      /// <summary>
      ///   Reusable arc shape.
      /// </summary>
      public DRAROVEL_ShapeArc currArc ;

      /// <summary>
      ///   Reusable polygon shape.
      /// </summary>
      public DRAROVEL_ShapePolygon currPolygon ;

      /// <summary>
      ///   Reusable multipoint shape.
      /// </summary>
      public DRAROVEL_ShapeMultiPoint currMultipoint ;
    }
  } // DRAROVEL_LayerSqlGmAbstract
}
