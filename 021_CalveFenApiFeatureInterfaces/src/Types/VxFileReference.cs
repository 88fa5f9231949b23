namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// Represents a reference to a file in the type store.
/// </summary>
[ApiDataContract]
public sealed class VxFileReference
{
    /// <summary>
    /// Segments are joined with Path.Combine, so each entry must list folders one per element, e.g.
    /// ["ValvaRiaVX","Config","Macros"].
    /// </summary>
    private static readonly Dictionary<KnownAppDataPath, string[]> _wellKnownAppDataPaths = new()
    {
        {KnownAppDataPath.Common, ["Common"]},
        {KnownAppDataPath.CommonBackups, ["Common","Backups"]},
        {KnownAppDataPath.CommonCatalogs, ["Common","Catalogs"]},
        {KnownAppDataPath.CommonConfig, ["Common","Config"]},
        {KnownAppDataPath.CommonDataExchange, ["Common","DataExchange"]},
        {KnownAppDataPath.CommonDataValidator, ["Common","DataValidator"]},
        {KnownAppDataPath.CommonImages, ["Common","Images"]},
        {KnownAppDataPath.CommonLogo, ["Common","Logo"]},
        {KnownAppDataPath.CommonMappings, ["Common","Mappings"]},
        {KnownAppDataPath.CommonModules, ["Common","Modules"]},
        {KnownAppDataPath.CommonReports, ["Common","Reports"]},
        {KnownAppDataPath.CommonResources, ["Common","Resources"]},
        {KnownAppDataPath.CommonSchemas, ["Common","Schemas"]},
        {KnownAppDataPath.CommonServiceHost, ["Common","ServiceHost"]},
        {KnownAppDataPath.CommonSymbols, ["Common","Symbols"]},
        {KnownAppDataPath.CommonTemplates, ["Common","Templates"]},
        {KnownAppDataPath.ValvaRiaMapVX, ["ValvaRiaMapVX"]},
        {KnownAppDataPath.ValvaRiaMapVXCustomProjections, ["ValvaRiaMapVX","CustomProjections"]},
        {KnownAppDataPath.ValvaRiaMapVXLayerValidation, ["ValvaRiaMapVX","LayerValidation"]},
        {KnownAppDataPath.ValvaRiaMapVXMappings, ["ValvaRiaMapVX","Mappings"]},
        {KnownAppDataPath.ValvaRiaMapVXNodeTemplates, ["ValvaRiaMapVX","NodeTemplates"]},
        {KnownAppDataPath.ValvaRiaMapVXPlotTemplates, ["ValvaRiaMapVX","PlotTemplates"]},
        {KnownAppDataPath.ValvaRiaMapVXPlugins, ["ValvaRiaMapVX","Plugins"]},
        {KnownAppDataPath.ValvaRiaMapVXRibbonCustomization, ["ValvaRiaMapVX","RibbonCustomization"]},
        {KnownAppDataPath.ValvaRiaMapVXSymbols, ["ValvaRiaMapVX","Symbols"]},
        {KnownAppDataPath.ValvaRiaMapVXThemes, ["ValvaRiaMapVX","Themes"]},
        {KnownAppDataPath.ValvaRiaMapVXTileCache, ["ValvaRiaMapVX","TileCache"]},
        {KnownAppDataPath.ValvaRiaVX, ["ValvaRiaVX"]},
        {KnownAppDataPath.ValvaRiaVXConfig, ["ValvaRiaVX","Config"]},
        {KnownAppDataPath.ValvaRiaVXConfigMacros, ["ValvaRiaVX","Config","Macros"]},
        {KnownAppDataPath.ValvaRiaVXConfigOSD, ["ValvaRiaVX","Config","OSD"]},
        {KnownAppDataPath.ValvaRiaVXConfigPresets, ["ValvaRiaVX","Config","Presets"]},
        {KnownAppDataPath.ValvaRiaVXConfigProfiles, ["ValvaRiaVX","Config","Profiles"]},
        {KnownAppDataPath.ValvaRiaVXConfigReporting, ["ValvaRiaVX","Config","Reporting"]},
        {KnownAppDataPath.ValvaRiaVXConfigRibbon, ["ValvaRiaVX","Config","Ribbon"]},
        {KnownAppDataPath.ValvaRiaVXConfigTransfer, ["ValvaRiaVX","Config","Transfer"]},
        {KnownAppDataPath.ValvaRiaVXReporting, ["ValvaRiaVX","Reporting"]},
    };

