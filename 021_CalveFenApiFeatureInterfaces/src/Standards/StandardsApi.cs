using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Standards;

/// <summary>
/// The request to get all standards.
/// </summary>
[ApiDataContract]
public sealed class StandardsGetAllRequest : IApiRequest
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiRequest ApiCall { get; set; } = new ApiRequest();
}

/// <summary>
/// The response to get all standards.
/// </summary>
[ApiDataContract]
public sealed class StandardsGetAllResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// A List of all standards.
    /// </summary>
    [ApiDataMember(2)]
    public List<ValvaRiaStandard> Standards { get; set; } = [];
}

/// <summary>
/// The request to get standards by country.
/// </summary>
[ApiDataContract]
public sealed class StandardsGetByCountryRequest : IApiRequest
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiRequest ApiCall { get; set; } = new ApiRequest();

    /// <summary>
    /// The country to filter the standards by.
    /// </summary>
    [ApiDataMember(2)]
    public string Country { get; set; }

    /// <summary>
    /// The language to filter the standards by.
    /// </summary>
    [ApiDataMember(3)]
    public string Language { get; set; }


    /// <summary>
    /// The license slots to include in the search.
    /// </summary>
    [ApiDataMember(4)]
    public List<int> IncludeLicenseSlots { get; set; } = [];

    /// <summary>
    /// The license slots to exclude in the search.
    /// </summary>
    [ApiDataMember(5)]
    public List<int> ExcludeLicenseSlots { get; set; } = [];
}

/// <summary>
/// The response to get standards by country.
/// </summary>
[ApiDataContract]
public sealed class StandardsGetByCountryResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// A List of standards.
    /// </summary>
    [ApiDataMember(2)]
    public List<ValvaRiaStandard> Standards { get; set; } = [];
}

/// <summary>
/// The request to get standards by references.
/// </summary>
[ApiDataContract]
public sealed class StandardsGetByReferencesRequest : IApiRequest
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiRequest ApiCall { get; set; } = new ApiRequest();

    /// <summary>
    /// The Section Template IDs to match against standards.
    /// </summary>
    [ApiDataMember(2)]
    public List<Guid> SectionTemplateIds { get; set; } = [];

    /// <summary>
    /// The Section Catalog IDs to match against standards.
    /// </summary>
    [ApiDataMember(3)]
    public List<Guid> SectionCatalogIds { get; set; } = [];

    /// <summary>
    /// The Lateral Template IDs to match against standards.
    /// </summary>
    [ApiDataMember(4)]
    public List<Guid> LateralTemplateIds { get; set; } = [];

    /// <summary>
    /// The Lateral Catalog IDs to match against standards.
    /// </summary>
    [ApiDataMember(5)]
    public List<Guid> LateralCatalogIds { get; set; } = [];

    /// <summary>
    /// The Node Template IDs to match against standards.
    /// </summary>
    [ApiDataMember(6)]
    public List<Guid> NodeTemplateIds { get; set; } = [];

    /// <summary>
    /// The Node Catalog IDs to match against standards.
    /// </summary>
    [ApiDataMember(7)]
    public List<Guid> NodeCatalogIds { get; set; } = [];
}

/// <summary>
/// The response to get standards by references.
/// </summary>
[ApiDataContract]
public sealed class StandardsGetByReferencesResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// The standards that match the provided references.
    /// </summary>
    [ApiDataMember(2)]
    public List<ValvaRiaStandard> Standards { get; set; } = [];
}

/// <summary>
/// The request to get default export type by standard id.
/// </summary>
[ApiDataContract]
public sealed class StandardsGetDefaultExportRequest : IApiRequest
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiRequest ApiCall { get; set; } = new ApiRequest();

    /// <summary>
    /// Catalog id of the standard
    /// </summary>
    [ApiDataMember(2)]
    public Guid CatalogId { get; set; }
}


/// <summary>
/// Response for the request of default export type by standard id.
/// </summary>
[ApiDataContract]
public sealed class StandardsGetDefaultExportResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();

    /// <summary>
    /// Default export type of standard if exists; otherwise null.
    /// </summary>
    [ApiDataMember(2)]
    public string DefaultExportType { get; set; }
}

/// <summary>
/// The request to register standards.
/// </summary>
[ApiDataContract]
public sealed class StandardsRegisterRequest : IApiRequest
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiRequest ApiCall { get; set; } = new ApiRequest();

    /// <summary>
    /// A List of standards to register.
    /// </summary>
    [ApiDataMember(2)]
    public List<ValvaRiaStandard> Standards { get; set; } = [];
}

/// <summary>
/// The response to register standards.
/// </summary>
[ApiDataContract]
public sealed class StandardsRegisterResponse : IApiResponse
{
    /// <summary>
    /// ApiCall
    /// </summary>
    [ApiDataMember(1)]
    public ApiResponse ApiCall { get; set; } = new ApiResponse();
}
