using System;

using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.OmniDB.SQL;

/// <summary>
///   LorlaRel Developer Kernel implementation.
/// </summary>
namespace LorlaRel.NDK
{
    using __Struct = LorlaRel.RTL.DRAROVEL_Struct;

    /// <summary>
    /// <para>
    ///  GeoMedia MS SQL Server Native Spatial Warehouse abstract layer.
    /// </para>
    /// <para>
    ///  Implementation details, refer to:
    ///  http://ovldocs.knowledge-grid.com/RG/31261/README.HTM
    /// </para>
    /// </summary>
    public abstract class DRAROVEL_LayerSqlGmMsSpatialAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region TMetaClass

        /// <summary>
        /// <para>
        /// Extended methods for DRAROVEL_LayerSqlGmMsSpatialAbstract.
        /// </para>
        /// </summary>
        public new class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
        {
            /// <summary>
            ///   An instance of method type.
            /// </summary>
            public readonly static DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass
                Instance = new DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass();

            /// <summary>
            /// Reachable only from this assembly and from derived classes; the shared Instance
            /// field holds the instance created here.
            /// </summary>
            internal protected MetaClass() { }

            #pragma warning disable 1591
            /// <summary>
            /// Reports the layer type that this meta class describes.
            /// </summary>
            public override System.Type ActualType()
            {
                return typeof(DRAROVEL_LayerSqlGmMsSpatialAbstract);
            }

            /// <summary>
            /// The layer type is abstract, so creating an instance through the meta class is
            /// refused and this method throws on every call.
            /// </summary>
            public override object @new () 
            {
              throw new System.Exception("abstract method") ;
            }
            #pragma warning restore 1591

      }
      #endregion // TMetaClass

        #region Private

        /// <summary>
        /// Per-cursor read state indexed by cursor number. cursorOpen grows the array to fit the
        /// returned cursor number and cursorClose trims trailing slots that are no longer in use,
        /// so every method that takes _cursor indexes it directly.
        /// </summary>
        internal DRAROVEL_LayerSqlGmMsSpatialAbstract.T_cursorSql_LayerSqlGmMsSpatial[] cursorSql;

        /// <summary>
        /// Internal use.
        /// </summary>
       internal protected bool isNewVersion ;

        /// <summary>
        /// Internal use.
        /// </summary>
        internal protected string FIndexColumn;

        /// <summary>
        /// Internal use.
        /// </summary>
        internal protected string FGeometryColumn;

        /// <summary>
        /// Internal use.
        /// </summary>
        internal protected string FGeometryColumnNative ;

        /// <summary>
        /// Internal use.
        /// </summary>
        internal protected string nameGeometryType;

        /// <summary>
        /// Internal use.
        /// </summary>
        internal protected string nameGeometryTable;

        /// <summary>
        /// Internal use.
        /// </summary>
        internal protected string nameCoordSysGUID;

        /// <summary>
        /// Internal use.
        /// </summary>
        internal protected int fixGEOUID;

        /// <summary>
        /// Last uid handed out while importing. macroUpdateStart sets it to -1, which makes the
        /// next import insert ask macroUidNew for a fresh value, and macroGetMetadata seeds it from
        /// the maximum of the uid column.
        /// </summary>
        internal protected long lastUid;

        /// <summary>
        /// Parts of the layer name, parsed by macroParseConfig from the Table string split on ';'
        /// in the order name;schema;catalog. The schema falls back to dbo when none is given.
        /// </summary>
        internal protected string strCatalog;
        internal protected string strSchema;
        internal protected string strName;

        /// <summary>
        /// When not empty, macroGetMetadata restricts its geometry metadata queries to this column.
        /// macroParseConfig resets it to an empty string on every connect.
        /// </summary>
        internal protected string  forcedGeometryColumn ;

        internal protected bool canSkipField;
        /// <summary>
        /// True when the feature's GeometryType code is 5 (text). It makes macroQueryStructure add
        /// the GM_LABEL and GM_LABEL_ANGLE fields, makes readShape fill them from the shape's label
        /// parameters, and makes getFieldInternal return Unassigned for them instead of reading a
        /// column.
        /// </summary>
        internal protected bool hasText;

        /// <summary>
        /// Check if spatial index exists.
        /// </summary>
        internal protected bool FHasSpatialIndex;

        /// <summary>
        /// Layer SQL spatial index name.
        /// </summary>
        internal protected string FSpatialIndexName;

        /// <summary>
        /// Generate SQL query WITH clause in order to force the use of a specified spatial index.
        /// </summary>
        internal protected bool FForceSpatialIndex;

        /// <summary>
        /// Current SRID.
        /// </summary>
        internal protected string FSrid;

        /// <summary>
        /// Is DE-9I processed on MSSQL server site?
        /// </summary>
        internal protected bool FIsDe9iOnServerSide;

        /// <summary>
        /// Should topology be fixed while reading?
        /// </summary>
        internal protected bool FFixTopology;
        #endregion

        #region Provider's commands

        /// <summary>
        /// Provider hook that reads the geometry of the current row of _cursor. readShape inspects
        /// cursorSql[_cursor].currShape right after calling it, so an implementation leaves the
        /// decoded shape there, or null when nothing was read.
        /// </summary>
        internal protected abstract void sqlQueryGetGeometry(long _uid, DRAROVEL_ShapeType _shapetype, int _cursor);

        internal protected abstract string sqlQueryNameGEOUID(int _cursor);

        /// <summary>
        /// Provider hook that returns the uid value of the current row of _cursor. readShape and
        /// macroFetchRecord convert the result with VarToInt32 before using or comparing it.
        /// </summary>
        internal protected abstract object sqlQueryGetGEOUID(int _cursor);

        /// <summary>
        /// Provider hook that starts a new row in write channel _id for _table. macroShapeUpdate
        /// and macroUidReserve call it before setting the uid and field values, and
        /// oGisDb.sqlTablePost later writes the row.
        /// </summary>
        internal protected abstract void sqlTableAppend(int _id, string _table);

        /// <summary>
        /// Provider hook that positions write channel _id on the row of _table whose _uidCol equals
        /// _uidVal, so the field and geometry setters that follow update that existing row.
        /// </summary>
        internal protected abstract void sqlTableOpenWrite(int _id, string _table, string _uidCol, long _uidVal);

        /// <summary>
        /// Provider hook that writes the shape into the binary geometry column _name.
        /// macroShapeUpdate calls it right before sqlTableSetGeometryNative, so both geometry
        /// columns go out in the same post.
        /// </summary>
        internal protected abstract void sqlTableSetGeometry(int _id, string _name, DRAROVEL_Shape _shp);

        /// <summary>
        /// Provider hook that writes the shape into the native spatial column _name. The update
        /// trigger created by macroTableCreate clears the binary column when only the native column
        /// changes, so writing both columns in one post keeps the binary value.
        /// </summary>
        internal protected abstract void sqlTableSetGeometryNative(int _id, string _name, DRAROVEL_Shape _shp);

        #endregion

        #region property handling

        /// <summary>
        /// Builds the qualified table name. When a schema is known the result is schema.name, so
        /// strSchema dbo and strName Roads give dbo.Roads; otherwise it falls back to FCurrTable.
        /// macroParseConfig fills the schema with dbo whenever it parses the name, so after
        /// connecting the qualified form is the usual result.
        /// </summary>
        internal protected override String fget_Table()
        {
          string result;

          if (!IsStringEmpty(strSchema))
            result = Format("%s.%s", new object[] { strSchema, strName });

          else
            result = FCurrTable;

          return result;
        }