    /// <summary>
    /// An enum value absent from this table is not an error: the reference is then built from the
    /// additional paths alone.
    /// </summary>
    private static readonly Dictionary<KnownProgramPath, string[]> _wellKnownProgramPaths = new()
    {
        {KnownProgramPath.Assemblies, ["Assemblies"]},
        {KnownProgramPath.CleverScan, ["CleverScan"]},
        {KnownProgramPath.LaserScan, ["LaserScan"]},
        {KnownProgramPath.LightViewer, ["LightViewer"]},
        {KnownProgramPath.MetaResources, ["MetaResources"]},
        {KnownProgramPath.Plugins, ["Plugins"]},
        {KnownProgramPath.ScanExplorer, ["ScanExplorer"]},
        {KnownProgramPath.ValvaRia3D, ["ValvaRia3D"]},
        {KnownProgramPath.ValvaRiaDigiSewer, ["ValvaRiaDigiSewer"]},
        {KnownProgramPath.ValvaRiaDraw, ["ValvaRiaDraw"]},
        {KnownProgramPath.ValvaRiaMapVX, ["ValvaRiaMapVX"]},
        {KnownProgramPath.ValvaRiaMerger, ["ValvaRiaMerger"]},
        {KnownProgramPath.ValvaRiaVX, ["ValvaRiaVX"]},
    };

    /// <summary>
    /// Gets or sets the root folder type.
    /// </summary>
    [ApiDataMember(1)]
    public RootFolderType RootFolder { get; set; }

    /// <summary>
    /// Gets or sets the relative path within the root folder.
    /// </summary>
    [ApiDataMember(2)]
    public string RelativePath { get; set; }

    /// <summary>
    /// Gets or sets the file name.
    /// </summary>
    [ApiDataMember(3)]
    public string FileName { get; set; }

    /// <summary>
    /// Gets or sets the absolute path.
    /// </summary>
    [ApiDataMember(4)]
    public string AbsolutePath { get; set; }

    /// <summary>
    /// The last path segment becomes FileName and everything before it RelativePath, e.g.
    /// ("Config","a.xml") gives RelativePath "Config" and FileName "a.xml". With a single segment
    /// RelativePath is empty; with no segments Path.Combine yields an empty string and both parts
    /// follow from that. AbsolutePath is never set here.
    /// </summary>
    private static VxFileReference CreateFileRef(RootFolderType rootFolder, params string[] paths)
    {
        return new VxFileReference
        {
            RootFolder = rootFolder,
            RelativePath = Path.GetDirectoryName(Path.Combine(paths)),
            FileName = Path.GetFileName(Path.Combine(paths))
        };
    }

    /// <summary>
    /// Creates a program file reference.
    /// </summary>
    /// <param name="paths">The paths.</param>
    /// <returns>The created VxFileReference.</returns>
    public static VxFileReference CreateProgramFileRef(params string[] paths)
    {
        // Every segment is taken as given; the last one must be the file name.
        return CreateFileRef(RootFolderType.Program, paths);
    }

    /// <summary>
    /// Creates a program file reference from a well known path.
    /// </summary>
    /// <param name="wellKnownPath">The well known path.</param>
    /// <param name="additionalPaths">The additional paths.</param>
    /// <returns>The created VxFileReference.</returns>
    public static VxFileReference CreateProgramFileRef(KnownProgramPath wellKnownPath, params string[] additionalPaths)
    {
        //add the predefined parts of the path
        if (!_wellKnownProgramPaths.TryGetValue(wellKnownPath, out var paths))
        {
            // An unknown key falls back to no prefix instead of throwing.
            paths = [];
        }

        // A fresh list is built so the shared static arrays are never changed by AddRange.
        var allPaths = new List<string>(paths);
        allPaths.AddRange(additionalPaths);

        // The prefix comes first and additionalPaths last, so the final additional path is the
        // file name.
        return CreateFileRef(RootFolderType.Program, [.. allPaths]);
    }

    /// <summary>
    /// Creates an app data file reference.
    /// </summary>
    /// <param name="paths">The paths.</param>
    /// <returns>The created VxFileReference.</returns>
    public static VxFileReference CreateAppDataFileRef(params string[] paths)
    {
        // Same splitting as CreateProgramFileRef, but rooted in AppData.
        return CreateFileRef(RootFolderType.AppData, paths);
    }

    /// <summary>
    /// Creates an app data file reference from a well known path.
    /// </summary>
    /// <param name="wellKnownPath">The well known path.</param>
    /// <param name="additionalPaths">The additional paths.</param>
    /// <returns>The created VxFileReference.</returns>
    public static VxFileReference CreateAppDataFileRef(KnownAppDataPath wellKnownPath, params string[] additionalPaths)
    {
        //add the predefined parts of the path
        if (!_wellKnownAppDataPaths.TryGetValue(wellKnownPath, out var paths))
        {
            // An unknown key falls back to no prefix instead of throwing.
            paths = [];
        }

        // Copying keeps the shared static arrays unchanged.
        var allPaths = new List<string>(paths);
        allPaths.AddRange(additionalPaths);

        // Prefix folders come first, so the last additional path is taken as the file name.
        return CreateFileRef(RootFolderType.AppData, [.. allPaths]);
    }
}
