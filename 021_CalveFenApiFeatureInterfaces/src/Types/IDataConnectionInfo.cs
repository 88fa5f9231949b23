/*
 * Shared types for the feature contracts: a connection-description interface that validates
 * itself, and enums for database engines, well-known app-data and program folders, root folder
 * kinds, and database value kinds.
 */
namespace CalveFen.Api.FeatureInterfaces.Types;

public interface IDataConnectionInfo
{
    /// <summary>
    /// Implementations must assign message before returning, as C# requires for out parameters, so
    /// callers can read it whatever the boolean result.
    /// </summary>
    bool IsValid(out string message);
}

public enum DatabaseType
{
    /// <summary>
    /// Unknown is the zero member, so an unset DatabaseType field defaults to it.
    /// </summary>
    Unknown,
    SQLite,
    SqlServer,
    MSAccess
}

public enum KnownAppDataPath
{
    /// <summary>
    /// None is the zero member, the value an unset folder field holds.
    /// </summary>
    None,

    Common,
    CommonBackups,
    CommonCatalogs,
    CommonConfig,
    CommonDataExchange,
    CommonDataValidator,
    CommonImages,
    CommonLogo,
    CommonMappings,
    CommonModules,
    CommonReports,
    CommonResources,
    CommonSchemas,
    CommonServiceHost,
    CommonSymbols,
    CommonTemplates,

    ValvaRiaMapVX,
    ValvaRiaMapVXCustomProjections,
    ValvaRiaMapVXLayerValidation,
    ValvaRiaMapVXMappings,
    ValvaRiaMapVXNodeTemplates,
    ValvaRiaMapVXPlotTemplates,
    ValvaRiaMapVXPlugins,
    ValvaRiaMapVXRibbonCustomization,
    ValvaRiaMapVXSymbols,
    ValvaRiaMapVXThemes,
    ValvaRiaMapVXTileCache,

    ValvaRiaVX,
    ValvaRiaVXConfig,
    ValvaRiaVXConfigMacros,
    ValvaRiaVXConfigOSD,
    ValvaRiaVXConfigPresets,
    ValvaRiaVXConfigProfiles,
    ValvaRiaVXConfigReporting,
    ValvaRiaVXConfigRibbon,
    ValvaRiaVXConfigTransfer,
    ValvaRiaVXReporting
}

public enum KnownProgramPath
{
    None,

    Assemblies,
    CleverScan,
    LaserScan,
    LightViewer,
    MetaResources,
    Plugins,
    ScanExplorer,
    ValvaRia3D,
    ValvaRiaDigiSewer,
    ValvaRiaDraw,
    ValvaRiaMapVX,
    ValvaRiaMerger,
    ValvaRiaVX
}

public enum RootFolderType
{
    Unknown,

    AppData,
    Program
}

public enum DbValueKind
{
    Null,
    Boolean,
    Int32,
    Int64,
    Double,
    Decimal,
    String,
    DateTime,
    Guid,
    Bytes
}
