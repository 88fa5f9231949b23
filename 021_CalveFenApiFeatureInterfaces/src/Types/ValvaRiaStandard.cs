namespace CalveFen.Api.FeatureInterfaces.Types;

/// <summary>
/// Represents a ValvaRia standard.
/// </summary>
[ApiDataContract]
public sealed class ValvaRiaStandard
{
    /// <summary>
    /// Gets or sets the name of the standard.
    /// </summary>
    [ApiDataMember(1)]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the country.
    /// </summary>
    [ApiDataMember(2)]
    public string Country { get; set; }

    /// <summary>
    /// Gets or sets the language.
    /// </summary>
    [ApiDataMember(3)]
    public string Language { get; set; }

    /// <summary>
    /// Gets or sets the section template ID.
    /// </summary>
    [ApiDataMember(4)]
    public Guid? SectionTemplateId { get; set; }

    /// <summary>
    /// Gets or sets the section catalog ID.
    /// </summary>
    [ApiDataMember(5)]
    public Guid? SectionCatalogId { get; set; }

    /// <summary>
    /// Gets or sets the lateral template ID.
    /// </summary>
    [ApiDataMember(6)]
    public Guid? LateralTemplateId { get; set; }

    /// <summary>
    /// Gets or sets the lateral catalog ID.
    /// </summary>
    [ApiDataMember(7)]
    public Guid? LateralCatalogId { get; set; }

    /// <summary>
    /// Gets or sets the node template ID.
    /// </summary>
    [ApiDataMember(8)]
    public Guid? NodeTemplateId { get; set; }

    /// <summary>
    /// Gets or sets the node catalog ID.
    /// </summary>
    [ApiDataMember(9)]
    public Guid? NodeCatalogId { get; set; }

    /// <summary>
    /// Gets or sets the list of valid license slots.
    /// </summary>
    [ApiDataMember(10)]
    public List<int> ValidLicenseSlots { get; set; } = [];

    /// <summary>
    /// Gets or sets the list of export types.
    /// </summary>
    [ApiDataMember(11)]
    public List<string> ExportTypes { get; set; } = [];

    /// <summary>
    /// Gets or sets default export type of standard.
    /// May not be set.
    /// </summary>
    [ApiDataMember(12)]
    public string DefaultExportType { get; set; }
}