        /// <summary>
        /// Returns the name that attribute reads should use: the feature view when ViewFeatures is
        /// set, otherwise the qualified table.
        /// </summary>
        internal protected string fget_TableFeatures() {
          if (!IsStringEmpty(ViewFeatures)) return ViewFeatures;
          else return Table;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Fills the numbered SQL templates used throughout the layer. Callers reach them by index
        /// through getCmd, so a template's index must not move unless every caller is updated.
        /// Format fills the %s and %d placeholders, while &lt;#...#&gt; tokens are dialect macros
        /// resolved against the dialect list. macroGetMetadata extends that list with the real
        /// column names and then calls this method again.
        /// </summary>
        internal protected override void prepareCommandList()
        {
            initializeCommandList(134);

            // Templates 0 to 12 create the metadata tables and macroMasterCreate runs them one by
            // one. Template 1 references FieldLookup in a foreign key, which is why FieldLookup
            // (template 3) is created before it.
            FSQLCommands[0] = "CREATE TABLE [GFeatures]([<#FeatureName#>] <#sysname#> NOT NULL, [GeometryType] <#INTEGER#> NULL, [PrimaryGeometryFieldName] <#VARCHAR#>(255) NULL, [<#FeatureDescription#>] <#VARCHAR#>(255) NULL, CONSTRAINT PK_GFeatures PRIMARY KEY ([<#FeatureName#>]) )";
            FSQLCommands[1] = "CREATE TABLE [GeometryProperties]([IndexID] <#INTEGER#> NOT NULL,[PrimaryGeometryFlag] <#BIT#> NULL,[GeometryType] <#INTEGER#> NULL,[GCoordSystemGUID] <#uniqueidentifier#> NULL,[<#FieldDescription#>] <#VARCHAR#>(255) NULL,CONSTRAINT PK_GeometryProperties PRIMARY KEY ([IndexID]),CONSTRAINT FK_GeometryProperties FOREIGN KEY ([IndexID]) REFERENCES [FieldLookup] ([IndexID]),CONSTRAINT CK_GeometryProperties CHECK ([GeometryType]=(10) OR [GeometryType]=(5) OR [GeometryType]=(4) OR [GeometryType]=(3) OR [GeometryType]=(2) OR [GeometryType]=(1)))";
            FSQLCommands[2] = "CREATE TABLE [AttributeProperties]([IndexID] <#INTEGER#> NOT NULL, [<#IsKeyField#>] <#BIT#> NULL, [<#IsFieldDisplayable#>] <#BIT#> NULL, [<#FieldType#>] <#SMALLINT#> NULL, [<#FieldPrecision#>] <#SMALLINT#> NULL,  [<#FieldFormat#>] <#VARCHAR#>(255) NULL, [<#FieldDescription#>] <#VARCHAR#>(255) NULL, CONSTRAINT PK_AttributeProperties PRIMARY KEY ([IndexID]) )";
            FSQLCommands[3] = "CREATE TABLE [FieldLookup]([IndexID] <#COUNTER#> NOT NULL, [<#FeatureName#>] <#sysname#> NOT NULL, [<#FieldName#>] <#sysname#> NOT NULL, CONSTRAINT PK_FieldLookup PRIMARY KEY ([IndexID]) )";
            FSQLCommands[4] = "CREATE TABLE [GCoordSystem]([CSGUID] [uniqueidentifier] ROWGUIDCOL NOT NULL,[CSGUIDTYPE] [int] NULL,[Name] [nvarchar](100) NULL,[Description] [nvarchar](255) NULL,[BaseStorageType] <#BYTE#> NOT NULL,[Stor2CompMatrix1] [float] NULL,[Stor2CompMatrix2] [float] NULL,[Stor2CompMatrix3] [float] NULL,[Stor2CompMatrix4] [float] NULL,[Stor2CompMatrix5] [float] NULL,[Stor2CompMatrix6] [float] NULL,[Stor2CompMatrix7] [float] NULL,[Stor2CompMatrix8] [float] NULL,[Stor2CompMatrix9] [float] NULL,[Stor2CompMatrix10] [float] NULL,[Stor2CompMatrix11] [float] NULL,[Stor2CompMatrix12] [float] NULL,[Stor2CompMatrix13] [float] NULL,[Stor2CompMatrix14] [float] NULL,[Stor2CompMatrix15] [float] NULL,[Stor2CompMatrix16] [float] NULL,[HeightStorageType] <#BYTE#> NULL,[LonNormStorageOpt] <#BYTE#> NULL,[GeodeticDatum] <#SMALLINT#> NULL,[Ellipsoid] <#SMALLINT#> NULL,[EquatorialRadius] [float] NULL,[InverseFlattening] [float] NULL,[ProjAlgorithm] <#SMALLINT#> NULL,[AzimuthAngle] [float] NULL,[FalseX] [float] NULL,[FalseY] [float] NULL,[Hemisphere] [tinyint] NULL,[LatOfOrigin] [float] NULL,[LatOfTrueScale] [float] NULL,[LonOfOrigin] [float] NULL,[RadOfStandCircle] [float] NULL,[ScaleReductFact] [float] NULL,[StandPar1] [float] NULL,[StandPar2] [float] NULL,[Zone] <#SMALLINT#> NULL,[PathNumber] <#SMALLINT#> NULL,[RowNumber] <#SMALLINT#> NULL,[Satellite] <#SMALLINT#> NULL,[XAzDefOpt] <#BYTE#> NULL,[GeomHeightOfOrig] [float] NULL,[GeomHeightOfPoint1] [float] NULL,[GeomHeightOfPoint2] [float] NULL,[LatOfPoint1] [float] NULL,[LatOfPoint2] [float] NULL,[LonOfPoint1] [float] NULL,[LonOfPoint2] [float] NULL,[ArgumentOfPerigee] [float] NULL,[EarthRotPeriod] [float] NULL,[FourierExpansionDegree] <#BYTE#> NULL,[NodesInSimpsonIntegration] <#BYTE#> NULL,[OrbEarthRotPeriodRatio] [float] NULL,[OrbEcc] [float] NULL,[OrbInclination] [float] NULL,[OrbOff] [float] NULL,[OrbPeriod] [float] NULL,[OrbSemimajAxis] [float] NULL,[OblMercDefMode] <#BYTE#> NULL,[LatOfMapCenter] [float] NULL,[OblLamConfConDefMode] <#BYTE#> NULL,[RotNorthPoleLat] [float] NULL,[RotNorthPoleLon] [float] NULL,[GaussianLat] [float] NULL,[SpherModel] <#BYTE#> NULL,[SpherRadius] [float] NULL,[LatOfBasisPointA] [float] NULL,[LatOfBasisPointB] [float] NULL,[LatOfBasisPointC] [float] NULL,[LonOfBasisPointA] [float] NULL,[LonOfBasisPointB] [float] NULL,[LonOfBasisPointC] [float] NULL,[ChamTriOriginDefMode] <#BYTE#> NULL,[AngOrientationProjPlaneDefMode] <#BYTE#> NULL,[AzOfUpwardTilt] [float] NULL,[FocalLength] [float] NULL,[HeightAboveEllipAtNadir] [float] NULL,[HeightOrigOfLocalHorizSys] [float] NULL,[LatOrigOfLocalHorizSys] [float] NULL,[LocationOfProjPlaneDefMode] <#BYTE#> NULL,[LonOrigOfLocalHorizSys] [float] NULL,[PerspCenterGeocX] [float] NULL,[PerspCenterGeocY] [float] NULL,[PerspCenterGeocZ] [float] NULL,[PerspCenterHeight] [float] NULL,[PerspCenterLat] [float] NULL,[PerspCenterLon] [float] NULL,[PerspCenterXEast] [float] NULL,[PerspCenterYNorth] [float] NULL,[PerspCenterZUp] [float] NULL,[RefCoordSysDefMode] <#BYTE#> NULL,[RotAboutXAxis] [float] NULL,[RotAboutYAxis] [float] NULL,[RotAboutZAxis] [float] NULL,[SwingAng] [float] NULL,[TiltAng] [float] NULL,[ExtendProjMatrix1] [float] NULL,[ExtendProjMatrix2] [float] NULL,[ExtendProjMatrix3] [float] NULL,[ExtendProjMatrix4] [float] NULL,[ExtendProjMatrix5] [float] NULL,[ExtendProjMatrix6] [float] NULL,[ExtendProjMatrix7] [float] NULL,[ExtendProjMatrix8] [float] NULL,[ExtendProjMatrix9] [float] NULL,[ExtendProjMatrix10] [float] NULL,[ExtendProjMatrix11] [float] NULL,[ExtendProjMatrix12] [float] NULL,[ExtendProjMatrix13] [float] NULL,[ExtendProjMatrix14] [float] NULL,[ExtendProjMatrix15] [float] NULL,[ExtendProjMatrix16] [float] NULL,[VerticalDatum] <#SMALLINT#> NULL,[UndulationModel] <#SMALLINT#> NULL,[AverageUndulation] [float] NULL,[NamedGeodeticDatum] [nvarchar](100) NULL,CONSTRAINT PK_GCoordSystem PRIMARY KEY ([CSGUID]) )";
            FSQLCommands[5] = "CREATE TABLE [GAliasTable]([TableType] <#sysname#> NOT NULL, [TableName] <#sysname#> NOT NULL, CONSTRAINT PK_GAliasTable PRIMARY KEY ([TableType]) )";
            FSQLCommands[6] = "CREATE TABLE [GParameters]([GPARAMETER] <#VARCHAR#>(255) NOT NULL,[GVALUE] <#VARCHAR#>(255) NOT NULL,CONSTRAINT PK_GParameters PRIMARY KEY ([GPARAMETER]) )";
            FSQLCommands[7] = "CREATE TABLE [GFieldMapping]([TABLE_NAME] <#sysname#> NOT NULL,[COLUMN_NAME] <#sysname#> NOT NULL,[DATA_TYPE] <#INTEGER#> NULL,[DATA_SUBTYPE] <#INTEGER#> NULL,[CSGUID] <#uniqueidentifier#> NULL,[AUTOINCREMENT] <#BIT#> NULL,[NATIVE_GEOMETRY] <#sysname#> NULL,[NATIVE_SRID] <#INTEGER#> NULL,CONSTRAINT PK_GFieldMapping PRIMARY KEY([TABLE_NAME], [COLUMN_NAME]))";
            FSQLCommands[8] = "CREATE TABLE [ModificationLog]([ModificationNumber] <#COUNTER#> NOT NULL,[Type] <#TINYINT#> NULL,[ModifiedTableID] <#INTEGER#> NULL,[KeyValue1] <#VARCHAR#>(255) NULL,[KeyValue2] <#VARCHAR#>(255) NULL,[KeyValue3] <#VARCHAR#>(255) NULL,[KeyValue4] <#VARCHAR#>(255) NULL,[KeyValue5] <#VARCHAR#>(255) NULL,[KeyValue6] <#VARCHAR#>(255) NULL,[KeyValue7] <#VARCHAR#>(255) NULL,[KeyValue8] <#VARCHAR#>(255) NULL,[KeyValue9] <#VARCHAR#>(255) NULL,[KeyValue10] <#VARCHAR#>(255) NULL,[SESSIONID] <#INTEGER#> NULL DEFAULT (@@spid),[ModifiedDate] [datetime] NOT NULL DEFAULT (getdate()),CONSTRAINT PK_ModificationLog PRIMARY KEY ([ModificationNumber]) )";
            FSQLCommands[9] = "CREATE TABLE [GPickLists]([FeatureName] [nvarchar](255) NOT NULL,[FieldName] [nvarchar](255) NOT NULL,[PickListTableName] [nvarchar](255) NULL,[ValueFieldName] [nvarchar](255) NULL,[DescriptionFieldName] [nvarchar](255) NULL,[FilterClause] [nvarchar](255) NULL,CONSTRAINT PK_GPickLists PRIMARY KEY ([FeatureName],[FieldName]) )";
            FSQLCommands[10] = "CREATE TABLE [dbo].[GQueue]([QueueName] [nvarchar](64) NULL,[TableName] [sysname] NOT NULL,[Qeditemdcsfieldname] [nvarchar](255) NULL,[Qedstsfieldname] [sysname] NOT NULL,[Qedcreator] [nvarchar](255) NULL,[Qednumgeomfieldnames] [int] NULL,[Qeduseformbrgeomfieldnames] [varbinary](1) NULL,[Qedaddgeomfieldnames] [varbinary](1) NULL,[Qednumstatuslist] [int] NULL,[Qedstatuslistnamevalue] [varbinary](1) NULL,[Qedsortfieldname] [nvarchar](255) NULL,[Qedsortascending] [int] NULL,[Readonlyfieldnames] [varbinary](1) NULL,[Nondisplayablefieldnames] [varbinary](1) NULL,[Nonlocatablefieldnames] [varbinary](1) NULL,CONSTRAINT PK_GQueue PRIMARY KEY ([TableName]) )";
            FSQLCommands[11] = "CREATE TABLE [dbo].[GTileIndexes]([TABLE_SCHEMA] [sysname] NOT NULL,[TABLE_NAME] [sysname] NOT NULL,[GEOMETRY_COLUMN_NAME] [sysname] NOT NULL,[TILE_COLUMN_NAME] [sysname] NOT NULL,[TILE_TABLE_SCHEMA] [nvarchar](255) NULL,[TILE_TABLE_NAME] [nvarchar](255) NULL,[FILTER_OPTIONS] [int] NULL,[X_TILES] [int] NULL,[Y_TILES] [int] NULL,[XLO] [float] NULL,[XHI] [float] NULL,[YLO] [float] NULL,[YHI] [float] NULL,CONSTRAINT PK_GTileIndexes PRIMARY KEY ([TABLE_SCHEMA],[TABLE_NAME],[GEOMETRY_COLUMN_NAME]) )";
            FSQLCommands[12] = "CREATE TABLE [GIndexColumns]([OBJECT_SCHEMA] <#sysname#> NOT NULL DEFAULT ('dbo'),[OBJECT_NAME] <#sysname#> NOT NULL,[INDEX_NAME] <#NVARCHAR#>(64) NOT NULL,[COLUMN_NAME] <#sysname#> NOT NULL,[COLUMN_POSITION] <#smallint#> NOT NULL DEFAULT ((1)),[INDEX_TYPE] <#CHAR#>(1) NULL DEFAULT ('P'),[BASE_OBJECT_SCHEMA] [nvarchar](255) NULL,[BASE_OBJECT_NAME] [nvarchar](255) NULL,[BASE_COLUMN_NAME] [nvarchar](255) NULL,CONSTRAINT PK_GIndexColumns PRIMARY KEY CLUSTERED([OBJECT_SCHEMA],[OBJECT_NAME],[INDEX_NAME],[COLUMN_NAME]))";
            // Templates 13 to 16 create scalar functions that cast between varbinary(max) and the
            // geometry and geography types. macroMasterCreate adds them last.
            FSQLCommands[13] = "CREATE FUNCTION [dbo].[Binary2SqlGeography] (@Blob varbinary(max)) RETURNS geography AS BEGIN RETURN CAST(@Blob AS geography); END";
            FSQLCommands[14] = "CREATE FUNCTION [dbo].[Binary2SqlGeometry] (@Blob varbinary(max)) RETURNS geometry AS BEGIN RETURN CAST(@Blob AS geometry); END";
            FSQLCommands[15] = "CREATE FUNCTION [dbo].[SqlGeography2Binary] (@Blob geography) RETURNS varbinary(max) AS BEGIN RETURN CAST(@Blob AS varbinary(max)); END";
            FSQLCommands[16] = "CREATE FUNCTION [dbo].[SqlGeometry2Binary] (@Blob geometry) RETURNS varbinary(max) AS BEGIN RETURN CAST(@Blob AS varbinary(max)); END";
            // Template 17 creates the feature table with the uid, binary geometry and native
            // spatial columns. Its arguments are the table, the native column type (geometry or
            // geography) and the name used in the primary key constraint.
            FSQLCommands[17] = "CREATE TABLE %s ([<#GDO_ID#>] <#COUNTER#> NOT NULL, [<#GEOMETRY#>] <#VARBINARY(MAX)#>, [<#GEOMETRY_SPA#>] %s, CONSTRAINT PK_%s PRIMARY KEY ([<#GDO_ID#>]) )";
            // Templates 18 and 19 create the insert and update triggers that keep the two geometry
            // columns together. An insert that has a binary geometry but no native value is rolled
            // back. An update of the native column alone sets the binary column to NULL, and an
            // update of the binary column alone is rolled back.
            FSQLCommands[18] = "CREATE TRIGGER [%s].[%s_%s_ins] ON [%s].[%s] AFTER INSERT AS BEGIN SET NOCOUNT ON; IF EXISTS (SELECT NULL FROM INSERTED WHERE INSERTED.[%s] IS NULL AND INSERTED.[%s] IS NOT NULL) BEGIN RAISERROR ('Unsupported. Cannot specify value for GDO column only, native column value must also be provided.', 0, 1) ROLLBACK TRANSACTION END END";
            FSQLCommands[19] = "CREATE TRIGGER [%s].[%s_%s_upd] ON [%s].[%s] AFTER UPDATE AS BEGIN SET NOCOUNT ON; IF UPDATE([%s]) BEGIN IF NOT UPDATE([%s]) BEGIN UPDATE [%s] SET [%s] = NULL WHERE EXISTS (SELECT NULL FROM INSERTED WHERE INSERTED.[%s] = [%s].[%s]) END END ELSE IF UPDATE([%s]) BEGIN RAISERROR ('Unsupported. Cannot specify value for GDO column only, native column value must also be provided.', 0, 1) ROLLBACK TRANSACTION END END";
            FSQLCommands[20] = "CREATE TABLE %s ( [<#GDO_ID#>] <#INTEGER#> )";
            FSQLCommands[21] = "DROP TABLE <#IF_EXISTS#> %s";
            // Templates 22 to 31 query the metadata tables by feature name. Rows whose
            // GeometryType is -1 are excluded from the GFeatures lookups.
            FSQLCommands[22] = "SELECT * FROM [<#GFeatures#>] WHERE [<#FeatureName#>]='%s' AND [GeometryType]<>-1";
            FSQLCommands[23] = "SELECT [<#FeatureName#>], [GeometryType] FROM [<#GFeatures#>] WHERE [GeometryType]<>-1";
            FSQLCommands[24] = "SELECT * FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#> WHERE <#FL#>.[<#FeatureName#>]='%s' AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>]";
            FSQLCommands[25] = "SELECT * FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#> WHERE <#FL#>.[<#FeatureName#>]='%s' AND <#FL#>.[<#FieldName#>]='%s' AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>]";
            FSQLCommands[26] = "SELECT * FROM [<#AttributeProperties#>] <#AP#>, [<#FieldLookup#>] <#FL#> WHERE <#FL#>.[<#FeatureName#>]='%s' AND <#FL#>.[<#IndexID#>]=<#AP#>.[<#IndexID#>]";
            FSQLCommands[27] = "SELECT * FROM [GParameters] WHERE [GParameter]='%s'";
            FSQLCommands[28] = "SELECT <#MAX#>([<#GDO_ID#>]) <#AS#> <#LASTUID#> FROM %s";
            FSQLCommands[29] = "SELECT [<#FieldName#>] FROM [<#AttributeProperties#>] <#AP#>, [<#FieldLookup#>] <#FL#> WHERE <#FL#>.[<#FeatureName#>]='%s' AND (<#AP#>.[<#IsKeyField#>]=%d OR <#AP#>.[<#FieldDescription#>] LIKE 'Primary Key') AND <#FL#>.[<#IndexID#>]=<#AP#>.[<#IndexID#>]";
            FSQLCommands[30] = "SELECT [<#FieldName#>],[GeometryType],[GCoordSystemGUID],[NATIVE_GEOMETRY], [NATIVE_SRID] FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#>, [GFieldMapping] <#FM#> WHERE <#FL#>.[<#FeatureName#>]='%s' AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>] AND <#FL#>.[FeatureName]=<#FM#>.[TABLE_NAME] AND <#FL#>.[FieldName]=<#FM#>.[COLUMN_NAME]";
            FSQLCommands[31] = "SELECT [<#FieldName#>],[GeometryType],[GCoordSystemGUID][NATIVE_GEOMETRY], [NATIVE_SRID] FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#> WHERE <#FL#>.[<#FeatureName#>]='%s' AND <#FL#>.[<#FieldName#>]='%s' AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>] AND <#FL#>.[FeatureName]=<#FM#>.[TABLE_NAME] AND <#FL#>.[FieldName]=<#FM#>.[COLUMN_NAME]";
            // Template 32 lists the geometry and geography columns of a table or view in the given
            // schema, taken from the system catalog. macroGetMetadata scans it for the native
            // column and reads the typename alias to learn the column type.
            FSQLCommands[32] = "select o.name as tablename, c.name as <#geometrycolumn#>, t.name as typename from sysobjects o, syscolumns c, systypes t, sys.schemas s where o.type in ('U','V') and (t.name='geometry' or t.name='geography') and s.name='%s' and o.name='%s' and o.uid = s.schema_id and o.id = c.id and c.xusertype=t.xusertype";
            // Template 33 returns the column names of the named table's clustered index (indid 1).
            FSQLCommands[33] = "SELECT [name] FROM syscolumns WHERE [id] IN (SELECT [id] FROM sysobjects WHERE [name]='%s') AND colid IN (SELECT SIK.colid FROM sysindexkeys SIK JOIN sysobjects SO ON SIK.[id] = SO.[id] WHERE SIK.indid = 1  AND SO.[name] = '%s')";
            // Template 34 returns the spatial index name and its tessellation bounding box. An
            // empty result means the table has no spatial index, and both macroCreateSpatialIndex
            // and macroGetMetadata depend on that.
            FSQLCommands[34] = "select si.name,t.bounding_box_xmin AS XMIN,t.bounding_box_ymin AS YMIN, t.bounding_box_xmax AS XMAX,t.bounding_box_ymax AS YMAX from sys.spatial_index_tessellations t,sys.spatial_indexes si,sys.objects o,sys.schemas s where s.name='%s' and o.name='%s' and t.object_id=o.object_id and si.object_id=o.object_id and s.schema_id=o.schema_id";
            // Template 35 computes the data extent from each envelope's first point (minimum
            // corner) and third point (maximum corner). The column is passed four times and the
            // table last.
            FSQLCommands[35] = "select min(%s.STEnvelope().STPointN(1).STX) AS XMIN,min(%s.STEnvelope().STPointN(1).STY) AS YMIN,max(%s.STEnvelope().STPointN(3).STX) AS XMAX,max(%s.STEnvelope().STPointN(3).STY) AS YMAX from %s";
            // Template 36 reads the SRID of a single row, which macroGetMetadata takes as the
            // layer SRID.
            FSQLCommands[36] = "SELECT TOP 1 %s.STSrid SRID from %s";
            // Templates 37 to 45 are plain selects. Template 39 joins the table and view with 1=0
            // so that only the column structure comes back, and template 40 fetches one row by
            // uid.
            FSQLCommands[37] = "SELECT * FROM %s";
            FSQLCommands[38] = "SELECT * FROM %s WHERE %s";
            FSQLCommands[39] = "SELECT * FROM %s C, %s V WHERE 1=0 AND C.%s=V.%s";
            FSQLCommands[40] = "SELECT * FROM %s <#GEO#> WHERE (<#GEO#>.%s=%d)";
            FSQLCommands[41] = "SELECT * FROM %s <#GEO#> WHERE <#GEO#>.[<#GEOMETRY#>_XHI]>%s AND <#GEO#>.[<#GEOMETRY#>_XLO]<%s AND <#GEO#>.[<#GEOMETRY#>_YHI]>%s AND <#GEO#>.[<#GEOMETRY#>_YLO]<%s ORDER BY %s";
            FSQLCommands[42] = "SELECT * FROM %s <#GEO#> WHERE (%s) AND  <#GEO#>.[<#GEOMETRY#>_XHI]>%s AND <#GEO#>.[<#GEOMETRY#>_XLO]<%s AND <#GEO#>.[<#GEOMETRY#>_YHI]>%s AND <#GEO#>.[<#GEOMETRY#>_YLO]<%s ORDER BY %s";
            FSQLCommands[43] = "SELECT * FROM %s <#GEO#> ORDER BY %s";
            FSQLCommands[44] = "SELECT * FROM %s <#GEO#> WHERE (%s) ORDER BY %s";
            FSQLCommands[45] = "SELECT CSGUID FROM GCoordSystem WHERE CSGUID=%s";
            // Templates 46 to 53 are the spatial selects that cursorFirst uses for small extents.
            // Each tests the native column's Filter method against a closed five-point POLYGON in
            // the layer SRID, with an optional index hint after the alias, an optional attribute
            // filter and an optional STRelate clause. The odd-numbered templates also join the
            // feature view V on the uid.
            FSQLCommands[46] = "SELECT <#GEO#>.* FROM %s <#GEO#> %s WHERE %s AND <#GEO#>.%s.Filter(%s::STGeomFromText('POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))',%s))=1 %s";
            FSQLCommands[47] = "SELECT <#GEO#>.*,V.* FROM %s <#GEO#>,%s V %s WHERE %s AND <#GEO#>.%s.Filter(%s::STGeomFromText('POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))',%s))=1 AND <#GEO#>.%s=V.%s %s";
            FSQLCommands[48] = "SELECT <#GEO#>.* FROM %s <#GEO#> %s WHERE <#GEO#>.%s.Filter(%s::STGeomFromText('POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))',%s))=1  %s";
            FSQLCommands[49] = "SELECT <#GEO#>.*,V.* FROM %s <#GEO#>,%s V %s WHERE <#GEO#>.%s.Filter(%s::STGeomFromText('POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))',%s))=1 AND <#GEO#>.%s=V.%s %s";
            FSQLCommands[50] = "SELECT <#GEO#>.* FROM %s <#GEO#> %s WHERE (%s) AND %s AND  <#GEO#>.%s.Filter(%s::STGeomFromText('POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))',%s))=1  %s";
            FSQLCommands[51] = "SELECT <#GEO#>.*,V.* FROM %s <#GEO#>,%s V %s WHERE (%s) AND %s AND  <#GEO#>.%s.Filter(%s::STGeomFromText('POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))',%s))=1  AND <#GEO#>.%s=V.%s %s";
            FSQLCommands[52] = "SELECT <#GEO#>.* FROM %s <#GEO#> %s WHERE (%s) AND  <#GEO#>.%s.Filter(%s::STGeomFromText('POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))',%s))=1  %s";
            FSQLCommands[53] = "SELECT <#GEO#>.*,V.* FROM %s <#GEO#>,%s V %s WHERE (%s) AND  <#GEO#>.%s.Filter(%s::STGeomFromText('POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))',%s))=1 AND <#GEO#>.%s=V.%s %s";
            // Templates 54 to 61 are the same selects without the spatial filter. They are used
            // when the extent is large or whole-world, or when no spatial index is known, and the
            // last %s carries the ORDER BY clause or nothing.
            FSQLCommands[54] = "SELECT <#GEO#>.* FROM %s <#GEO#> WHERE %s %s";
            FSQLCommands[55] = "SELECT <#GEO#>.*,V.* FROM %s <#GEO#>,%s V WHERE %s AND <#GEO#>.%s=V.%s %s";
            FSQLCommands[56] = "SELECT <#GEO#>.* FROM %s <#GEO#> %s";
            FSQLCommands[57] = "SELECT <#GEO#>.*,V.* FROM %s <#GEO#>,%s V WHERE <#GEO#>.%s=V.%s %s";
            FSQLCommands[58] = "SELECT <#GEO#>.* FROM %s <#GEO#> WHERE %s AND %s %s";
            FSQLCommands[59] = "SELECT <#GEO#>.*,V.* FROM %s <#GEO#>,%s V WHERE %s AND %s AND <#GEO#>.%s=V.%s %s";
            FSQLCommands[60] = "SELECT <#GEO#>.* FROM %s <#GEO#> WHERE %s %s";
            FSQLCommands[61] = "SELECT <#GEO#>.*,V.* FROM %s <#GEO#>,%s V WHERE %s AND <#GEO#>.%s=V.%s %s";
            // Templates 62 to 71 delete a row by uid, or delete the metadata of a whole feature or
            // of a single field.
            FSQLCommands[62] = "DELETE FROM %s WHERE %s=%d";
            FSQLCommands[63] = "DELETE FROM [GeometryProperties] WHERE [IndexID] in (  SELECT [IndexID] FROM [FieldLookup]  WHERE [<#FeatureName#>]='%s')";
            FSQLCommands[64] = "DELETE FROM [AttributeProperties] WHERE [IndexID] in (  SELECT [IndexID] FROM [FieldLookup]  WHERE [<#FeatureName#>]='%s')";
            FSQLCommands[65] = "DELETE FROM [FieldLookup] WHERE [<#FeatureName#>]='%s'";
            FSQLCommands[66] = "DELETE FROM [GFeatures] WHERE [<#FeatureName#>]='%s'";
            FSQLCommands[67] = "DELETE FROM [GFieldMapping] WHERE [TABLE_NAME]='%s'";
            FSQLCommands[68] = "DELETE FROM [GeometryProperties] WHERE [IndexID] in ( SELECT [IndexID] FROM [FieldLookup] WHERE ([<#FeatureName#>]='%s') AND ([<#FieldName#>]='%s') )";
            FSQLCommands[69] = "DELETE FROM [AttributeProperties] WHERE [IndexID] in ( SELECT [IndexID] FROM [FieldLookup] WHERE ([<#FeatureName#>]='%s') AND ([<#FieldName#>] ='%s') )";
            FSQLCommands[70] = "DELETE FROM [FieldLookup] WHERE ([<#FeatureName#>]='%s') AND ([<#FieldName#>]='%s')";
            FSQLCommands[71] = "DELETE FROM [GFieldMapping] WHERE [TABLE_NAME]='%s' AND [COLUMN_NAME]='%s'";
            // Templates 72 to 76 are updates. Template 76 is the generic UPDATE table SET list
            // WHERE column=value used by the update builders.
            FSQLCommands[72] = "UPDATE [GFeatures] SET [GeometryType]=%d WHERE [<#FeatureName#>]='%s'";
            FSQLCommands[73] = "UPDATE [GEOMETRY_COLUMNS] SET [GEOMETRY_TYPE]=%d WHERE <#G_TABLE_CATALOG#>='%s' AND <#G_TABLE_SCHEMA#>='%s' AND <#G_TABLE_NAME#>='%s'";
            FSQLCommands[74] = "UPDATE GEOMETRY_COLUMNS SET LASTUID=%d WHERE <#G_TABLE_CATALOG#>='%s' AND <#G_TABLE_SCHEMA#>='%s' AND <#G_TABLE_NAME#>='%s'";
            FSQLCommands[75] = "UPDATE STATISTICS %s";
            FSQLCommands[76] = "UPDATE %s SET %s WHERE %s=%s";
            // Templates 77 to 86 insert metadata rows and data rows. Template 83 inserts a row
            // with an explicit uid under IDENTITY_INSERT, 84 reads the identity the server just
            // generated, and 85 is a generic insert with a trailing clause slot.
            FSQLCommands[77] = "INSERT INTO [GeometryProperties] ([IndexID], [PrimaryGeometryFlag], [GeometryType], [GCoordSystemGUID], [<#FieldDescription#>]) SELECT [IndexID],%d,%d,%s,''  FROM [FieldLookup]   WHERE ([FieldLookup].[<#FeatureName#>]='%s')  AND ([FieldLookup].[<#FieldName#>] ='%s')";
            FSQLCommands[78] = "INSERT INTO [AttributeProperties] ([IndexID],[<#IsKeyField#>],[<#FieldDescription#>],[<#FieldFormat#>], [<#FieldType#>],[<#IsFieldDisplayable#>],[<#FieldPrecision#>]) SELECT [IndexID],%d,'','%s',%d,%d,%d  FROM [FieldLookup]   WHERE ([FieldLookup].[<#FeatureName#>]='%s')  AND ([FieldLookup].[<#FieldName#>] ='%s')";
            FSQLCommands[79] = "INSERT INTO [FieldLookup] ([<#FeatureName#>],[<#FieldName#>]) VALUES('%s','%s')";
            FSQLCommands[80] = "INSERT INTO [GFeatures] ([<#FeatureName#>],[GeometryType],  [PrimaryGeometryFieldName],[<#FeatureDescription#>]) VALUES('%s',%d,'%s','')";
            FSQLCommands[81] = "INSERT INTO [GCoordSystem] VALUES(%s,2,NULL,'Default',0, 1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1, 0,NULL,0,21,6378137,298.257223563011,0,NULL,NULL,NULL,NULL, NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL, NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL, NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL, NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL, NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL, NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL, NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL, NULL,NULL,NULL,NULL,NULL,NULL,NULL)";
            FSQLCommands[82] = "INSERT INTO [GFieldMapping] ([TABLE_NAME],[COLUMN_NAME],[DATA_TYPE],[DATA_SUBTYPE], [CSGUID],[AUTOINCREMENT],[NATIVE_GEOMETRY],[NATIVE_SRID]) VALUES('%s','%s',%d,%s,%s,%s,%s,%s)";
            FSQLCommands[83] = "SET IDENTITY_INSERT %s ON INSERT INTO %s ( <#GDO_ID#> ) VALUES ( %d ) SET IDENTITY_INSERT %s OFF";
            FSQLCommands[84] = "SELECT @@IDENTITY AS '<#GDO_ID#>'";
            FSQLCommands[85] = "INSERT INTO %s ( %s ) VALUES ( %s ) %s";
            FSQLCommands[86] = "SET IDENTITY_INSERT %s ON INSERT %s (%s) VALUES (%s) SET IDENTITY_INSERT %s OFF";
            // Templates 87 to 94 drop, add or widen columns, and macroTableAlter picks one by
            // field type.
            FSQLCommands[87] = "ALTER TABLE %s <#DROP COLUMN#> <#QUOTE LEFT#>%s<#QUOTE RIGHT#>";
            FSQLCommands[88] = "ALTER TABLE %s ADD [%s] <#VARCHAR#>(%d)";
            FSQLCommands[89] = "ALTER TABLE %s <#ALTER#> [%s] <#VARCHAR_LEN#> <#VARCHAR#>(%d)";
            FSQLCommands[90] = "ALTER TABLE %s ADD [%s] <#DATE#>";
            FSQLCommands[91] = "ALTER TABLE %s ADD [%s] <#BIT#>";
            FSQLCommands[92] = "ALTER TABLE %s ADD [%s] <#INTEGER#>";
            FSQLCommands[93] = "ALTER TABLE %s ADD %s <#BIGINT#>";
            FSQLCommands[94] = "ALTER TABLE %s ADD [%s] <#DOUBLE#>";
            // Templates 95 to 97 are filter fragments. Template 95 gives column=value, and 96
            // gives an inclusive range that GetShape fills with GIS_UID from 1200 to 1700 for uid
            // 1200.
            FSQLCommands[95] = "%s=%d";
            FSQLCommands[96] = "(%s>=%d) and (%s<=%d)";
            FSQLCommands[97] = "      <#G_TABLE_CATALOG#>='%s'  AND <#G_TABLE_SCHEMA#>='%s'  AND <#G_TABLE_NAME#>='%s'";
            // Templates 98 to 120 are single tokens or column names, so getCmd returns their
            // dialect value. Template 98 is parsed with StrToInt as the maximum column name
            // length, and callers fall back to 16 when that fails.
            FSQLCommands[98] = "<#MAX_NAMELENGTH#>";
            FSQLCommands[99] = "<#XMIN#>";
            FSQLCommands[100] = "<#YMIN#>";
            FSQLCommands[101] = "<#XMAX#>";
            FSQLCommands[102] = "<#YMAX#>";
            FSQLCommands[103] = "<#SHAPETYPE#>";
            FSQLCommands[104] = "GEOMETRYTYPE";
            FSQLCommands[105] = "<#geometrycolumn#>";
            FSQLCommands[106] = "<#FieldName#>";
            FSQLCommands[107] = "<#FeatureName#>";
            FSQLCommands[108] = "<#LASTUID#>";
            FSQLCommands[109] = "<#GDO_ID#>";
            FSQLCommands[110] = "<#GEOMETRY#>";
            FSQLCommands[111] = "<#GEOMETRY_SPA#>";
            FSQLCommands[112] = "<#NATIVE_GEOMETRY#>";
            FSQLCommands[113] = "<#NATIVE_SRID#>";
            FSQLCommands[114] = "<#GVALUE#>";
            FSQLCommands[115] = "<#GPARAMETER#>";
            FSQLCommands[116] = "<#GCOORDSYSTEMGUID#>";
            FSQLCommands[117] = "<#GEO#>";
            FSQLCommands[118] = "SRID";
            FSQLCommands[119] = "name";
            FSQLCommands[120] = "typename";

            // Templates 121 to 133 create indexes. Template 122 builds a spatial index with an
            // explicit bounding box, which SQL Server requires for geometry columns, and 123
            // builds one without a box for geography.
            FSQLCommands[121] = "CREATE UNIQUE INDEX [<#IDX_#><#UID_#>%s] ON %s ([<#GEO_GID#>])";
            FSQLCommands[122] = "CREATE SPATIAL INDEX %s_%s_sindx ON %s( %s ) WITH ( BOUNDING_BOX = ( %s, %s, %s, %s ) )";
            FSQLCommands[123] = "CREATE SPATIAL INDEX %s_%s_sindx ON %s( %s ) ";
            FSQLCommands[124] = "CREATE UNIQUE INDEX [<#IDX_#>GFeatures] ON [GFeatures] ([<#FeatureName#>])";
            FSQLCommands[125] = "CREATE UNIQUE INDEX [<#IDX_#>AttributeProperties] ON [AttributeProperties] ([IndexID])";
            FSQLCommands[126] = "CREATE UNIQUE INDEX [<#IDX_#>GeometryProperties] ON [GeometryProperties] ([IndexID])";
            FSQLCommands[127] = "CREATE UNIQUE INDEX [<#IDX_#>FieldLookup] ON [FieldLookup] ([IndexID])";
            FSQLCommands[128] = "CREATE UNIQUE INDEX [<#IDX_#>GCoordSystem] ON [GCoordSystem] ([CSGUID])";
            FSQLCommands[129] = "CREATE UNIQUE INDEX [<#IDX_#>GAliasTable] ON [GAliasTable] ([TableType])";
            FSQLCommands[130] = "CREATE UNIQUE INDEX [<#IDX_#>GParameters] ON [GParameters] ([GPARAMETER])";
            FSQLCommands[132] = "CREATE UNIQUE INDEX [<#IDX_#>ModificationLog] ON [ModificationLog] ([ModificationNumber])";
            FSQLCommands[133] = "CREATE UNIQUE INDEX [<#IDX_#>ModifiedTables] ON [ModifiedTables] ([ModifiedTableID])";

            // Template 134 is a line-separated list of the uid column and both geometry column
            // names. macroQueryStructure loads it into a sorted string list to mark those columns
            // as internal.
            FSQLCommands[134] = "<#GDO_ID#>\r\n<#GEOMETRY_SPA#>\r\n<#GEOMETRY#>";

            finalizeCommandList();
        }

        /// <summary>
        /// Adds the geometry column, geometry type, SRID and geometry relationship keys to the
        /// inherited list of accepted extra SQL parameters; macroParseConfig reads these settings.
        /// </summary>
        internal protected override void prepareParametersExList()
        {
            base.prepareParametersExList(); 
            SQLParametersEx.Add("GeometryColumn");
            SQLParametersEx.Add("GeometryType");
            SQLParametersEx.Add("Srid");
            SQLParametersEx.Add("GeometryRelationships");
        }

        /// <summary>
        /// Reads the shape at the current row of _cursor. It gets the uid and lets the provider
        /// decode the geometry into the cursor's current shape. For text layers it copies the label
        /// text and rotation into the GM_LABEL fields unless shape parameters are ignored, then
        /// replaces the shape with what getEdited returns for it.
        /// </summary>
        internal protected void readShape(int _cursor)
        {
            int iUID = VarToInt32(sqlQueryGetGEOUID(_cursor));
            DRAROVEL_ShapeType shapeType = DRAROVEL_ShapeType.Unknown;

            // The shape type is passed as Unknown, which leaves the provider to decide it from the
            // stored geometry.
            sqlQueryGetGeometry(iUID, shapeType, _cursor);

            if (cursorSql[_cursor].currShape != null && hasText && !IgnoreShapeParams)
            {
                cursorSql[_cursor].currShape.SetField("GM_LABEL", cursorSql[_cursor].currShape.Params.Labels.Value);
                cursorSql[_cursor].currShape.SetField("GM_LABEL_ANGLE", cursorSql[_cursor].currShape.Params.Labels.Rotate);
            }
            cursorSql[_cursor].currShape = getEdited(cursorSql[_cursor].currShape);
        }

        /// <summary>
        /// Resolves the &lt;#...#&gt; dialect tokens in a template by passing it to
        /// __Global.TemplateProducer with the current dialect list. macroGetMetadata uses this for
        /// queries it builds inline before the command list is rebuilt.
        /// </summary>
        internal protected string prepareCommand(string _sqlCmd)
        {
            return __Global.TemplateProducer(_sqlCmd, FSQLDialectList, null, false );
        }

        /// <summary>
        /// Returns the uid column name for use in SQL. _id 0 gives the bare name, _id 1 prefixes it
        /// with the alias token from template 117 and a dot (for example &lt;alias&gt;.GDO_ID), and
        /// any other value gives null.
        /// </summary>
        internal protected string getCmdGEOUID(int _id)
        {
            string result ;
            if (_id == 0)
                result = FIndexColumn;
            else if (_id == 1)
                result = getCmd(117) + "." + FIndexColumn;
            else
                result = null;
            return result;
        }
        /// <summary>
        /// These helpers return single-token templates used as result column names: 104 for
        /// GeometryType, 99 for XMIN and 100 for YMIN.
        /// </summary>
        internal protected string getCmdSHAPETYPE()
        {
            string result = getCmd(104);
            return result;
        }
        internal protected string getCmdXMIN()
        {
            string result = getCmd(99);
            return result;
        }
        internal protected string getCmdYMIN()
        {
            string result = getCmd(100);
            return result;
        }
        /// <summary>
        /// Follows the getCmdGEOUID pattern for the binary geometry column token: 0 gives the bare
        /// name, 1 the alias-qualified name, and anything else null.
        /// </summary>
        internal protected string getCmdGEOMETRY(int _id)
        {
            string result ;
            if (_id == 0)
                result = getCmd(110);
            else if (_id == 1)
                result = getCmd(117) + "." + getCmd(110);
            else
                result = null;
            return result;
        }

        /// <summary>
        /// Builds an insert under IDENTITY_INSERT (template 86) that lists the uid column, every
        /// field whose Flags include the bit of value 2, the binary geometry column and the native
        /// column, each paired with its parameter in the same order. The table name is passed three
        /// times because the template turns IDENTITY_INSERT on, inserts and turns it off again. The
        /// builders are released in finally.
        /// </summary>
        internal protected string prepareAppendParams(string _table)
        {
            System.Text.StringBuilder fld = new System.Text.StringBuilder();
            System.Text.StringBuilder par = new System.Text.StringBuilder();

            try
            {
                int i;

                fld.Append(safeName(FIndexColumn));
                par.Append(safeParam(FIndexColumn));
                for (i = 0; i < Fields.Count; i++)
                {
                    // Fields without the bit of value 2 are left out of both lists, which keeps
                    // the column names and parameter names aligned.
                    if (0 == (FieldInfo(i).Flags & 2))
                        continue;
                    fld.Append(',');
                    fld.Append(safeName(FieldInfo(i).ExportName));
                    par.Append(',');
                    par.Append(safeParam(FieldInfo(i).ExportName));
                }

                fld.Append(',');
                fld.Append(safeName(FGeometryColumn));
                par.Append(',');
                par.Append(safeParam(FGeometryColumn));

                fld.Append(',');
                fld.Append(safeName(FGeometryColumnNative));
                par.Append(',');
                par.Append(safeParam(FGeometryColumnNative));

                return Format(getCmd(86),
                        new object[] { _table, _table, fld.ToString(), par.ToString(), _table });

            }
            finally
            {
                FreeObject(ref par);
                FreeObject(ref fld);
            }
        }

        /// <summary>
        /// Builds a full update (template 76) that sets both geometry columns and every field whose
        /// Flags include the bit of value 1. The WHERE clause compares _column with its own
        /// parameter, so the caller also binds the key value as a parameter.
        /// </summary>
        internal protected string prepareUpdateParams(string _table, string _column)
        {
            int i;
            System.Text.StringBuilder par = new System.Text.StringBuilder();

            try
            {
                // The geometry assignments come first, each followed by a comma, so the field
                // assignments can follow directly.
                par.Append(FGeometryColumn + "=");
                par.Append(safeParam(FGeometryColumn));
                par.Append(',');

                par.Append(FGeometryColumnNative + "=");
                par.Append(safeParam(FGeometryColumnNative));
                par.Append(',');

                for (i = 0; i < Fields.Count; i++)
                {
                    if (0 == (FieldInfo(i).Flags & 1))
                        continue;
                    par.Append(FieldInfo(i).ExportName);
                    par.Append('=');
                    par.Append(safeParam(FieldInfo(i).ExportName));
                    if (i < (Fields.Count - 1))
                        par.Append(',');
                }
                return Format(getCmd(76),
                    new object[] { _table, par.ToString(), _column, safeParam(_column) });
            }
            finally
            {
                FreeObject(ref par);
            }
        }

        /// <summary>
        /// Builds the update for one shape. The SET list holds only the fields that have the bit of
        /// value 2 and that the shape reports as modified, plus the native geometry column unless
        /// _skipGeom is set, and the uid goes into the WHERE clause as a literal. Commas go only
        /// between items, so with field A modified, field B unchanged and the geometry changed, the
        /// list holds A and the native column.
        /// </summary>
        internal protected string macroPrepareUpdateCmd(DRAROVEL_Shape _shp, bool _skipFields, bool _skipGeom,
                                       string _table, string _uidCol)
        {
            int i;
            System.Text.StringBuilder par = new System.Text.StringBuilder();
            
            try
            {
                if (!_skipFields)
                {
                    for (i = 0; i < Fields.Count; i++)
                    {
                        if (0 == (FieldInfo(i).Flags & 2))
                            continue;

                        if (!_shp.IsFieldModifiedEx(i))
                            continue;

                        if (par.Length > 0)
                            par.Append(',');
                        par.Append(safeName(FieldInfo(i).ExportName));
                        par.Append('=');
                        par.Append(safeParam(FieldInfo(i).ExportName));
                    }

                }

                if (!_skipGeom)
                {
                    if (par.Length > 0)
                        par.Append(',');
                    par.Append(safeName(FGeometryColumnNative));
                    par.Append('=');
                    par.Append(safeParam(FGeometryColumnNative));
                }

                return Format(getCmd(76),
                    new object[] { _table, par.ToString(), _uidCol, IntToStr(_shp.Uid) });
            }
            finally
            {
                FreeObject(ref par);
            }
        }

        /// <summary>
        /// Returns SELECT * FROM _table, and adds WHERE _filter when the filter is not empty.
        /// </summary>
        internal protected string prepareSelectCommand(string _table, string _filter)
        {
            string result;

            if (!IsStringEmpty(_filter))
                result = Format(getCmd(38), new object[] { _table, _filter });
            else
                result = Format(getCmd(37), new object[] { _table });

            return result;
        }

        /// <summary>
        /// Returns the uid equality fragment from template 95, for example GDO_ID=15 for uid 15.
        /// </summary>
        internal protected string prepareFilterUid(long _uid)
        {
            string result = Format(getCmd(95), new object[] { FIndexColumn, _uid });
            return result;
        }

        #region Database handling

        /// <summary>
        /// Opens the connection. The configuration is parsed first because that step sets the SQL
        /// dialect, builds the command list and initializes oGisDb, all of which the connect call
        /// needs. A connection failure is rethrown as a layer error that carries the driver message
        /// together with the table name, or with the path from GetSafeSQLPath when a path is set.
        /// </summary>
        internal protected override void macroConnect()
        {
            initializeConnect(false);
            macroParseConfig();
            try
            {
                oGisDb.sqlConnect(oGisDb.sqlBaseFolder(this), FSQLParameters);
            }
            catch (Exception ex)
            {
                if (IsStringEmpty(Path))
                    throw new EGIS_Exception(_rsrc(GIS_RS_ERR_LAYERSQLERROR),
                                             Format("%s; %s", new object[] { Table, ex.Message }), 0);
                else
                    throw new EGIS_Exception(_rsrc(GIS_RS_ERR_LAYERSQLERROR),
                                 Format("%s; %s", new object[] { __Global.GetSafeSQLPath(Path), ex.Message }), 0);
            }
        }

        /// <summary>
        /// Closes query cursors 0 and 1 and write channels 0 and 1 before disconnecting. Cursors
        /// above 1 are closed through cursorClose.
        /// </summary>
        internal protected override void macroDisconnect()
        {
            int i;

            for (i = 0; i <= 1; i++)
                oGisDb.sqlQueryClose(i);

            oGisDb.sqlTableClose(0);
            oGisDb.sqlTableClose(1);

            oGisDb.sqlDisconnect();
        }

        /// <summary>
        /// Starts a global update transaction and resets lastUid, so the first import insert asks
        /// the database for the next uid.
        /// </summary>
        internal protected override void macroUpdateStart()
        {
            lastUid = -1;

            oGisDb.sqlTransactGlobalUpdateStart();
        }

        /// <summary>
        /// Closes both write channels before committing the global update transaction.
        /// </summary>
        internal protected override void macroUpdateEnd()
        {
            oGisDb.sqlTableClose(0);
            oGisDb.sqlTableClose(1);

            oGisDb.sqlTransactGlobalUpdateCommit();
        }

        /// <summary>
        /// Creates the metadata tables, their seed rows and the cast functions inside a restructure
        /// transaction; read-only layers skip this. Each statement has its own empty catch, so an
        /// existing table does not stop the rest. Seed rows sit in the same try block as their
        /// CREATE TABLE, so they are inserted only when that table was newly created.
        /// </summary>
        internal protected virtual void macroMasterCreate()
        {
            if (IsReadOnly) return;

            oGisDb.sqlTransactRestructStart();
            try
            {
                try
                {
                    oGisDb.sqlExec(getCmd(0));
                }
                catch (Exception) { }            
                try
                {
                    // FieldLookup is created before GeometryProperties because the
                    // GeometryProperties foreign key refers to it.
                    oGisDb.sqlExec(getCmd(3));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(1));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(2));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(4));
                }
                catch (Exception) { }            
                try
                {
                    // GAliasTable maps each logical table type to the physical table name used by
                    // this layer.
                    oGisDb.sqlExec(getCmd(5));

                    string tbl = "GAliasTable";
                    string colums = "TableType, TableName";

                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'INGRFeatures','GFeatures'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'INGRFieldLookup','FieldLookup'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'INGRAttributeProperties','AttributeProperties'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'INGRGeometryProperties','GeometryProperties'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'INGRDictionaryProperties','GDictionaryProperties'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'INGRPickLists','GPickLists'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'GADOFieldMapping','GFieldMapping'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'GCoordSystemTable','GCoordSystem'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'GIndexColumns','GIndexColumns'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'GModifications','ModificationLog'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'GModifiedTables','ModifiedTables'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'GParameters','GParameters'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'GQueue','GQueue'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'GTileIndexes','GTileIndexes'", "" }));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(8));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(9));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(10));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(11));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(6));

                    // A new random GUID is stored as DefaultCoordinateSystem whenever the
                    // GParameters table is first created.
                    Guid gNew = Guid.NewGuid();

                    string tbl = "GParameters";
                    string colums = "GPARAMETER, GVALUE";

                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'DefaultCoordinateSystem','" + gNew.ToString() + "'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'DefaultNativeGeometrySrid','0'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'TypeForBinaryStorage','image'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'TypeForDateTimeStorage','datetime'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'TypeForGeometryStorage','image'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'TypeForGUIDStorage','uniqueidentifier'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'TypeForMemoStorage','ntext'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'TypeForNativeGeometryStorage','geometry'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'TypeForTextStorage','nvarchar'", "" }));
                    // The coordinate bounds -2147483648 and 2147483647 seeded here are the same
                    // values that isExtentUndefined treats as an undefined extent.
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'XLowerBound','-2147483648'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'XUpperBound','2147483647'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'YLowerBound','-2147483648'", "" }));
                    oGisDb.sqlExec(Format(getCmd(85), new object[] { tbl, colums, "'YUpperBound','2147483647'", "" }));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(7));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(12));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(13));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(14));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(15));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(getCmd(16));
                }
                catch (Exception) { }
            }
            finally
            {
                // The restructure transaction is committed in finally, so statements that
                // succeeded are kept even when later ones fail.
                oGisDb.sqlTransactRestructCommit();
            }
        }

        /// <summary>
        /// This method does nothing in this class, so the calls from macroTableCreate,
        /// ImportLayerEx, MergeLayerEx and SaveData have no effect unless a derived class overrides
        /// it.
        /// </summary>
        internal protected override void macroMasterUpdate(DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                                           string _name, DRAROVEL_DimensionType _dim)
        {
        }

        /// <summary>
        /// Creates the feature table and its two geometry triggers, then adds the metadata rows
        /// that describe its uid and geometry columns, and finally makes sure the coordinate system
        /// row referenced by the geometry column exists. The uid and binary geometry column names
        /// are reset to their default tokens, while the native column name and type are the values
        /// macroParseConfig set. Read-only layers skip all of this.
        /// </summary>
        internal protected virtual void macroTableCreate(DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type)
        {
            int iType, iStorageType;
            string indexColumn, geometryColumn, sNewGUID;

            if (IsReadOnly)
                return;

            indexColumn = getCmd(109);
            geometryColumn = getCmd(110);

            // Fixed coordinate system GUID literal, already quoted for use in SQL. It is written
            // to GeometryProperties and GFieldMapping and then looked up in GCoordSystem.
            sNewGUID = "'{090EBEC3-B278-4920-ACEE-1DAC2A55DCAF}'";

            FIndexColumn = indexColumn;
            FGeometryColumn = geometryColumn;
            nameGeometryTable = this.Table;

            // Maps the shape type to the GeometryType code stored in the metadata. Any other type,
            // including Unknown, is stored as polygon (2), and every branch uses storage type 32.
            switch (_type)
            {
                case DRAROVEL_ShapeType.Point:
                    iType = 10; // sqlShapePointNum
                    iStorageType = 32; // sqlColumnBLOB
                    break;
                case DRAROVEL_ShapeType.MultiPoint:
                    iType = 3; // sqlShapeMultiPointNum
                    iStorageType = 32; // sqlColumnBLOB
                    break;
                case DRAROVEL_ShapeType.Arc:
                    iType = 1; // sqlShapeArcNum
                    iStorageType = 32; // SQLColumnBLOB
                    break;
                case DRAROVEL_ShapeType.Polygon:
                    iType = 2; // sqlShapePolygonNum
                    iStorageType = 32; // SQLColumnBLOB
                    break;
                default:
                    iType = 2; // unknown = polygon
                    iStorageType = 32;
                    break;
            }

            oGisDb.sqlTransactRestructStart();
            try
            {
                // The table and both triggers are created inside the restructure transaction. A
                // failure here propagates after finally has committed.
                oGisDb.sqlExec(Format(getCmd(17), new object[] { Table, nameGeometryType, strName }));
                oGisDb.sqlExec(Format(getCmd(18), new object[] { strSchema, strName, FGeometryColumnNative, strSchema, strName, FGeometryColumnNative, FGeometryColumn }));
                oGisDb.sqlExec(Format(getCmd(19), new object[] { strSchema, strName, FGeometryColumnNative, strSchema, strName, FGeometryColumnNative, FGeometryColumn, strName, FGeometryColumn, FIndexColumn, strName, FIndexColumn, FGeometryColumn }));
                // Registers the uid column as a key field and the geometry column as the primary
                // geometry, together with its native column and SRID. If any of these inserts
                // fails, macroMasterUpdate is called and no error is raised.
                try
                {
                    oGisDb.sqlExec(Format(getCmd(79), new object[] { sqlLiteral(strName), sqlLiteral(indexColumn) }));
                    oGisDb.sqlExec(Format(getCmd(78), new object[] { 1, "General Number", 4, 1, 0, sqlLiteral(strName), sqlLiteral(indexColumn) }));
                    // The uid column is marked as auto-increment in GFieldMapping.
                    oGisDb.sqlExec(Format(getCmd(82), new object[] { sqlLiteral(strName), sqlLiteral(indexColumn), 4, "NULL", "NULL", '1', "NULL", "NULL" }));

                    oGisDb.sqlExec(Format(getCmd(79), new object[] { sqlLiteral(strName), sqlLiteral(geometryColumn) }));
                    oGisDb.sqlExec(Format(getCmd(77), new object[] { 1, iType, sNewGUID, sqlLiteral(strName), sqlLiteral(geometryColumn) }));
                    oGisDb.sqlExec(Format(getCmd(80), new object[] { sqlLiteral(strName), iType, sqlLiteral(geometryColumn) }));
                    // The native column name is written as a quoted literal and FSrid is written
                    // as is, so NATIVE_SRID receives the configured SRID string, which is '0' by
                    // default.
                    oGisDb.sqlExec(Format(getCmd(82), new object[] { sqlLiteral(strName), sqlLiteral(geometryColumn), iStorageType, IntToStr(iType), sNewGUID, "NULL", "'" + sqlLiteral(FGeometryColumnNative) + "'", FSrid }));
                }
                catch (Exception) { macroMasterUpdate(_extent, _type, "", DefaultDimension); }
            }
            finally
            {
                oGisDb.sqlTransactRestructCommit();
            }

            // Looks up the coordinate system GUID and inserts a default GCoordSystem row (template
            // 81) only when none exists. Errors close the query and are not raised.
            oGisDb.sqlQueryOpen(Format(getCmd(45), new object[] { sNewGUID }), 0);

            try
            {
                if (oGisDb.sqlQueryEof(0))
                {
                    oGisDb.sqlQueryClose(0);
                    oGisDb.sqlExec(Format(getCmd(81), new object[] { sNewGUID }));
                }
            }
            catch (Exception)
            {
                oGisDb.sqlQueryClose(0);
            }
        }

        /// <summary>
        /// Brings the table columns in line with _layer's field list inside a restructure
        /// transaction. Temporary fields are skipped, and deleted fields are dropped along with
        /// their metadata. Unsaved fields, and every field of a different layer, are added and
        /// registered, while saved fields of this layer may be widened. Export names are first
        /// trimmed to the dialect's maximum name length, or 16 when that cannot be read.
        /// </summary>
        internal protected override void macroTableAlter(DRAROVEL_LayerVector _layer)
        {
            if (IsReadOnly)
                return;

            int i, iNamePx;
            DRAROVEL_FieldInfo fldInfo;
            string fldName;
            int maxNameLen;

            // The read query and write channel 0 are closed before the table structure is changed.
            oGisDb.sqlQueryClose(0);
            oGisDb.sqlTableClose(0);

            try
            {
                maxNameLen = StrToInt(getCmd(98));
            }
            catch (Exception)
            {
                maxNameLen = 16;
            }

            _layer.PrepareExportFieldNames(maxNameLen, !ReferenceEquals(this, _layer));

            string tbl ;

            // Columns go to the feature table named in the metadata when it is known, otherwise to
            // the qualified table.
            if (IsStringEmpty(nameGeometryTable))
                tbl = this.Table;
            else
                tbl = nameGeometryTable;

            oGisDb.sqlTransactRestructStart();
            try
            {

                for (i = 0; i < _layer.Fields.Count; i++)
                {
                    fldInfo = _layer.FieldInfo(i);
                    fldName = fldInfo.ExportName;

                    // Length budget for renamed columns: the name length plus two, capped at
                    // maxNameLen, with a null name counting as 0. For POPULATION with a limit of
                    // 16 the budget is 12.
                    iNamePx = Min((fldName?.Length ?? 0) + 2, maxNameLen);

                    if (fldInfo.Temporary)
                        continue; 
                    else if (fldInfo.Deleted)
                    {
                        try
                        {
                            oGisDb.sqlExec(Format(getCmd(87), new object[] { tbl, fldName }));
                        }
                        catch (Exception) { }
                        deleteFieldMetadata(fldName);
                    }
                    else if (!fldInfo.Saved || !ReferenceEquals(_layer, this))
                    {
                        // The uid column already exists in the table, so the field is only marked
                        // unsaved and takes over its name and sizes.
                        if (fldInfo.IsUID && (fldName == FIndexColumn))
                        {
                            fldInfo.Saved = false;
                            fldInfo.ExportName = fldName;
                            fldInfo.Name = fldInfo.ExportName;
                            fldInfo.Width = fldInfo.NewWidth;
                            fldInfo.Decimal = fldInfo.NewDecimal;
                        }
                        else
                        {
                            // Tries up to 256 names. When adding the column fails, the name
                            // becomes its first iNamePx-2 characters plus a two-digit hexadecimal
                            // counter and the add is retried, so POPULATION becomes POPULATION00
                            // and then POPULATION01. After the failure with counter 255, the
                            // exception is rethrown.
                            for (int cnt = 0; cnt <= 255; cnt++)
                            {
                                try
                                {
                                    switch (fldInfo.FieldType)
                                    {
                                        case DRAROVEL_FieldType.String:
                                            oGisDb.sqlExec(Format(getCmd(88), new object[] { tbl, sqlBracketName(fldName), fldInfo.NewWidth }));
                                            registerFieldMetadata(fldName, fldInfo.FieldType);
                                            break;

                                        case DRAROVEL_FieldType.Date:
                                            oGisDb.sqlExec(Format(getCmd(90), new object[] { tbl, sqlBracketName(fldName) }));
                                            registerFieldMetadata(fldName, fldInfo.FieldType);
                                            break;

                                        case DRAROVEL_FieldType.Boolean:
                                            oGisDb.sqlExec(Format(getCmd(91), new object[] { tbl, sqlBracketName(fldName) }));
                                            registerFieldMetadata(fldName, fldInfo.FieldType);
                                            break;

                                        case DRAROVEL_FieldType.Number:
                                            // Integer numbers of width up to 6 become INTEGER
                                            // columns. Wider integers and numbers with decimals
                                            // become DOUBLE columns registered as Float, so a
                                            // width-8 integer is stored as a double.
                                            if (fldInfo.NewDecimal == 0)
                                            {
                                                if (fldInfo.Width <= 6)
                                                {
                                                    oGisDb.sqlExec(Format(getCmd(92), new object[] { tbl, sqlBracketName(fldName) }));
                                                    registerFieldMetadata(fldName, DRAROVEL_FieldType.Number);
                                                }
                                                else
                                                {
                                                    oGisDb.sqlExec(Format(getCmd(94), new object[] { tbl, sqlBracketName(fldName) }));
                                                    registerFieldMetadata(fldName, DRAROVEL_FieldType.Float);
                                                }
                                            }
                                            else
                                            {
                                                oGisDb.sqlExec(Format(getCmd(94), new object[] { tbl, sqlBracketName(fldName) }));
                                                registerFieldMetadata(fldName, DRAROVEL_FieldType.Float);
                                            }
                                            break;

                                        case DRAROVEL_FieldType.Float:
                                            oGisDb.sqlExec(Format(getCmd(94), new object[] { tbl, sqlBracketName(fldName) }));
                                            registerFieldMetadata(fldName, fldInfo.FieldType);
                                            break;

                                        default:
                                            // Other field types raise a wrong-field error. The
                                            // surrounding catch handles it like any other failed
                                            // add, renaming the field and retrying until the
                                            // counter runs out.
                                            throw new EGIS_Exception(_rsrc(GIS_RS_ERR_WRONGFIELD), "", 0);
                                    }
                                    // Leaves the retry loop after the first successful add.
                                    break;
                                }
                                catch (Exception)
                                {
                                    fldName = Format("%s%.2x", new object[] { Copy(fldName, 0, iNamePx - 2), cnt });
                                    if (cnt == 255)
                                        throw;
                                }
                            }
                            // The final, possibly renamed, column name becomes the field's export
                            // and display name, and the pending width and decimals become current.
                            fldInfo.Saved = true;
                            fldInfo.ExportName = fldName;
                            fldInfo.Name = fldInfo.ExportName;

                            fldInfo.Width = fldInfo.NewWidth;
                            fldInfo.Decimal = fldInfo.NewDecimal;
                        }
                    }
                    else
                    {
                        // For saved fields of this layer, a pending rename is discarded and the
                        // existing column name is kept.
                        if (fldInfo.NewName != fldInfo.Name)
                        {
                            fldInfo.NewName = fldInfo.Name;
                            fldInfo.ExportName = fldInfo.Name;
                        }

                        // String columns are widened in place when the requested width differs,
                        // except for width 1999. If the change fails, the pending width falls back
                        // to the current width.
                        if ((fldInfo.FieldType == DRAROVEL_FieldType.String) && (fldInfo.Width != 1999) &&
                            (fldInfo.NewWidth != fldInfo.Width))
                        {
                            try
                            {
                                oGisDb.sqlExec(Format(getCmd(89), new object[] { tbl, sqlBracketName(fldName), fldInfo.NewWidth }));
                            }
                            catch (Exception)
                            {
                                fldInfo.NewWidth = fldInfo.Width;
                            }
                        }
                    }
                }

            }
            finally
            {
                oGisDb.sqlTransactRestructCommit();
            }
        }

        /// <summary>
        /// Drops the feature table, then deletes its GeometryProperties, AttributeProperties,
        /// FieldLookup, GFeatures and GFieldMapping rows by feature name. Each statement ignores
        /// its own failure, so dropping a table that does not exist still clears the metadata.
        /// </summary>
        internal protected override void macroTableDrop()
        {
            if (IsReadOnly)
                return;

            oGisDb.sqlTransactRestructStart();
            try
            {
                try
                {
                    oGisDb.sqlExec(Format(getCmd(21), new object[] { this.Table }));
                }
                catch (Exception) { }            
                try
                {
                    // The property tables are cleared before FieldLookup because their deletes
                    // find their rows through FieldLookup index ids.
                    oGisDb.sqlExec(Format(getCmd(63), new object[] { sqlLiteral(strName) }));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(Format(getCmd(64), new object[] { sqlLiteral(strName) }));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(Format(getCmd(65), new object[] { sqlLiteral(strName) }));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(Format(getCmd(66), new object[] { sqlLiteral(strName) }));
                }
                catch (Exception) { }            
                try
                {
                    oGisDb.sqlExec(Format(getCmd(67), new object[] { sqlLiteral(strName) }));
                }
                catch (Exception) { }
            }
            finally
            {
                oGisDb.sqlTransactRestructCommit();
            }
        }

        /// <summary>
        /// Declares the parameters of write channel _id for an append. The uid is an Integer of
        /// size 8, each field with the bit of value 2 gets a type derived from its field type, and
        /// both geometry columns are Blob with size -1. The order matches the column list of
        /// prepareAppendParams.
        /// </summary>
        internal protected void macroAppendParams(int _id, string _table)
        {
            int i, size, dec;
            DRAROVEL_DataType dt;
            string par;

            oGisDb.sqlTableCreateParam(_id, safeParam(FIndexColumn), DRAROVEL_DataType.Integer, DRAROVEL_SubDataType.Unknown, 8);
            for (i = 0; i < Fields.Count; i++)
            {
                if (0 == (FieldInfo(i).Flags & 2))
                    continue;
                par = safeParam(FieldInfo(i).ExportName);
                // The field width is passed as the parameter size.
                dec = FieldInfo(i).Width;
                switch (FieldInfo(i).FieldType)
                {
                    case DRAROVEL_FieldType.String: dt = DRAROVEL_DataType.String;
                        break;
                    // Numbers without decimals map to Integer up to width 9 and to LargeInt above
                    // that, so width 10 gives LargeInt. Numbers with decimals map to Float.
                    case DRAROVEL_FieldType.Number:
                        {
                            if (FieldInfo(i).NewDecimal == 0)
                            {
                                if (FieldInfo(i).Width <= 9)
                                    dt = DRAROVEL_DataType.Integer;
                                else
                                    dt = DRAROVEL_DataType.LargeInt;
                            }
                            else
                                dt = DRAROVEL_DataType.Float;
                            break;
                        }

                    case DRAROVEL_FieldType.Float: dt = DRAROVEL_DataType.Float;
                        break;
                    case DRAROVEL_FieldType.Boolean: dt = DRAROVEL_DataType.Boolean;
                        break;
                    case DRAROVEL_FieldType.Date: dt = DRAROVEL_DataType.DateTime;
                        break;
                    default: dt = DRAROVEL_DataType.String; break;
                }
                oGisDb.sqlTableCreateParam(_id, par, dt, DRAROVEL_SubDataType.Unknown, dec);
            }

            oGisDb.sqlTableCreateParam(_id, safeParam(FGeometryColumn), DRAROVEL_DataType.Blob, DRAROVEL_SubDataType.Unknown, -1);
            oGisDb.sqlTableCreateParam(_id, safeParam(FGeometryColumnNative), DRAROVEL_DataType.Blob, DRAROVEL_SubDataType.Unknown, -1);
        }

        /// <summary>
        /// Opens write channel _id with the command from macroPrepareUpdateCmd. It then declares
        /// parameters for the same fields (flagged with the bit of value 2 and modified), followed
        /// by both geometry columns unless _skipGeom is set.
        /// </summary>
        internal protected void macroTableUpdate(int _id, DRAROVEL_Shape _shp, bool _skipFields, bool _skipGeom, string _table, string _uidCol)
        {
            oGisDb.sqlTableOpenWrite(_id, macroPrepareUpdateCmd(_shp, _skipFields, _skipGeom, _table, _uidCol));
            if (!_skipFields)
            {
                int i, size, dec;
                DRAROVEL_DataType dt;
                string par;

                for (i = 0; i < Fields.Count; i++)
                {
                    if (0 == (FieldInfo(i).Flags & 2))
                        continue;

                    if (!_shp.IsFieldModifiedEx(i))
                        continue;

                    par = safeParam(FieldInfo(i).ExportName);
                    dec = FieldInfo(i).Width;
                    switch (FieldInfo(i).FieldType)
                    {
                        case DRAROVEL_FieldType.String: dt = DRAROVEL_DataType.String;
                            break;
                        case DRAROVEL_FieldType.Number:
                            {
                                if (FieldInfo(i).NewDecimal == 0)
                                {
                                    if (FieldInfo(i).Width <= 9)
                                        dt = DRAROVEL_DataType.Integer;
                                    else
                                        dt = DRAROVEL_DataType.LargeInt;
                                }
                                else
                                    dt = DRAROVEL_DataType.Float;
                                break;
                            }

                        case DRAROVEL_FieldType.Float: dt = DRAROVEL_DataType.Float;
                            break;
                        case DRAROVEL_FieldType.Boolean: dt = DRAROVEL_DataType.Boolean;
                            break;
                        case DRAROVEL_FieldType.Date: dt = DRAROVEL_DataType.DateTime;
                            break;
                        default: dt = DRAROVEL_DataType.String; break;
                    }
                    oGisDb.sqlTableCreateParam(_id, par, dt, DRAROVEL_SubDataType.Unknown, dec);
                }
            }

            if (!_skipGeom)
            {
                oGisDb.sqlTableCreateParam(_id, safeParam(FGeometryColumn), DRAROVEL_DataType.Blob, DRAROVEL_SubDataType.Unknown, -1);
                oGisDb.sqlTableCreateParam(_id, safeParam(FGeometryColumnNative), DRAROVEL_DataType.Blob, DRAROVEL_SubDataType.Unknown, -1);
            }
        }

        /// <summary>
        /// Writes one value into write channel _id. A known field that is not internal (FileFormat)
        /// is written under its export name with its new width; anything else, including the uid
        /// column, is written under the name as given with size 1. Errors are swallowed, and
        /// read-only layers write nothing.
        /// </summary>
        internal protected virtual void macroTableSetField(int _id, string _name, object _val)
        {
            int i;

            if (IsReadOnly)
                return;

            i = FindField(_name);
            try
            {
                if ((i >= 0) && !FieldInfo(i).FileFormat)
                    oGisDb.sqlTableSetField(_id, FieldInfo(i).ExportName, _val, FieldInfo(i).NewWidth);
                else
                    oGisDb.sqlTableSetField(_id, _name, _val, 1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the field list from the database. It opens an empty result (1=0) on the feature
        /// table, or on the table joined to the view, so that only column metadata comes back, and
        /// oGisDb reports each column through macroAddField. Columns named in template 134 are then
        /// marked internal, hidden and read-only, and text layers get their two label fields.
        /// </summary>
        internal protected virtual void macroQueryStructure()
        {
            int i;
            int idx = 0;

            Fields.Clear();
            if (IsStringEmpty(ViewFeatures))
                oGisDb.sqlQueryOpen(Format(getCmd(38), new object[] { nameGeometryTable, "1=0" }), 0);
            else
                oGisDb.sqlQueryOpen(Format(getCmd(39), new object[] { this.Table, ViewFeatures, getCmdGEOUID(0), getCmdGEOUID(0) }), 0);

            oGisDb.sqlQueryStructure(nameGeometryTable, FIndexColumn, macroAddField);

            TStringList sl = new TStringList();
            try
            {
                sl.Text = getCmd(134);
                // Sorting the list lets Find look names up; idx receives the position, which is
                // not used.
                sl.Sorted = true;

                for (i = 0; i < Fields.Count; i++)
                {
                    DRAROVEL_FieldInfo fi = FieldInfo(i);

                    if (sl.Find(fi.NewName, ref idx))
                    {
                        fi.FileFormat = true;
                        fi.Hidden = true;
                        fi.ReadOnly = true;
                        // Of the internal columns, only the uid column is flagged as the uid
                        // field.
                        if (fi.NewName == getCmdGEOUID(0))
                            fi.IsUID = true;
                    }
                }
            }
            finally
            {
                FreeObject(ref sl);
            }

            oGisDb.sqlQueryClose(0);
            if (hasText)
            {
                if (FindField("GM_LABEL") < 0)
                    AddFieldInternal("GM_LABEL", DRAROVEL_FieldType.String, 1, 0, false, 0);
                if (FindField("GM_LABEL_ANGLE") < 0)
                    AddFieldInternal("GM_LABEL_ANGLE", DRAROVEL_FieldType.Number, 18, 6, false, 0);
            }
            ReadFieldRules(); // Load MapEdit rules 
        }

        /// <summary>
        /// Deletes the row with the given uid from the qualified table. Read-only layers skip this,
        /// and failures are ignored.
        /// </summary>
        internal protected virtual void macroShapeDelete(long _uid)
        {
            if (IsReadOnly)
                return;
            try
            {
                oGisDb.sqlExec(Format(getCmd(62), new object[] { Table, FIndexColumn, _uid }));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// These overloads serve as the structure callback and default _saved to true and _binary
        /// to 0.
        /// </summary>
        internal protected void macroAddField(String _uidname, String _name, DRAROVEL_FieldType _type, int _width, int _decimal)
        {
            macroAddField(_uidname, _name, _type, _width, _decimal, true, 0);
        }

        internal protected void macroAddField(String _uidname, String _name, DRAROVEL_FieldType _type, int _width, int _decimal, bool _saved)
        {
            macroAddField(_uidname, _name, _type, _width, _decimal, _saved, 0);
        }

        /// <summary>
        /// Adds the field. When its name equals the uid column name, ignoring case, the newly added
        /// last field is marked as the hidden, read-only uid.
        /// </summary>
        internal protected void macroAddField(String _uidname, String _name, DRAROVEL_FieldType _type, int _width, int _decimal, bool _saved, int _binary)
        {
            AddFieldInternal(_name, _type, _width, _decimal, _saved, _binary);
            if ((CompareText(_name, _uidname) == 0) &&
               (Fields.Count > 0))
            {
                DRAROVEL_FieldInfo fi = FieldInfo(Fields.Count - 1);
                fi.FileFormat = true;
                fi.ReadOnly = true;
                fi.Hidden = true;
                fi.IsUID = true;
            }
        }

        /// <summary>
        /// Writes one shape inside an update transaction. On import, the uid is lastUid plus one or
        /// comes from macroUidNew, and the row is either created by an IDENTITY_INSERT of that uid
        /// and then opened, or appended. Otherwise the shape's own uid is updated in place, or
        /// appended when the shape is new in single-user mode. Fields, then both geometry columns,
        /// are set before the row is posted, and a non-guaranteed uid is retried up to nine times.
        /// </summary>
        internal protected override void macroShapeUpdate(DRAROVEL_Shape _shp, bool _import)
        {
            int i, iInsertLimit;
            long lCounter;
            DRAROVEL_FieldInfo fi;
            object val;
            bool updSkipFields, updSkipGeom;

            if (IsReadOnly)
                return;

            bool guaranted = false;
            updSkipGeom = false;
            oGisDb.sqlTransactUpdateStart();
            try
            {
                iInsertLimit = 9;
                while (iInsertLimit > 0)
                {
                    try
                    {
                        if (_import)
                        {
                            // A lastUid below zero (as after macroUpdateStart) asks the database
                            // for the next uid. Otherwise the previous import uid is incremented,
                            // so lastUid 57 gives 58.
                            lCounter = lastUid;
                            if (lCounter < 0)
                                lCounter = macroUidNew(ref guaranted);
                            else
                                lCounter ++ ;

                            // A guaranteed uid came from the server and is not used to advance
                            // lastUid.
                            if (!guaranted)
                                lastUid = lCounter;

                            // When the ADO connection parameter is set, the row is created by a
                            // separate statement and then opened for writing by its uid.
                            if (FSQLParameters[__Global.SQLPARAM_ADO] != "")
                            {
                                try
                                {
                                    oGisDb.sqlExec(Format(getCmd(83), new object[] { Table, Table, lCounter, Table }));
                                }
                                catch (Exception)
                                {
                                    // If inserting the explicit uid fails, a row with a NULL
                                    // binary geometry is inserted and the server-generated
                                    // identity is read back through template 84. That identity
                                    // becomes the uid and counts as guaranteed, so a later failure
                                    // is raised instead of retried.
                                    oGisDb.sqlExec(Format(getCmd(85), new object[] { Table, getCmd(110), "NULL", "" }));
                                    oGisDb.sqlQueryOpen(getCmd(84), 0);
                                    if (!oGisDb.sqlQueryEof(0))
                                    {
                                        lCounter = VarToInt32(oGisDb.sqlQueryGetField(getCmd(109), 0));
                                        oGisDb.sqlQueryClose(0);
                                        guaranted = true;
                                    }
                                }
                                sqlTableOpenWrite(0, Table, FIndexColumn, lCounter);
                            }
                            else
                            {
                                // The row is appended only on the first attempt; retries reuse the
                                // appended row and only change its uid.
                                if (iInsertLimit == 9)
                                    sqlTableAppend(0, Table);
                                macroTableSetField(0, FIndexColumn, lCounter);
                            }
                        }
                        else
                        {
                            lCounter = _shp.Uid;
                            if ((MultiUserMode == DRAROVEL_MultiUser.SingleUser) && (_shp.IsNewShape))
                            {
                                sqlTableAppend(0, Table);
                                macroTableSetField(0, FIndexColumn, lCounter);
                            }
                            else
                            {
                                // Geometry is skipped for existing shapes whose geometry did not
                                // change. Fields are skipped when they did not change, or when a
                                // feature view other than the table is set. When both are skipped
                                // nothing is written, and the early return still commits through
                                // finally.
                                updSkipGeom = (!_shp.GeometryChanged && (!_shp.IsNewShape));
                                updSkipFields = (!_shp.FieldChanged || (!IsStringEmpty(ViewFeatures) && (ViewFeatures != Table)));

                                if (updSkipGeom && updSkipFields)
                                    return;

                                if (!updSkipGeom || !updSkipFields)
                                    sqlTableOpenWrite(0, Table, FIndexColumn, lCounter);
                                   
                            }
                        }

                        // Field values are written only when no feature view is set. On import
                        // every flagged field is written; on update only the modified ones are.
                        if (IsStringEmpty(ViewFeatures))
                        {
                            for (i = 0; i < Fields.Count; i++)
                            {
                                fi = FieldInfo(i);
                                if (0 == (fi.Flags & 2))
                                    continue;

                                if (!_import && !_shp.IsFieldModifiedEx(i))
                                    continue;

                                val = _shp.GetFieldEx(fi.NewName);

                                switch (fi.FieldType)
                                {
                                    case DRAROVEL_FieldType.String:
                                        // Non-null strings are converted with VarToString, while a
                                        // null value is passed through unchanged.
                                        if (VarIsNull(val))
                                            macroTableSetField(0, fi.NewName, val);
                                        else
                                        {
                                            string par = VarToString(val);
                                            macroTableSetField(0, fi.NewName, par);
                                        }
                                        break;

                                    case DRAROVEL_FieldType.Date:
                                        macroTableSetField(0, fi.NewName, val);
                                        break;

                                    case DRAROVEL_FieldType.Boolean:
                                        macroTableSetField(0, fi.NewName, val);
                                        break;

                                    case DRAROVEL_FieldType.Number:
                                        macroTableSetField(0, fi.NewName, val);
                                        break;

                                    case DRAROVEL_FieldType.Float:
                                        macroTableSetField(0, fi.NewName, val);
                                        break;

                                    default:
                                        throw new EGIS_Exception(_rsrc(GIS_RS_ERR_WRONGFIELD), "", 0);
                                }
                            }
                        }

                        // Both geometry columns are written together, which keeps the update
                        // trigger from clearing the binary column.
                        if (!updSkipGeom)
                        {
                            sqlTableSetGeometry(0, FGeometryColumn, _shp);
                            sqlTableSetGeometryNative(0, FGeometryColumnNative, _shp);
                        }

                        oGisDb.sqlTablePost(0);

                        // A successful post ends the retry loop.
                        iInsertLimit = 0;
                    }
                    catch (Exception)
                    {
                        // When the uid was computed, a clash backs off for a random delay from
                        // GetRandom(100), refreshes lastUid from GetLastUid and tries again; after
                        // nine failed attempts the error is raised. A guaranteed uid raises a
                        // query error with the last driver message at once.
                        if (!guaranted)
                        {
                            iInsertLimit--;
                            if (iInsertLimit <= 0)
                                throw;

                            Sleep(GetRandom(100));
                            lastUid = this.GetLastUid();
                        }
                        else
                            throw new EGIS_Exception(_rsrc(GIS_RS_ERR_SQLQUERY),oGisDb.GetLastErrorMessage() );
                    }
                }
            }
            finally
            {
                oGisDb.sqlTransactUpdateCommit();
            }
        }

        /// <summary>
        /// Returns the highest uid in the feature table through MAX (template 28). It returns 0
        /// when the table is empty, when the maximum is NULL or when any query step fails, and the
        /// query is closed on every path.
        /// </summary>
        internal protected virtual long macroUidLast()
        {
            long lastShape = 0;
            try
            {
                oGisDb.sqlQueryOpen(Format(getCmd(28), new object[] { nameGeometryTable }), 0);

                try
                {
                   
                    if (oGisDb.sqlQueryEof(0))
                        return 0;
           
                    try
                    {
                         object val = oGisDb.sqlQueryGetField(getCmd(108), 0);
                        if (VarIsNull(val)) return 0;

                        lastShape = VarToInt64(val);
                    }
                    catch (Exception)
                    {
                        return 0;
                    }

                    return lastShape;
                }
                finally
                {
                    oGisDb.sqlQueryClose(0);
                }
            }
            catch (Exception)
            {
                oGisDb.sqlQueryClose(0);
                return 0;
            }
        }

        /// <summary>
        /// Reserves a uid by inserting a placeholder row. Inside a global update it appends a row
        /// with the next uid and the rule default of each flagged field, and it retries up to nine
        /// times with a refreshed uid after a random delay. It returns the reserved uid, or -1 for
        /// read-only layers.
        /// </summary>
        internal protected virtual long macroUidReserve()
        {
            bool uidRes;
            int i, uidTryCount;
            long lCounter;
            DRAROVEL_FieldInfo fi;
            long result = -1;
            object fld;

            if (IsReadOnly)
                return result;

            uidRes = false;
            macroUpdateStart();
            try
            {
                lCounter = -1;

                // Export names are trimmed to the dialect's name length before any values are set.
                PrepareExportFieldNames(StrToInt(getCmd(98)));
                uidTryCount = 9;
                while (uidTryCount > 0)
                {
                    try
                    {
                        if (lCounter < 0)
                            lCounter = macroUidNew(ref uidRes);
                        else
                            lCounter++;

                        // Only the first attempt appends a row; later attempts change the uid of
                        // the same pending row.
                        if (uidTryCount == 9)
                            sqlTableAppend(0, nameGeometryTable);

                        macroTableSetField(0, FIndexColumn, lCounter);

                        for (int iff = 0; iff < Fields.Count; iff++)
                        {
                            fi = FieldInfo(iff);
                            if (0 == (fi.Flags & 2))
                                continue;

                            if (fi.Rules != null)
                            {
                                fld = (fi.Rules as DRAROVEL_FieldRule).Values.DefaultValue;
                                macroTableSetField(0, fi.NewName, fld);
                            }
                        }
                        oGisDb.sqlTablePost(0);

                        uidTryCount = 0;
                    }
                    catch (Exception)
                    {
                        // When the uid was reported as guaranteed, the loop ends without retrying
                        // and the current counter is returned.
                        if (!uidRes)
                        {
                            uidTryCount--;
                            if (uidTryCount <= 0)
                                throw;
                            Sleep(GetRandom(100));
                            lastUid = GetLastUid();
                            // Setting lCounter to the last known uid makes the next attempt use
                            // one more, so GetLastUid 41 gives 42.
                            lCounter = lastUid;
                            continue;
                        }
                        break;
                    }
                }
                result = lCounter ;

            }
            finally
            {
                macroUpdateEnd();
            }
            return result ;
        }

        /// <summary>
        /// Proposes MAX(uid)+1, for example 42 when the highest stored uid is 41, or 1 for an empty
        /// table. The value is not reserved, so it is reported as not guaranteed and callers retry
        /// on clashes.
        /// </summary>
        internal protected virtual long macroUidNew(ref bool _guaranted)
        {
            long result;

            _guaranted = false;

            result = macroUidLast() + 1;

            return result;
        }
        #endregion

        /// <summary>
        /// Maintains a name=value entry in the dialect list that expands &lt;#name#&gt; tokens. A
        /// value that differs from the name adds or replaces the entry, such as GDO_ID=OBJECTID,
        /// while a value equal to the name removes any existing entry.
        /// </summary>
        internal protected void updateDialectList(string _name, string _value)
        {
            int i = FSQLDialectList.IndexOfName(_name);
            if (i != -1)
            {
                if (_name != _value)
                    FSQLDialectList[i] = _name + "=" + _value;
                else
                    FSQLDialectList.Delete(i);
            }
            else
                if (_name != _value)
                    FSQLDialectList.Add(_name + "=" + _value);
        }

        /// <summary>
        /// Positions _cursor on the row with _uid. If the cursor's current row already has that
        /// uid, nothing changes and false is returned; otherwise the query is reopened with
        /// template 40 for that single row and true is returned.
        /// </summary>
        internal protected virtual bool macroFetchRecord(long _uid, int _cursor)
        {
            bool result = true;
            if (!oGisDb.sqlQueryEof(_cursor))
            {
                if (VarToInt32(sqlQueryGetGEOUID(_cursor)) == _uid)
                    result = false;
            }

            if (result)
            {
                oGisDb.sqlQueryClose(_cursor);
                oGisDb.sqlQueryOpen(Format(getCmd(40), new object[] { nameGeometryTable, FIndexColumn, _uid }), _cursor);
            }

            return result;
        }

        /// <summary>
        /// Creates a spatial index on the native column when the catalog shows none, that is, when
        /// template 34 returns no rows. Geometry columns get a bounding box taken from the layer
        /// extent and geography columns get none. Any error closes the query and is ignored.
        /// </summary>
        internal protected void macroCreateSpatialIndex()
        {
              try
              {
                  oGisDb.sqlQueryOpen(Format(getCmd(34), new object[] { sqlLiteral(strSchema), sqlLiteral(strName) }), 0);
                  if (oGisDb.sqlQueryEof(0))
                  {
                      oGisDb.sqlQueryClose(0);
                      if (nameGeometryType == "geometry")
                        oGisDb.sqlExec(Format(getCmd(122), new object[] { strName, FGeometryColumnNative, Table, FGeometryColumnNative, DotFloatToStr(Extent.XMin), DotFloatToStr(Extent.YMin), DotFloatToStr(Extent.XMax), DotFloatToStr(Extent.YMax) }));
                      else
                        oGisDb.sqlExec(Format(getCmd(123), new object[] { strName, FGeometryColumnNative, Table, FGeometryColumnNative }));
                  }
              }
              catch (Exception)
              {
                  oGisDb.sqlQueryClose(0);
              }
        }

        /// <summary>
        /// Computes the data extent from the envelopes of the native column and creates a spatial
        /// index with it. If query 0 then reports end of data, an index is created from the layer
        /// extent instead. Every error is ignored.
        /// </summary>
        internal protected void macroUpdateSpatialIndex()
        {
            DRAROVEL_Extent r;

            try
            {
                oGisDb.sqlQueryOpen(Format(getCmd(35), new object[] { FGeometryColumnNative, FGeometryColumnNative, FGeometryColumnNative, FGeometryColumnNative, Table }), 0);
                if (!oGisDb.sqlQueryEof(0))
                {
                    try
                    {
                        r.XMin = VarToDouble(oGisDb.sqlQueryGetFieldById(0, 0));
                        r.XMax = VarToDouble(oGisDb.sqlQueryGetFieldById(2, 0));
                        r.YMin = VarToDouble(oGisDb.sqlQueryGetFieldById(1, 0));
                        r.YMax = VarToDouble(oGisDb.sqlQueryGetFieldById(3, 0));
                    }
                    catch (Exception)
                    {
                        r.XMin = -2147483648.0;
                        r.XMax = -2147483648.0;
                        r.YMin = 2147483647.0;
                        r.YMax = 2147483647.0;
                    }
                    oGisDb.sqlQueryClose(0);

                    if (nameGeometryType == "geometry")
                      oGisDb.sqlExec(Format(getCmd(122), new object[] { strName, FGeometryColumnNative, Table, FGeometryColumnNative, DotFloatToStr(r.XMin), DotFloatToStr(r.YMin), DotFloatToStr(r.XMax), DotFloatToStr(r.YMax) }));
                    else
                      oGisDb.sqlExec(Format(getCmd(123), new object[] { strName, FGeometryColumnNative, Table, FGeometryColumnNative }));
                }
                if (oGisDb.sqlQueryEof(0))
                {
                    if (nameGeometryType == "geometry")
                      oGisDb.sqlExec(Format(getCmd(122), new object[] { strName, FGeometryColumnNative, Table, FGeometryColumnNative, DotFloatToStr(Extent.XMin), DotFloatToStr(Extent.YMin), DotFloatToStr(Extent.XMax), DotFloatToStr(Extent.YMax) }));
                    else
                      oGisDb.sqlExec(Format(getCmd(123), new object[] { strName, FGeometryColumnNative, Table, FGeometryColumnNative }));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the connection parameters into layer state; macroConnect calls it before
        /// connecting. It checks that the dialect is SQL Server, builds the command list once and
        /// initializes oGisDb. It then sets the default uid, geometry and native column names, the
        /// SRID ('0' unless given), topology fixing, server-side DE-9IM and the provider,
        /// lowercases the geometry type (geometry by default) and parses the layer name.
        /// </summary>
        internal protected void macroParseConfig()
        {
            nameGeometryTable = this.Table;

            forcedGeometryColumn = "";

            oGisDb.CurrentSQLDialect = UpperCase(FSQLParameters[__Global.SQLPARAM_DIALECT]);
            if (!oGisDb.IsMsSql)
                throw new EGIS_Exception(_rsrc(GIS_RS_ERR_UNSUPPORTEDDIALECT), FSQLParameters[__Global.SQLPARAM_DIALECT]);

            if (FSQLCommands.Count == 0)
                prepareCommandList();

            oGisDb.sqlInitialize(FSQLParameters, FSQLDialectList);

            FIndexColumn = getCmd(109);

            FGeometryColumn = __Global.ParamString(FSQLParameters[__Global.SQLPARAM_GEOMETRYCOLUMN], getCmd(110));
            FGeometryColumnNative = __Global.ParamString(FSQLParameters[__Global.SQLPARAM_GEOMETRYCOLUMNNATIVE], getCmd(111));
            FSrid = __Global.ParamString(FSQLParameters[__Global.SQLPARAM_SRID], new string('0', 1));
            FFixTopology = __Global.ParamBoolean(FSQLParameters[__Global.SQLPARAM_FIXTOPOLOGY], false);
            // Server-side DE-9IM is enabled only when the relationship parameter equals Server,
            // ignoring case.
            FIsDe9iOnServerSide = (UpperCase(FSQLParameters[__Global.SQLPARAM_DEGEOMETRYRELATIONSHIP]) == UpperCase("Server"));

            DRAROVEL_Tokenizer t;

            string provider = __Global.ParamString(FSQLParameters[__Global.SQLPARAM_PROVIDER], "");
            if (IsStringEmpty(provider))
                FSQLParameters[__Global.SQLPARAM_PROVIDER] = __Global.SQLPROVIDER_SQLCLIENT;
            nameGeometryType = LowerCase(__Global.ParamString(FSQLParameters[__Global.SQLPARAM_GEOMETRYTYPE], "geometry"));

            // The name is parsed only while strName is empty, so a name already parsed survives
            // reconnects. Roads;gis gives name Roads and schema gis, while plain Roads gives
            // schema dbo. An empty first part raises a bad-parameter error.
            if (IsStringEmpty(strName))
            {
                t = new DRAROVEL_Tokenizer();
                try {
                    t.ExecuteEx(Table, ';', ' ');
                    if ((t.Result.Count == 0) || IsStringEmpty(t.Result[0]))
                        throw new EGIS_Exception(_rsrc(GIS_RS_ERR_BADPARAM), "Layer");

                    switch (t.Result.Count)
                    {
                        case 1:
                            strName = t.Result[0];
                            strSchema = "";
                            strCatalog = "";
                            break;
                        case 2:
                            strName = t.Result[0];
                            strSchema = t.Result[1];
                            strCatalog = "";
                            break;
                        case 3:
                            strName = t.Result[0];
                            strSchema = t.Result[1];
                            strCatalog = t.Result[2];
                            break;
                    }

                    if (IsStringEmpty(strSchema))
                        strSchema = "dbo";
                }
                finally {
                    FreeObject(ref t);
                }
            }

            // Tells oGisDb which native type to use; any other value leaves its current setting
            // unchanged.
            if (nameGeometryType == "geometry") 
              oGisDb.GeometryType = DRAROVEL_SubDataType.SqlGeometry;
            else if (nameGeometryType == "geography")
              oGisDb.GeometryType = DRAROVEL_SubDataType.SqlGeography;
        }

        /// <summary>
        /// Loads the feature description after connecting. The GeometryType code sets the supported
        /// shapes and dimensions, and the key field and geometry column names are pushed into the
        /// dialect list before the templates are rebuilt. lastUid is seeded, the native column and
        /// its type are found in the system catalog, and the SRID, extent and coordinate system
        /// follow from it. A missing feature or native column raises a layer-not-exist error.
        /// </summary>
        internal protected void macroGetMetadata()
        {
            DRAROVEL_DimensionType dimen;
            object fld;
            bool isFound;
            DRAROVEL_ShapeType shapeTypes;
            DRAROVEL_DimensionType dimens;

            T_extentInfo c;

            c = new T_extentInfo();
            c.layer = this;
     
            if (IsStringEmpty(forcedGeometryColumn))
              oGisDb.sqlQueryOpen(Format(getCmd(24), new object[] { sqlLiteral(strName) }), 0);
            else
              oGisDb.sqlQueryOpen(Format(getCmd(25), new object[] { sqlLiteral(strName), sqlLiteral(forcedGeometryColumn) }), 0);

            // A feature with no GeometryProperties row is not registered, so the layer is reported
            // as missing.
            if (oGisDb.sqlQueryEof(0))
            {
                oGisDb.sqlQueryClose(0);
                throw new EGIS_Exception(_rsrc(GIS_RS_ERR_LAYERNOEXIST), Table);
            }
            fld = 0;

            try
            {
                fld = oGisDb.sqlQueryGetField(getCmd(104), 0);
                // A missing type counts as 0, which falls to the default branch and raises an
                // unsupported-feature error.
                if (VarIsNull(fld) || VarIsEmpty(fld))
                    fld = 0;
                hasText = (VarToInt32(fld) == 5); // sqlShapeTextNum

                // Text (5), point (10) and 3D point (33) are read as points. Code 3 accepts
                // points, multipoints, arcs and polygons with no default type, 1 means arcs and 2
                // means polygons. Every branch allows XY and XYZ, with XYZ as the default.
                switch (VarToInt32(fld))
                {
                    case 5: // sqlShapeTextNum
                    case 10: // sqlShapePointNum
                    case 33: // sqlShapePoint3DNum
                        DefaultShapeType = DRAROVEL_ShapeType.Point;
                        shapeTypes = DRAROVEL_ShapeType.Point;
                        FSupportedShapes = shapeTypes;
                        DefaultDimension = DRAROVEL_DimensionType.XYZ;
                        dimens = 0;
                        FSupportedDimensions = dimens;
                        dimens = DRAROVEL_DimensionType.XY;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        dimens = DRAROVEL_DimensionType.XYZ;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        break;
                    case 3: // sqlShapeMultiPointNum
                        DefaultShapeType = DRAROVEL_ShapeType.Unknown;
                        shapeTypes = 0;
                        FSupportedShapes = shapeTypes;
                        shapeTypes = DRAROVEL_ShapeType.Point;
                        shapeTypes = FSupportedShapes | shapeTypes;
                        FSupportedShapes = shapeTypes;
                        shapeTypes = DRAROVEL_ShapeType.MultiPoint;
                        shapeTypes = FSupportedShapes | shapeTypes;
                        FSupportedShapes = shapeTypes;
                        shapeTypes = DRAROVEL_ShapeType.Arc;
                        shapeTypes = FSupportedShapes | shapeTypes;
                        FSupportedShapes = shapeTypes;
                        shapeTypes = DRAROVEL_ShapeType.Polygon;
                        shapeTypes = FSupportedShapes | shapeTypes;
                        FSupportedShapes = shapeTypes;
                        DefaultDimension = DRAROVEL_DimensionType.XYZ;
                        dimens = 0;
                        FSupportedDimensions = dimens;
                        dimens = DRAROVEL_DimensionType.XY;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        dimens = DRAROVEL_DimensionType.XYZ;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        break;
                    case 1: // sqlShapeArcNum
                        DefaultShapeType = DRAROVEL_ShapeType.Arc;
                        shapeTypes = DRAROVEL_ShapeType.Arc;
                        FSupportedShapes = shapeTypes;
                        DefaultDimension = DRAROVEL_DimensionType.XYZ;
                        dimens = 0;
                        FSupportedDimensions = dimens;
                        dimens = DRAROVEL_DimensionType.XY;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        dimens = DRAROVEL_DimensionType.XYZ;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        break;
                    case 2: // sqlShapePolygonNum
                        DefaultShapeType = DRAROVEL_ShapeType.Polygon;
                        shapeTypes = DRAROVEL_ShapeType.Polygon;
                        FSupportedShapes = shapeTypes;
                        DefaultDimension = DRAROVEL_DimensionType.XYZ;
                        dimens = 0;
                        FSupportedDimensions = dimens;
                        dimens = DRAROVEL_DimensionType.XY;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        dimens = DRAROVEL_DimensionType.XYZ;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        break;
                    default:
                        DefaultShapeType = DRAROVEL_ShapeType.Unknown;
                        shapeTypes = 0;
                        FSupportedShapes = shapeTypes;
                        DefaultDimension = DRAROVEL_DimensionType.XYZ;
                        dimens = 0;
                        FSupportedDimensions = dimens;
                        dimens = DRAROVEL_DimensionType.XY;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        dimens = DRAROVEL_DimensionType.XYZ;
                        dimen = FSupportedDimensions | dimens;
                        FSupportedDimensions = dimen;
                        throw new EGIS_Exception(_rsrc(GIS_RS_ERR_UNSUPPORTEDFEATURE), "", VarToInt32(fld));
                }
            }
            catch (Exception)
            {
                // Any failure while reading or mapping the type, including the default branch's
                // own error, clears the supported shapes, allows XY and XYZ, and raises an
                // unsupported-feature error.
                shapeTypes = 0;
                FSupportedShapes = shapeTypes;
                dimens = 0;
                FSupportedDimensions = dimens;
                dimens = DRAROVEL_DimensionType.XY;
                dimen = FSupportedDimensions | dimens;
                FSupportedDimensions = dimen;
                dimens = DRAROVEL_DimensionType.XYZ;
                dimen = FSupportedDimensions | dimens;
                FSupportedDimensions = dimen;
                throw new EGIS_Exception(_rsrc(GIS_RS_ERR_UNSUPPORTEDFEATURE), "", VarToInt32(fld));
            }

            try
            {
                // The FeatureName column of the same row names the feature table, with the
                // qualified table as the fallback.
                nameGeometryTable = VarToString(oGisDb.sqlQueryGetField(getCmd(107), 0));
            }
            catch (Exception)
            {
                nameGeometryTable = Table;
            }
            oGisDb.sqlQueryClose(0);


            // The key field is the attribute flagged IsKeyField=1 or described as Primary Key; if
            // there is none, the default uid token is used.
            oGisDb.sqlQueryOpen(Format(prepareCommand("SELECT [<#FieldName#>] FROM [<#AttributeProperties#>] <#AP#>, [<#FieldLookup#>] <#FL#> WHERE <#FL#>.[<#FeatureName#>]='%s' AND (<#AP#>.[<#IsKeyField#>]=%d OR <#AP#>.[<#FieldDescription#>] LIKE 'Primary Key') AND <#FL#>.[<#IndexID#>]=<#AP#>.[<#IndexID#>]"),
                new object[] { sqlLiteral(strName), 1 }), 0);
            try
            {
                if (oGisDb.sqlQueryEof(0))
                    FIndexColumn = prepareCommand("<#GDO_ID#>");
                else
                    FIndexColumn = VarToString(oGisDb.sqlQueryGetField(prepareCommand("<#FieldName#>"), 0));
            }
            finally
            {
                oGisDb.sqlQueryClose(0);
            }

            // Geometry column names come from the GFieldMapping join. Without a matching row, the
            // default binary and native tokens are used and no coordinate system GUID is known.
            if (IsStringEmpty(forcedGeometryColumn))
              oGisDb.sqlQueryOpen(Format(prepareCommand("SELECT [<#FieldName#>],[GeometryType],[GCoordSystemGUID],[NATIVE_GEOMETRY], [NATIVE_SRID] FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#>, [GFieldMapping] <#FM#> WHERE <#FL#>.[<#FeatureName#>]='%s' AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>] AND <#FL#>.[FeatureName]=<#FM#>.[TABLE_NAME] AND <#FL#>.[FieldName]=<#FM#>.[COLUMN_NAME]"), new object[] { sqlLiteral(strName) }), 0);
            else
              oGisDb.sqlQueryOpen(Format(prepareCommand("SELECT [<#FieldName#>],[GeometryType],[GCoordSystemGUID][NATIVE_GEOMETRY], [NATIVE_SRID] FROM [<#GeometryProperties#>] <#GP#>, [<#FieldLookup#>] <#FL#> WHERE <#FL#>.[<#FeatureName#>]='%s' AND <#FL#>.[<#FieldName#>]='%s' AND <#FL#>.[<#IndexID#>]=<#GP#>.[<#IndexID#>] AND <#FL#>.[FeatureName]=<#FM#>.[TABLE_NAME] AND <#FL#>.[FieldName]=<#FM#>.[COLUMN_NAME]"), new object[] { sqlLiteral(strName), sqlLiteral(forcedGeometryColumn) }), 0);
            try
            {
                if (oGisDb.sqlQueryEof(0))
                {
                    FGeometryColumn = prepareCommand("<#GEOMETRY#>");
                    FGeometryColumnNative = prepareCommand("<#GEOMETRY_SPA#>");
                    nameCoordSysGUID = "";
                }
                else
                {
                    FGeometryColumn = VarToString(oGisDb.sqlQueryGetField(prepareCommand("<#FieldName#>"), 0));
                    FGeometryColumnNative = VarToString(oGisDb.sqlQueryGetField(prepareCommand("<#NATIVE_GEOMETRY#>"), 0));
                    nameCoordSysGUID = VarToString(oGisDb.sqlQueryGetField(prepareCommand("<#GCOORDSYSTEMGUID#>"), 0));
                }
            }
            finally
            {
                oGisDb.sqlQueryClose(0);
            }

            // The real column names are registered as dialect values and the templates rebuilt, so
            // that later commands using these tokens refer to the actual columns.
            updateDialectList("GDO_ID", FIndexColumn);
            updateDialectList("GEOMETRY", FGeometryColumn);
            updateDialectList("GEOMETRY_SPA", FGeometryColumnNative);
            prepareCommandList();

            // lastUid starts at MAX(uid). An empty result gives 0, and a conversion error leaves
            // the previous value in place.
            oGisDb.sqlQueryOpen(Format(getCmd(28), new object[] { nameGeometryTable }), 0);
            try
            {
                if (oGisDb.sqlQueryEof(0))
                    lastUid = 0;
                else
                {
                    try
                    {
                        lastUid = VarToInt32(oGisDb.sqlQueryGetField(getCmd(108), 0));
                    }
                    catch (Exception) { }
                     
                }
            }
            finally
            {
                oGisDb.sqlQueryClose(0);
            }


            // First looks for the configured native column among the table's geometry and
            // geography columns, and if it is absent takes the first such column. That column's
            // typename replaces nameGeometryType.
            isFound = false;
            oGisDb.sqlQueryOpen(Format(getCmd(32), new object[] { sqlLiteral(strSchema), sqlLiteral(strName) }), 0);

            while (!oGisDb.sqlQueryEof(0))
            {
                fld = oGisDb.sqlQueryGetField(getCmd(105), 0);
                if (VarToString(fld) == FGeometryColumnNative)
                {
                    FGeometryColumnNative = VarToString(oGisDb.sqlQueryGetField(getCmd(105), 0));
                    nameGeometryType = VarToString(oGisDb.sqlQueryGetField(getCmd(120), 0));
                    isFound = true;
                    break;
                }
                oGisDb.sqlQueryMoveNext(0);
            }
            oGisDb.sqlQueryClose(0);

            if (!isFound)
            {
                oGisDb.sqlQueryOpen(Format(getCmd(32), new object[] { sqlLiteral(strSchema), sqlLiteral(strName) }), 0);
                if (!oGisDb.sqlQueryEof(0))
                {
                    FGeometryColumnNative = VarToString(oGisDb.sqlQueryGetField(getCmd(105), 0));
                    nameGeometryType = VarToString(oGisDb.sqlQueryGetField(getCmd(120), 0));
                    isFound = true;
                }
                oGisDb.sqlQueryClose(0);
            }

            if (isFound)
            {
                // The SRID of the first row replaces FSrid unless it is NULL or empty.
                oGisDb.sqlQueryOpen(Format(getCmd(36), new object[] { FGeometryColumnNative, this.Table }), 0);

                fld = oGisDb.sqlQueryGetField(getCmd(118), 0);
                if (VarIsNull(fld) || VarIsEmpty(fld)) 
                {
                } else {
                    FSrid = VarToString(fld);  
                }

                oGisDb.sqlQueryClose(0);
            }
            else
            {
                oGisDb.sqlQueryClose(0);
                throw new EGIS_Exception(_rsrc(GIS_RS_ERR_LAYERNOEXIST), Table);
            }

            // Any type other than geometry is treated as geography here.
            if (nameGeometryType == "geometry")
              oGisDb.GeometryType = DRAROVEL_SubDataType.SqlGeometry;
            else
              oGisDb.GeometryType = DRAROVEL_SubDataType.SqlGeography;
          
            c.ext = GisNoWorld();

            // Only geometry layers read an extent. The spatial index bounding box comes first,
            // along with the index name; when that box equals the undefined bounds, the data
            // envelope is read instead. Any error sets the layer extent to GisNoWorld.
            if (nameGeometryType == "geometry")
            {
                try
                {
                    oGisDb.sqlQueryOpen(Format(getCmd(34), new object[] { sqlLiteral(strSchema), sqlLiteral(strName) }), 0);

                    // Without a spatial index row, FHasSpatialIndex becomes false, which makes
                    // cursorFirst use the non-spatial selects and rules out server-side DE-9IM.
                    if (oGisDb.sqlQueryEof(0)) { FHasSpatialIndex = false; oGisDb.sqlQueryClose(0); }

                    if (!oGisDb.sqlQueryEof(0))
                    {
                        try
                        {
                            fld = oGisDb.sqlQueryGetField(getCmd(99), 0);
                            if (VarIsNull(fld) || VarIsEmpty(fld)) { }
                            else c.ext.XMin = VarToDouble(fld);
                            fld = oGisDb.sqlQueryGetField(getCmd(101), 0);
                            if (VarIsNull(fld) || VarIsEmpty(fld)) { }
                            else c.ext.XMax = VarToDouble(fld);
                            fld = oGisDb.sqlQueryGetField(getCmd(100), 0);
                            if (VarIsNull(fld) || VarIsEmpty(fld)) { }
                            else c.ext.YMin = VarToDouble(fld);
                            fld = oGisDb.sqlQueryGetField(getCmd(102), 0);
                            if (VarIsNull(fld) || VarIsEmpty(fld)) { }
                            else c.ext.YMax = VarToDouble(fld);
                            fld = oGisDb.sqlQueryGetField(getCmd(119), 0);
                            if (VarIsNull(fld) || VarIsEmpty(fld)) { }
                            else FSpatialIndexName = VarToString(fld);
                        }
                        finally
                        {
                            oGisDb.sqlQueryClose(0);
                        }
                    }
                    if (isExtentUndefined(ref c, c.ext)) readExtentFromData(ref c);
                    Extent = c.ext;
                }
                catch (Exception)
                {
                    Extent = GisNoWorld();
                }
            }

            // Geography layers use EPSG 4326. Other layers use the SRID as an EPSG code when it
            // parses, and any failure is ignored.
            if (nameGeometryType == "geography")
                SetCSByEPSG(4326);
            else if (!IsStringEmpty(FSrid))
            {
                try
                {
                    SetCSByEPSG(StrToInt(FSrid));
                }
                catch (Exception)
                {
                    // just ignore problems
                }
            }

        }

        /// <summary>
        /// Returns field _name for the shape with _uid under the thread lock. Negative uids,
        /// missing rows and read errors give Unassigned, and the cursor is moved to the uid when
        /// needed. The text-layer label fields also give Unassigned because they are not columns.
        /// </summary>
        internal protected override object getFieldInternal(long _uid, string _name, int _cursor)
        {
            object res;

            lockThread();
            try
            {
                if (_uid < 0)
                    res = Unassigned();
                else
                {
                    macroFetchRecord(_uid, _cursor);

                    if (!oGisDb.sqlQueryEof(_cursor))
                    {
                        if (hasText && ((_name == "GM_LABEL") ||
                                                (_name == "GM_LABEL_ANGLE")))
                            res = Unassigned();
                        else
                        {
                            try
                            {
                                res = oGisDb.sqlQueryGetField(_name, _cursor);
                            }
                            catch (Exception)
                            {
                                res = Unassigned();
                            }
                        }

                    }
                    else
                        res = Unassigned();
                }
            }
            finally
            {
                unlockThread();
            }
            return res;
        }

        /// <summary>
        /// Initializes the layer: R-tree use is turned off and a spatial index is assumed until the
        /// metadata says otherwise. The order connect, metadata, structure matters, because the
        /// structure query uses the table and column names that the metadata step sets.
        /// </summary>
        internal protected override void setUp()
        {
            __Global.EnableEnterprise(this);

            FUseRTree = false;
            FHasSpatialIndex = true;
            base.setUp();

            macroConnect();
            macroGetMetadata();
            macroQueryStructure();

            fixGEOUID = -1;

            FFileInfo = "GeoMedia MS SQL Server Native Spatial Warehouse (TELTARO)";
        }

        /// <summary>
        /// Opens a cursor through the base class and prepares its slot. The array grows when the
        /// number lies past its end, and the slot is marked in use with fresh empty shape holders
        /// and join ordering enabled. Cursors above 1 are also opened on oGisDb.
        /// </summary>
        internal protected override int cursorOpen()
        {
            int result;

            lockThread();
            try
            {
                result = base.cursorOpen();

                // Growing to result+1 makes index result valid; a null array with result 0 becomes
                // an array of length 1.
                if (result >= (cursorSql?.Length ?? 0 ))
                    Array.Resize(ref cursorSql, result + 1);

                cursorSql[result].curInUse = true;
                cursorSql[result].currPoint = new DRAROVEL_ShapePoint(null, null, false, -1, null);
                cursorSql[result].currMultipoint = new DRAROVEL_ShapeMultiPoint(null, null, false, -1, null);
                cursorSql[result].currArc = new DRAROVEL_ShapeArc(null, null, false, -1, null);
                cursorSql[result].currPolygon = new DRAROVEL_ShapePolygon(null, null, false, -1, null);
                cursorSql[result].currComplex = new DRAROVEL_ShapeComplex(null, null, false, -1, null);
                cursorSql[result].disableJoinPrimary = false;

                if (result > 1)
                    oGisDb.cursorOpen(result);

            }
            finally
            {
                unlockThread();
            }
            return result;
        }

        /// <summary>
        /// Frees the slot's shape holders, marks the slot unused and trims the array from the end
        /// while the last slot is unused, so length 4 with slots 2 and 3 unused shrinks to 2.
        /// Cursors above 0 are closed on oGisDb when it exists, and then the base class closes its
        /// own state.
        /// </summary>
        internal protected override void cursorClose(int _cursor)
        {
            lockThread();
            try
            {
                cursorSql[_cursor].curInUse = false;

                FreeObject(ref cursorSql[_cursor].currPoint);
                FreeObject(ref cursorSql[_cursor].currMultipoint);
                FreeObject(ref cursorSql[_cursor].currArc);
                FreeObject(ref cursorSql[_cursor].currPolygon);
                FreeObject(ref cursorSql[_cursor].currComplex);
                for (int j = (cursorSql?.Length ?? 0) - 1; j >= 0; j-- )
                    if (!cursorSql[j].curInUse) 
                        Array.Resize(ref cursorSql, j);
                    else
                        break;

                if ((_cursor > 0) && ((Object)oGisDb != null))
                    oGisDb.cursorClose(_cursor);

                base.cursorClose(_cursor);
            }
            finally
            {
                unlockThread();
            }
        }

        /// <summary>
        /// Starts a read on _cursor under the thread lock. The base class computes the cursor's
        /// extent, query and candidates, and then the SQL filter, ordering and optional STRelate
        /// clause are built. One of the select templates is chosen and the first shape is read. Any
        /// error marks the cursor as finished.
        /// </summary>
        internal protected override void cursorFirst(int _cursor, 
                                                     bool   _viewerCS, DRAROVEL_Extent _extent, string _query,
                                                     DRAROVEL_Shape _shape, string _de9im,
                                                     bool     _skipDeleted)
        {
            lockThread();
            try
            {
                iCodePage = CodePage;
                iJoinCodePage = JoinCodePage;
                oGisDb.iCodePage = iCodePage;
                cursorSql[_cursor].currShape = null;

                // An empty extent returns with no current shape and leaves isEof unchanged.
                if (GisIsNoWorld(_extent))
                    return;

                try
                {
                    // With server-side DE-9IM and a spatial index, the base class gets no shape or
                    // pattern and its candidates are cleared, so only the server query tests the
                    // relation. Otherwise the base class handles the shape test and the candidates
                    // are prepared.
                    if (FIsDe9iOnServerSide && FHasSpatialIndex)
                    {
                        base.cursorFirstInternal(_cursor, _viewerCS, _extent, _query, null, "", _skipDeleted);
                        cursorState[_cursor].curCandidates.Clear();
                    }
                    else
                    {
                        base.cursorFirstInternal(_cursor, _viewerCS, _extent, _query, _shape, _de9im, _skipDeleted);
                        prepareCandidates(_cursor);
                    }


                    // The user query is expanded with dialect macros, and GIS_UID is replaced by
                    // the alias-qualified uid column.
                    string sql = __Global.ExpandSQLMacros(cursorState[_cursor].curQuery, FSQLDialectList);
                    sql = __Global.ReplaceSQLToken(sql, "GIS_UID", getCmdGEOUID(1));

                    // When the query uses any of these GIS_ tokens, fullSearch is set. The SQL
                    // filter is then left out of the select and cursorNext checks each shape with
                    // isInScope; a db. prefix has the same effect.
                    cursorSql[_cursor].fullSearch = __Global.TestSQLTokens(sql, "GIS_UID\r\nGIS_SELECTED\r\nGIS_AREA\r\nGIS_LENGTH\r\nGIS_COORD_Z\r\nGIS_COORD_M\r\nGIS_NOW\r\nGIS_MIN_X\r\nGIS_MIN_Y\r\nGIS_MIN_Z\r\nGIS_MIN_M\r\nGIS_MAX_X\r\nGIS_MAX_Y\r\nGIS_MAX_Z\r\nGIS_MAX_M\r\nGIS_CENTER_X\r\nGIS_CENTER_Y\r\nGIS_CENTER_Z\r\nGIS_CENTER_M\r\nGIS_CENTROID_X\r\nGIS_CENTROID_Y\r\nGIS_NUM_PARTS\r\nGIS_NUM_POINTS\r\nGIS_AGGREGATED_COUNT\r\nGIS_AGGREGATED_VALUE\r\nGIS_SHAPE_TYPE\r\nGIS_VIEWER_SCALE\r\nGIS_VIEWER_LEVEL");

                    if (Pos("db.", sql) >= 0)
                        cursorSql[_cursor].fullSearch = true;

                    if (JoinPrimary == null)
                        JoinPrimary = "";

                    string query = "";
                    // While a viewer paints and no join key is set, rows are read unordered unless
                    // join ordering is disabled. Otherwise they are ordered by the uid, or by
                    // JoinPrimary when it names another column; GetShape relies on the uid order.
                    if (((Viewer != null) && (Viewer.Ref.InPaint) && IsStringEmpty(JoinPrimary)) &&
                          !cursorSql[_cursor].disableJoinPrimary)
                    {
                        query = "";
                    }
                    else if ((cursorSql[_cursor].disableJoinPrimary || IsStringEmpty(JoinPrimary)) ||
                      (CompareText(JoinPrimary, "GIS_UID") == 0) ||
                      (CompareText(JoinPrimary, getCmdGEOUID(0)) == 0) ||
                      (CompareText(JoinPrimary, getCmdGEOUID(1)) == 0))
                    {
                        query = Format("ORDER BY %s", new object[] { getCmdGEOUID(1) });
                    }
                    else
                        query = Format("ORDER BY %s", new object[] { JoinPrimary });

                    DRAROVEL_Extent curExtent;
                    
                    bool bSmallExtent;

                    string relate = "";

                    if (FIsDe9iOnServerSide && FHasSpatialIndex &&
                        (_shape != null) && !IsStringEmpty(_de9im))
                    {
                        // The shape is sent as hex WKB and converted by STGeomFromWKB in the
                        // native type and layer SRID.
                        string sShape = Format("%s::STGeomFromWKB(0x%s,%s)",
                            new object[] { nameGeometryType, DRAROVEL_GeometryFactory.GisExportWKB2Hex(_shape), FSrid });

                        string sRelate = _de9im;
                        // This pads the DE-9IM pattern with '*' so that a short pattern still
                        // matches nine positions in STRelate. Characters are appended only until
                        // the pattern is nine characters long.
                        for (int j = sRelate.Length; j < 9; j++ )
                            sRelate += "*"; 

                        relate = Format(" %s.STRelate(%s,'%s')=1 ",
                            new object[] { FGeometryColumnNative, sShape, sRelate });
                    }

                    // The spatial filter is used only for extents smaller than a quarter of the
                    // layer extent's area. With a 100 by 100 layer (10000), a 40 by 40 view (1600)
                    // counts as small and a 60 by 60 view (3600) does not. Whole-world and empty
                    // raw extents count as large.
                    if (GisIsWholeWorld(cursorState[_cursor].curRawExtent) ||
                        GisIsNoWorld(cursorState[_cursor].curRawExtent))
                        bSmallExtent = false;
                    else
                        bSmallExtent = GisExtentArea(cursorState[_cursor].curExtent) < GisExtentArea(Extent) / 4;

                    if (GisIsWholeWorld(cursorState[_cursor].curRawExtent) || !FHasSpatialIndex || !bSmallExtent)
                    {
                        if (IsStringEmpty(sql) || cursorSql[_cursor].fullSearch)
                        {
                            if (IsStringEmpty(ViewFeatures))
                            {
                                if (!IsStringEmpty(relate))
                                    oGisDb.sqlQueryOpen(Format(getCmd(54), new object[] { Table, relate, query }), _cursor);
                                else
                                    oGisDb.sqlQueryOpen(Format(getCmd(56), new object[] { Table, query }), _cursor);
                            }
                            else
                            {
                                if (!IsStringEmpty(relate))
                                    oGisDb.sqlQueryOpen(Format(getCmd(55), new object[] { Table, ViewFeatures, relate, getCmdGEOUID(0), getCmdGEOUID(0), query }), _cursor);
                                else
                                    oGisDb.sqlQueryOpen(Format(getCmd(57), new object[] { Table, ViewFeatures, getCmdGEOUID(0), getCmdGEOUID(0), query }), _cursor);
                            }
                        }
                        else
                        {
                            if (IsStringEmpty(ViewFeatures))
                            {
                                if (!IsStringEmpty(relate))
                                    oGisDb.sqlQueryOpen(Format(getCmd(58), new object[] { Table, sql, relate, query }), _cursor);
                                else
                                    oGisDb.sqlQueryOpen(Format(getCmd(60), new object[] { Table, sql, query }), _cursor);
                            }
                            else
                            {
                                if (!IsStringEmpty(relate))
                                    oGisDb.sqlQueryOpen(Format(getCmd(59), new object[] { Table, ViewFeatures, sql, relate, getCmdGEOUID(0), getCmdGEOUID(0), query }), _cursor);
                                else
                                    oGisDb.sqlQueryOpen(Format(getCmd(61), new object[] { Table, ViewFeatures, sql, getCmdGEOUID(0), getCmdGEOUID(0), query }), _cursor);
                            }
                        }
                    }
                    else
                    {
                        // The extent is clipped to ±1e37, and its corners are then written as the
                        // closed ring XMin YMin, XMax YMin, XMax YMax, XMin YMax, XMin YMin.
                        curExtent = GisCommonExtent(cursorState[_cursor].curExtent, GisExtent(-1e+37, -1e+37, 1e+37, 1e+37));
                        string from; 
                          
                      // An index hint is added only when forcing is enabled and a spatial index
                      // name was read.
                      if (FForceSpatialIndex && (!IsStringEmpty(FSpatialIndexName)))
                          from = Format("with(index(%s))", new object[] { FSpatialIndexName });
                      else
                          from = "";

                        if (IsStringEmpty(sql) || cursorSql[_cursor].fullSearch)
                        {
                            if (IsStringEmpty(ViewFeatures))
                            {
                                if (!IsStringEmpty(relate))
                                    oGisDb.sqlQueryOpen(Format(getCmd(46), new object[] { Table, from, relate, FGeometryColumnNative, nameGeometryType, DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), FSrid, query }), _cursor);
                                else
                                    oGisDb.sqlQueryOpen(Format(getCmd(48), new object[] { Table, from, FGeometryColumnNative, nameGeometryType, DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), FSrid, query }), _cursor);
                            }
                            else
                            {
                                if (!IsStringEmpty(relate))
                                    oGisDb.sqlQueryOpen(Format(getCmd(47), new object[] { Table, ViewFeatures, from, relate, FGeometryColumnNative, nameGeometryType, DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), FSrid, getCmdGEOUID(0), getCmdGEOUID(0), query }), _cursor);
                                else
                                    oGisDb.sqlQueryOpen(Format(getCmd(49), new object[] { Table, ViewFeatures, from, FGeometryColumnNative, nameGeometryType, DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), FSrid, getCmdGEOUID(0), getCmdGEOUID(0), query }), _cursor);
                            }
                        }
                        else
                        {
                            if (IsStringEmpty(ViewFeatures))
                            {
                                if (!IsStringEmpty(relate))
                                    oGisDb.sqlQueryOpen(Format(getCmd(50), new object[] { Table, from, sql, relate, FGeometryColumnNative, nameGeometryType, DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), FSrid, query }), _cursor);
                                else
                                    oGisDb.sqlQueryOpen(Format(getCmd(52), new object[] { Table, from, sql, FGeometryColumnNative, nameGeometryType, DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), FSrid, query }), _cursor);
                            }
                            else
                            {
                                if (!IsStringEmpty(relate))
                                    oGisDb.sqlQueryOpen(Format(getCmd(51), new object[] { Table, ViewFeatures, from, sql, relate, FGeometryColumnNative, nameGeometryType, DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), FSrid, getCmdGEOUID(0), getCmdGEOUID(0), query }), _cursor);
                                else
                                    oGisDb.sqlQueryOpen(Format(getCmd(53), new object[] { Table, ViewFeatures, from, sql, FGeometryColumnNative, nameGeometryType, DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMin), DotFloatToStr(curExtent.XMax), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMax), DotFloatToStr(curExtent.XMin), DotFloatToStr(curExtent.YMin), FSrid, getCmdGEOUID(0), getCmdGEOUID(0), query }), _cursor);
                            }
                        }
                    }
                    // isFirst makes the following cursorNext read the current row without moving
                    // first.
                    cursorSql[_cursor].isEof = false;
                    cursorSql[_cursor].isFirst = true;
                    cursorNext(_cursor);
                }
                catch (Exception)
                {
                    cursorSql[_cursor].isEof = true;
                }
            }
            finally
            {
                unlockThread();
            }
        }

        /// <summary>
        /// Advances _cursor to the next shape that passes the filters. Each pass moves the query
        /// (except right after cursorFirst) and decodes the row, taking the next in-memory
        /// candidate when the row yields no shape. The shape is dropped from the candidates and
        /// skipped if deleted when requested. Editable shapes, full searches, relation queries and
        /// sized shapes during painting must pass isInScope. Running out of rows and candidates, or
        /// any error, sets the end flag.
        /// </summary>
        internal protected override void cursorNext(int _cursor)
        {
            lockThread();
            try
            {
                while (!cursorEof(_cursor))
                {
                    // A cancel from HourglassShake ends the walk with no current shape but does
                    // not set the end flag.
                    if (HourglassShake())
                    {
                        cursorSql[_cursor].currShape = null;
                        break;
                    }
                    cursorSql[_cursor].currShape = null;

                    if (!oGisDb.sqlQueryEof(_cursor) && !cursorSql[_cursor].isFirst)
                        oGisDb.sqlQueryMoveNext(_cursor);

                    cursorSql[_cursor].isFirst = false;

                    if (!oGisDb.sqlQueryEof(_cursor))
                        readShape(_cursor);

                    if (cursorSql[_cursor].currShape == null)
                    {
                        cursorSql[_cursor].currShape = nextCandidate(_cursor);
                        if (cursorSql[_cursor].currShape == null)
                        {
                            if (oGisDb.sqlQueryEof(_cursor))
                            {
                                cursorSql[_cursor].isEof = true;
                                break;
                            }
                            // This row gave no shape and there is no candidate, but rows remain,
                            // so the loop tries the next row.
                            continue;
                        }
                    }
                    removeCandidate(_cursor, cursorSql[_cursor].currShape);

                    if (cursorState[_cursor].curSkipDeleted && cursorSql[_cursor].currShape.IsDeleted)
                        continue;

                    if ((cursorSql[_cursor].currShape.IsEditable || cursorSql[_cursor].fullSearch ||
                         (cursorState[_cursor].curRelShape != null) ||
                         ((Viewer != null) && (Viewer.Ref.InPaint) && (cursorSql[_cursor].currShape.SmartSize != 0))) &&
                        !isInScope(cursorSql[_cursor].currShape, _cursor))
                        continue;

                    break;
                }
            }
            catch (Exception)
            {
                cursorSql[_cursor].isEof = true;
            }
            finally
            {
                unlockThread();
            }
        }

        /// <summary>
        /// Reports the end flag kept by cursorFirst and cursorNext.
        /// </summary>
        internal protected override bool cursorEof(int _cursor)
        {
            bool result = cursorSql[_cursor].isEof;
            return result;
        }

        /// <summary>
        /// Returns the shape found by cursorNext, or the base class's shape when none is held.
        /// </summary>
        internal protected override DRAROVEL_Shape cursorShape(int _cursor)
        {
            DRAROVEL_Shape result;
            if (cursorSql[_cursor].currShape != null)
                result = cursorSql[_cursor].currShape;
            else
                result = base.cursorShape(_cursor);

            return result;
        }

        internal protected override void doDestroy()
        {
            base.doDestroy();
        }
        #endregion

        #region Public
        /// <inheritdoc/>
        public DRAROVEL_LayerSqlGmMsSpatialAbstract()
            : base()
        {
            // Sets the two lowest bits of the inherited FSubType flags.
            FSubType |= 3;
        }

        /// <inheritdoc/>
        public override void Build(string _path, DRAROVEL_Extent _extent,
                                    DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim)
        {
            // After the base build, creates the master tables and the feature table. With a path,
            // a new instance of the same concrete type receives this layer's parameters, path, SQL
            // event hook and coordinate system, and does the work on its own connection, dropping
            // any existing table first. Without a path, this layer connects itself and creates the
            // table without dropping. Master creation errors are ignored in both cases.
            base.Build(_path, _extent, _type, _dim);

            if (IsReadOnly)
                return;

            if (!IsStringEmpty(_path))
            {
                DRAROVEL_LayerSqlGmMsSpatialAbstract l = System.Activator.CreateInstance(GetType()) as DRAROVEL_LayerSqlGmMsSpatialAbstract;
                l.FSQLParameters.Assign(FSQLParameters);
                try {
                    l.Path = _path;
                    l.oGisDb.SQLExecuteEvent = oGisDb.SQLExecuteEvent;
                    l.CS = CS;
                    l.macroConnect();
                    try
                    {
                        try
                        {
                            l.macroMasterCreate();
                        }
                        catch (Exception) { }
                        try                        
                        {
                            l.macroTableDrop();
                        }
                        catch (Exception) { }
                        l.macroTableCreate(_extent, _type);
                    }
                    finally
                    {
                        l.macroDisconnect();
                    }
                }
                finally {
                    FreeObject(ref l);
                }
            }
            else
            {
                macroConnect();
                try                
                {
                    try                    
                    {
                        macroMasterCreate();
                    }
                    catch (Exception) { }
                    macroTableCreate(_extent, _type);
                }
                finally
                {
                    macroDisconnect();
                }
            }
        }

        /// <inheritdoc/>
        public override void ImportLayerEx(DRAROVEL_LayerVector _layer,
                                              DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, String _scope,
                                              DRAROVEL_Shape _shape, String _de9im, bool _truncated
                                        )
        {
            // Replaces the table with _layer's content. The old table is dropped, a new one is
            // built and the structure is imported, then columns are added and shapes are written
            // through macroShapeUpdate in import mode. Finally the spatial index and statistics
            // are updated and the layer is reopened.
            if (IsReadOnly)
                return;

            if (_layer == null)
                return;

            int maxNameLen;
            DRAROVEL_Shape shp, exportShape;
            DRAROVEL_ShapeType t;
            bool first;
            uint i;
            long lNum;
            bool cancel = false;
            // The connection parameters are reloaded from Path before any connection is made.
            FSQLParameters.Text = Path;         

            Extent = _layer.Extent;
            try
            {
                t = _type;
                first = true;
                i = 0;

                // The source layer's last uid serves as the total passed to the progress callback.
                lNum = _layer.GetLastUid();
                RaiseBusyPrepare(_layer, Format(_rsrc(GIS_RS_BUSY_SAVE), new object[] { Name }));

                // remove old layer
                try
                {
                    macroConnect();
                    macroTableDrop();
                    macroDisconnect();
                }
                catch (Exception) { }

                // The table is built with an empty extent; the real extent is gathered from the
                // imported shapes.
                Build(Path, GisExtent(0, 0, 0, 0), _type, _layer.DefaultDimension);

                macroConnect();
                Fields.Clear();
                ImportStructure(_layer);

                try
                {
                    maxNameLen = StrToInt(getCmd(98));
                }
                catch (Exception)
                {
                    maxNameLen = 16;
                }

                PrepareExportFieldNames(maxNameLen);

                macroTableAlter(this);
                ExportStructureToFLD();

                macroUpdateStart();
                macroBeginBatchMode();
                try
                {
                    foreach (DRAROVEL_Shape shap in _layer.Loop(_extent, _scope, _shape, _de9im))
                    {
                        shp = shap;

                        exportShape = shp.PrepareExportShape(CS, _extent, _truncated, true);

                        if (exportShape != null)
                        {
                            try
                            {
                                // Only shapes of the requested type are written, unless the type
                                // is Unknown, in which case every shape is written. The first
                                // written shape sets the extent and the layer type t, and later
                                // shapes grow the extent.
                                if (!exportShape.IsDeleted)
                                    if ((exportShape.ShapeType == t) || (_type == DRAROVEL_ShapeType.Unknown))
                                    {                                   
                                        if (first)
                                        {
                                            Extent = exportShape.Extent;
                                            t = exportShape.ShapeType;
                                            first = false;
                                        }
                                        else
                                            Extent = GisMaxExtent(Extent, exportShape.Extent);

                                        macroShapeUpdate(exportShape, true);
                                    }
                            }
                            finally
                            {
                                // A converted copy is freed here, while the source shape itself is
                                // left alone.
                                if (!ReferenceEquals(shap, exportShape))
                                    FreeObject(ref exportShape);
                            }
                        }
                        // Progress is reported when i modulo 100 equals 1, that is at the 2nd,
                        // 102nd and 202nd shape, and a cancel stops the loop.
                        if ((i % 100) == 1)
                        {
                            cancel = RaiseBusyShake(_layer, shap.Uid, lNum);
                            if (cancel)
                                break;
                        }
                        ++i;
                    }
                }
                finally
                {
                    // The finishing steps run even after an error or a cancel: the metadata hook,
                    // the commit, the end of batch mode, spatial index creation and UPDATE
                    // STATISTICS, whose failure is ignored.
                    macroMasterUpdate(Extent, t, "", DefaultDimension);
                    macroUpdateEnd();
                    macroEndBatchMode();
                    macroCreateSpatialIndex();
                    FIsModified = false;                  
                    try
                    {
                        oGisDb.sqlExec(Format(getCmd(75), new object[] { Table }));
                    }
                    catch (Exception) { } 
                }
            }
            finally
            {
                try
                {

                    // Disconnects, clears the shapes and fields, and reopens the layer so that it
                    // reads back the new table. Errors here are ignored, and the busy state is
                    // released afterwards.
                    macroDisconnect();
                    Items.Clear();
                    Fields.Clear();
                    FIsModified = false;
                    FIsOpened = false;
                    Open();
                }
                catch (Exception) { }
                RaiseBusyRelease(_layer);
            }
        }

        /// <inheritdoc/>
        public override void MergeLayerEx(DRAROVEL_LayerVector _layer,
                                                 DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, String _scope,
                                                 DRAROVEL_Shape _shape, String _de9im, bool _truncated, bool _restrict
                                          )
        {
            // Appends _layer's shapes to the existing table without dropping it. It merges the
            // structure (restricted when _restrict is set), writes the shapes in import mode
            // inside one global update, and then updates the statistics.
            if (IsReadOnly)
                return;

            if (_layer == null)
                return;

            int maxNameLen;
            DRAROVEL_Shape shp, exportShape;
            bool first;
            uint i;
            DRAROVEL_ShapeType t;
            long lNum;
            bool cancel = false;
            FSQLParameters.Text = Path;
            
            macroConnect();

            lNum = _layer.GetLastUid();

            Extent = Extent; // initialize dirty extent
            // A whole-world current extent is treated as unset, so the first written shape
            // replaces it; otherwise the extent grows from its current value.
            first = (GisIsWholeWorld(Extent))
                    ? true
                    : false;

            i = 0;
            t = _type;

            RaiseBusyPrepare(_layer, Format(_rsrc(GIS_RS_BUSY_SAVE), new object[] { Name }));
            try
            {
                try
                {
                    maxNameLen = StrToInt(getCmd(98));
                }
                catch (Exception)
                {
                    maxNameLen = 16;
                }

                PrepareExportFieldNames(maxNameLen);
                _layer.PrepareExportFieldNames(maxNameLen, !ReferenceEquals(this, _layer));

                MergeStructure(_layer, _restrict, true);

                this.macroUpdateStart();
                try
                {
                    foreach (DRAROVEL_Shape shap in _layer.Loop(_extent, _scope, _shape, _de9im))
                    {
                        shp = shap;

                        exportShape = shp.PrepareExportShape(CS, _extent, _truncated, true);

                        if (exportShape != null)
                        {
                            try
                            {
                                // Unlike import, the type t stays fixed at _type, so with a
                                // concrete type only matching shapes are merged.
                                if (!exportShape.IsDeleted)
                                    if ((exportShape.ShapeType == t) || (t == DRAROVEL_ShapeType.Unknown))
                                    {
                                        if (first)
                                        {
                                            Extent = exportShape.Extent;
                                            first = false;
                                        }
                                        else
                                            Extent = GisMaxExtent(Extent, exportShape.Extent);

                                        macroShapeUpdate(exportShape, true);
                                    }
                            }
                            finally
                            {
                                if (!ReferenceEquals(shap, exportShape))
                                    FreeObject(ref exportShape);
                            }
                        }
                        if ((i % 100) == 1)
                        {
                            cancel = RaiseBusyShake(_layer, shap.Uid, lNum);
                            if (cancel)
                                break;
                        }
                        ++i;
                    }
                }
                finally
                {
                    macroMasterUpdate(Extent, t, Table, DefaultDimension);
                    this.macroUpdateEnd();
                    try
                    {
                        oGisDb.sqlExec(Format(getCmd(75), new object[] { Table }));
                    }
                    catch (Exception) { } 
                    FIsModified = false;
                }
            }
            finally
            {
                RaiseBusyRelease(_layer);
            }
        }

        /// <summary>
        ///   Sql structure reload after layer modification.
        /// </summary>
        public void ReStructure()
        {
            macroQueryStructure();
        }

        /// <inheritdoc/>
        public override TList<DRAROVEL_LayerInfo> GetAvailableLayers()
        {
            // Lists the features registered in GFeatures (excluding GeometryType -1) with a shape
            // type taken from their code, listing unknown codes as points. Query errors end the
            // listing silently and layer errors from connecting are logged, so the method returns
            // whatever it collected.
            string name;
            int shape;
            DRAROVEL_ShapeType shape_type;

            TList<DRAROVEL_LayerInfo> l = new TList<DRAROVEL_LayerInfo>();
            try
            {
                macroConnect();

                try
                {
                    oGisDb.sqlQueryOpen(getCmd(23), 0);

                    while (!oGisDb.sqlQueryEof(0))
                    {
                        name = VarToString(oGisDb.sqlQueryGetFieldById(0, 0));
                        shape = VarToInt32(oGisDb.sqlQueryGetFieldById(1, 0));

                        switch (shape)
                        {
                            case 5: // sqlShapeTextNum
                            case 10: // sqlShapePointNum
                            {
                                shape_type = DRAROVEL_ShapeType.Point;
                                break;
                            }
                            case 3: // sqlShapeMultiPointNum
                            {
                                shape_type = DRAROVEL_ShapeType.MultiPoint;
                                break;
                            }
                            case 1: // sqlShapeArcNum
                            {
                                shape_type = DRAROVEL_ShapeType.Arc;
                                break;
                            }
                            case 2: // sqlShapePolygonNum
                            {
                                shape_type = DRAROVEL_ShapeType.Polygon;
                                break;
                            }
                            default:
                            {
                                shape_type = DRAROVEL_ShapeType.Point;
                                break;
                            }
                        }

                        l.Add(new DRAROVEL_LayerInfo(name,
                                                 DRAROVEL_RegisteredLayerType.Vector,
                                                 shape_type
                                                 ));

                        oGisDb.sqlQueryMoveNext(0);
                    }
                }
                catch (Exception) { }

                finally
                {
                    oGisDb.sqlQueryClose(0);
                    macroDisconnect();
                }
            }
            catch (EGIS_Exception ex)
            {
                DRAROVEL_Logger.AsError(__Global.GetClassName(this),ex.Message );
            }
            return l;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Shape GetShape(long _uid, int _cursor)
        {
            // Finds a shape by uid: first through the base class, then in the cursor's current
            // shape, then by walking forward while uids stay below _uid, since rows are ordered by
            // uid. If it is still missing, the cursor is reopened over GIS_UID from _uid to
            // _uid+500 with uid ordering forced (1200 to 1700 for uid 1200), and the first shape
            // is taken if it matches.
            lockThread();
            DRAROVEL_Shape result;
            try
            {
                result = base.GetShape(_uid, _cursor);
                if (result == null)
                {
                    if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid))
                        result = cursorShape(_cursor);
                    else
                    {
                        bool found = false;

                        while (!cursorEof(_cursor))
                        {
                            cursorNext(_cursor);

                            if (cursorShape(_cursor) != null)
                            {
                                if (cursorShape(_cursor).Uid == _uid)
                                {
                                    result = cursorShape(_cursor);
                                    found = true;
                                    break;
                                }
                                else if (cursorShape(_cursor).Uid > _uid)
                                    break;
                            }
                            else
                                break;
                        }

                        if (!found)
                        {
                            cursorSql[_cursor].disableJoinPrimary = true;
                            try
                            {
                                cursorFirst(_cursor, false, GisWholeWorld( ), 
                                            Format(getCmd(96), new object[] { "GIS_UID", _uid, "GIS_UID", _uid + 500 }),
                                            null, "", true);
                            }
                            finally
                            {
                                cursorSql[_cursor].disableJoinPrimary = false;
                            }

                            if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid))
                                result = cursorShape(_cursor);
                        }
                    }
                }
            }
            finally
            {
                unlockThread();
            }
            return result;
        }

        /// <inheritdoc/>
        public override long GetLastUid()
        {
            // Returns the larger of the database maximum and the base class's last uid, so 41 in
            // the table and 45 in the layer give 45.
            lockThread();
            try
            {
                long lastInDB = macroUidLast();
                long lastInLayer = base.GetLastUid();
                if (lastInDB > lastInLayer)
                    lastInLayer = lastInDB;
                return lastInLayer;
            }
            finally 
            {
                unlockThread();
            }
        }

        /// <inheritdoc />
        public override long GetNewUid()
        {
            // Reserves a new uid under the thread lock by inserting a placeholder row through
            // macroUidReserve.
            lockThread();
            try
            {
                return macroUidReserve();
            }
            finally
            {
                unlockThread();
            }
        }

        /// <inheritdoc/>
        public override void SaveData()
        {
            // Saves modified shapes. Field rules are saved first, even for read-only layers. Then
            // columns are altered, the structure is exported, and modified shapes are deleted or
            // written in one global update before the layer is refreshed. Items are cleared and
            // the metadata hook runs only when the loop ended without an exception; a cancel still
            // counts as completed.
            int i, iCnt, iTotal;
            uint saveCounter;
            DRAROVEL_Shape shp;
            bool first;
            bool cancel = false;

            SaveFieldRules();

            if (IsReadOnly)
                return;

            iCodePage = CodePage;
            iJoinCodePage = JoinCodePage;
            iTotal = Items.Count;
            RaiseBusyPrepare(this, Format(_rsrc(GIS_RS_BUSY_SAVE), new object[] { Name }));

            try
            {
                macroConnect();
                macroTableAlter(this);

                first = true;

                ExportStructureToFLD();

                bool is_completed = false;
                macroUpdateStart();
                try
                {
                    iCnt = Items.Count - 1;
                    saveCounter = 0;
                    i = 0;
                    while (i <= iCnt)
                    {
                        shp = Items[i];

                        if (shp.IsModified)
                        {
                            if (shp.IsDeleted)
                                macroShapeDelete(shp.Uid);
                            else
                            {
                                if (first)
                                {
                                    // The first written shape replaces an empty or whole-world
                                    // extent, and every written shape then grows it.
                                    if (GisIsNoWorld(Extent) || GisIsWholeWorld(Extent))
                                        Extent = shp.Extent;
                                    first = false;
                                }

                                Extent = GisMaxExtent(Extent, shp.Extent);

                                macroShapeUpdate(shp, false);

                                ++saveCounter;

                                // Progress is reported at the 1st, 101st and 201st written shape,
                                // together with the item position and the total.
                                if ((saveCounter % 100) == 1)
                                {
                                    cancel = RaiseBusyShake(this, i + 1, iTotal);
                                    if (cancel)
                                        break;
                                }
                            }
                        }
                        ++i;
                    }
         
                    is_completed = true;

                }
                finally
                {
                    macroUpdateEnd();
                    if (is_completed)
                    {
                        if (!first)
                            macroMasterUpdate(Extent, DefaultShapeType, Table, DefaultDimension);
                        Items.Clear();
                    }

                    // Spatial index creation, structure reload and the candidate reset for cursors
                    // 0 and 1 run in finally, even when the save failed.
                    macroCreateSpatialIndex();
                    macroQueryStructure();
                    FIsModified = false;

                    for (int j = 0; j <= 1; j++)
                    {
                        prepareCandidates(j);
                        cursorSql[j].currShape = null;
                    }

                }
            }
            finally
            {
                RaiseBusyRelease(this);
            }
            base.SaveData();
        }

        /// <inheritdoc/>
        public override int DormantGain()
        {
            // Returns 0 when dormant mode is off and 1 for any other mode.
            int  result;

            switch (DormantMode)
            {
                case DRAROVEL_LayerDormantMode.Off: result = 0;
                                                break;
                default: result = 1;
                                                break;
            }

            return result;
        }

        /// <inheritdoc/>
        public override void Dormant()
        {
            // After the base class's dormant work, closes query 0 and write channels 0 and 1.
            if (DormantMode == DRAROVEL_LayerDormantMode.Off)
                return;

            base.Dormant();

            oGisDb.sqlQueryClose(0);
            oGisDb.sqlTableClose(0);
            oGisDb.sqlTableClose(1);
        }

        /// <inheritdoc/>
        public override DRAROVEL_Layer.MetaClass GetMetaClass() {
          return DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass.Instance;
        }
        #endregion

        #region protected structures

        /// <summary>
        /// Read state for one cursor slot in cursorSql.
        /// </summary>
        public struct T_cursorSql_LayerSqlGmMsSpatial 
      {
            /// <summary>
            /// Tells whether the slot belongs to an open cursor; cursorClose trims unused slots
            /// from the end of the array.
            /// </summary>
            public bool curInUse;

            /// <summary>
            /// Set by cursorFirst so that the first cursorNext does not move past the first row.
            /// </summary>
            public bool isFirst;

            public bool isEof;

            /// <summary>
            /// Forces ORDER BY uid in cursorFirst; GetShape sets it while it re-queries a uid
            /// range.
            /// </summary>
            public bool disableJoinPrimary;

            /// <summary>
            /// When set, the SQL filter is left out of the select and cursorNext checks each shape
            /// with isInScope.
            /// </summary>
            public bool fullSearch;

            /// <summary>
            /// The shape returned by cursorShape; cursorNext clears it before reading each row.
            /// </summary>
            public DRAROVEL_Shape currShape;

            /// <summary>
            /// Shape holders created in cursorOpen and freed in cursorClose.
            /// </summary>
            public DRAROVEL_ShapePoint currPoint;

            public DRAROVEL_ShapeArc currArc;

            public DRAROVEL_ShapePolygon currPolygon;

            public DRAROVEL_ShapeMultiPoint currMultipoint;

            public DRAROVEL_ShapeComplex currComplex;

      }
        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, so it's becomes
        /// it''s. A null value stays null.
        /// </summary>
        private static string sqlLiteral(string _value)
        {
            return _value == null ? _value : _value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets for use inside a [bracketed] identifier, so a]b becomes a]]b. A
        /// null value stays null.
        /// </summary>
        private static string sqlBracketName(string _value)
        {
            return _value == null ? _value : _value.Replace("]", "]]");
        }

        /// <summary>
        /// Issues the metadata deletes for one field by feature and field name, in the order
        /// FieldLookup, then AttributeProperties through a FieldLookup subquery, then
        /// GFieldMapping. Errors propagate to the caller.
        /// </summary>
        internal void deleteFieldMetadata(string _field)
        {
            string name = sqlLiteral(strName);
            string field = sqlLiteral(_field);
            oGisDb.sqlExec(Format(getCmd(70), new object[] { name, field }));
            oGisDb.sqlExec(Format(getCmd(69), new object[] { name, field }));
            oGisDb.sqlExec(Format(getCmd(71), new object[] { name, field }));
        }

        /// <summary>
        /// Registers a new column with a FieldLookup row, then an AttributeProperties row (not a
        /// key, displayable, with the per-type code, format and precision given) and a
        /// GFieldMapping row with the same code. Float fields get the General Number format with
        /// precision 6, and field types not listed get only the FieldLookup row.
        /// </summary>
        internal void registerFieldMetadata(String _field, DRAROVEL_FieldType _type)
        {
            string name = sqlLiteral(strName);
            string field = sqlLiteral(_field);
            oGisDb.sqlExec(Format(getCmd(79), new object[] { name, field }));
            switch (_type)
            {
                case DRAROVEL_FieldType.String:
                    {
                        oGisDb.sqlExec(Format(getCmd(78), new object[] { 0, "", 10, 1, 0, name, field }));
                        oGisDb.sqlExec(Format(getCmd(82), new object[] { name, field, 10, "NULL", "NULL", "NULL", "NULL", "NULL" }));
                        break;
                    }
                case DRAROVEL_FieldType.Date:
                    {
                        oGisDb.sqlExec(Format(getCmd(78), new object[] { 0, "Date", 8, 1, 0, name, field }));
                        oGisDb.sqlExec(Format(getCmd(82), new object[] { name, field, 8, "NULL", "NULL", "NULL", "NULL", "NULL" }));
                        break;
                    }
                case DRAROVEL_FieldType.Boolean:
                    {
                        oGisDb.sqlExec(Format(getCmd(78), new object[] { 0, "", 1, 1, 0, name, field }));
                        oGisDb.sqlExec(Format(getCmd(82), new object[] { name, field, 1, "NULL", "NULL", "NULL", "NULL", "NULL" }));
                        break;
                    }
                case DRAROVEL_FieldType.Number:
                    {
                        oGisDb.sqlExec(Format(getCmd(78), new object[] { 0, "General Number", 4, 1, 0, name, field }));
                        oGisDb.sqlExec(Format(getCmd(82), new object[] { name, field, 4, "NULL", "NULL", "NULL", "NULL", "NULL" }));
                        break;
                    }
                case DRAROVEL_FieldType.Float:
                    {
                        oGisDb.sqlExec(Format(getCmd(78), new object[] { 0, "General Number", 7, 1, 6, name, field }));
                        oGisDb.sqlExec(Format(getCmd(82), new object[] { name, field, 7, "NULL", "NULL", "NULL", "NULL", "NULL" }));
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns true when the extent is exactly -2147483648 to 2147483647 on both axes, the same
        /// bounds seeded into GParameters; macroGetMetadata then reads the extent from the data
        /// instead.
        /// </summary>
        internal static bool isExtentUndefined(ref T_extentInfo _info, DRAROVEL_Extent _extent)
        {
            bool result = (_extent.XMin == -2147483648.0 && _extent.YMin == -2147483648.0 &&
                           _extent.XMax == 2147483647.0 && _extent.YMax == 2147483647.0);
            return result;
        }

        /// <summary>
        /// Fills _info.ext from template 35 over the layer table on query 0, where column 0 is
        /// XMIN, 1 is YMIN, 2 is XMAX and 3 is YMAX. A conversion error writes fixed fallback
        /// values, and an empty result leaves the extent unchanged.
        /// </summary>
        internal static void readExtentFromData(ref T_extentInfo _info)
        {
            _info.layer.oGisDb.sqlQueryOpen(Format(_info.layer.getCmd(35), new object[] { _info.layer.FGeometryColumnNative, _info.layer.FGeometryColumnNative, _info.layer.FGeometryColumnNative, _info.layer.FGeometryColumnNative, _info.layer.Table }), 0);
            if (!_info.layer.oGisDb.sqlQueryEof(0))
            {
                try
                {
                    _info.ext.XMin = VarToDouble(_info.layer.oGisDb.sqlQueryGetFieldById(0, 0));
                    _info.ext.XMax = VarToDouble(_info.layer.oGisDb.sqlQueryGetFieldById(2, 0));
                    _info.ext.YMin = VarToDouble(_info.layer.oGisDb.sqlQueryGetFieldById(1, 0));
                    _info.ext.YMax = VarToDouble(_info.layer.oGisDb.sqlQueryGetFieldById(3, 0));
                }
                catch (Exception)
                {
                    _info.ext.XMin = -2147483648.0;
                    _info.ext.XMax = -2147483648.0;
                    _info.ext.YMin = 2147483647.0;
                    _info.ext.YMax = 2147483647.0;
                }
            }
            _info.layer.oGisDb.sqlQueryClose(0);
        }

        /// <summary>
        /// Pairs a layer with the extent being computed, so the static helpers can use that layer's
        /// connection and templates.
        /// </summary>
        internal struct T_extentInfo
        {
            public DRAROVEL_LayerSqlGmMsSpatialAbstract layer;

            public DRAROVEL_Extent ext;
        }
    }
}
