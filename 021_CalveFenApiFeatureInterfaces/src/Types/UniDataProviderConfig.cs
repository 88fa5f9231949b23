namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// Configuration for UniDataProvider.
/// </summary>
[ApiDataContract]
public sealed class UniDataProviderConfig
{
    /// <summary>
    /// Gets or sets the file reference for the database definitions file.
    /// </summary>
    [ApiDataMember(1)]
    public VxFileReference DbDefinitionsFile { get; set; }

    /// <summary>
    /// Gets or sets the file reference for the schema indexes file.
    /// </summary>
    [ApiDataMember(2)]
    public VxFileReference SchemaIndexesFile { get; set; }
}
