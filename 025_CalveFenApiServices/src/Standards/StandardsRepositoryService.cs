/*
 * Answers standards queries by filtering the list held by the configuration loader, and adds new
 * standards through that same loader. Each public method rejects a missing request or ApiCall,
 * reads GetStandards, applies the static match predicates below and wraps the result in a response
 * that echoes the call ID. The read methods set IsSuccess to true even when nothing matches. Only
 * registration writes, and it turns exceptions from the loader into a failed response instead of
 * letting them escape. Every method runs synchronously and returns an already completed task.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Standards;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.Services.Standards
{
  /// <summary>
  /// Service for managing standards.
  /// </summary>
  public class StandardsRepositoryService
    : IApiStandardsRepositoryService,
      IApiStandardsGetAllFeature,
      IApiStandardsGetByCountryFeature,
      IApiStandardsGetByReferencesFeature,
      IApiStandardsGetDefaultExportFeature,
      IApiStandardsRegisterFeature
  {
    /// <summary>
    /// Shared with the loader when the public constructor is used, so service and loader entries go
    /// to the same category.
    /// </summary>
    private readonly ILogger _logger;
    /// <summary>
    /// Owns the cached list and the JSON file; every query here reads through it, so a Reload on
    /// the loader changes what later requests see.
    /// </summary>
    private readonly IStandardsConfigurationLoader _configurationLoader;

    /// <summary>
    /// Initializes a new instance of the <see cref="StandardsRepositoryService"/> class.
    /// </summary>
    /// <param name="logger">The logger for the service.</param>
    /// <param name="fileSystemProvider">The file system provider for resolving standards file paths.</param>
    public StandardsRepositoryService(
      ILogger<StandardsRepositoryService> logger,
      IApiFileSystemProvider fileSystemProvider)
      : this(logger, new StandardsConfigurationLoader(logger, fileSystemProvider))
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="StandardsRepositoryService"/> class with a custom configuration loader.
    /// </summary>
    internal StandardsRepositoryService(ILogger logger, IStandardsConfigurationLoader configurationLoader)
    {
      // The internal constructor lets another loader be passed in; both checks run before any
      // field is set.
      ArgumentNullException.ThrowIfNull(logger);
      ArgumentNullException.ThrowIfNull(configurationLoader);
      _logger = logger;
      _configurationLoader = configurationLoader;
    }

    /// <inheritdoc/>
    public Task<StandardsGetAllResponse> GetAllStandardsAsync(StandardsGetAllRequest request)
    {
      // A request that is present but has a null ApiCall is rejected the same way as a null
      // request, because every response needs ApiCall.Id.
      if (request?.ApiCall is null)
        throw new ArgumentNullException(nameof(request));

      _logger.LogDebug("Received get all standards ({MethodName}) request with ID: {RequestId}", nameof(GetAllStandardsAsync), request.ApiCall.Id);

      // ToList copies the cached list, so a caller that changes the returned Standards does not
      // change the loader's cache. After a failed load the loader caches an empty list, so this
      // returns no entries with IsSuccess true until Reload is called.
      var response = new StandardsGetAllResponse()
      {
        ApiCall = new()
        {
          RequestId = request.ApiCall.Id,
          IsSuccess = true,
          Message = "Standards retrieved successfully."
        },
        Standards = _configurationLoader.GetStandards().ToList()
      };

      _logger.LogDebug("Executed get all standards ({MethodName}) request with ID: {RequestId}", nameof(GetAllStandardsAsync), request.ApiCall.Id);

      return Task.FromResult(response);
    }

    /// <inheritdoc/>
    public Task<StandardsGetByCountryResponse> GetStandardsByCountryAsync(StandardsGetByCountryRequest request)
    {
      if (request?.ApiCall is null)
        throw new ArgumentNullException(nameof(request));

      _logger.LogDebug("Received get standards by country ({MethodName}) request with ID: {RequestId}", nameof(GetStandardsByCountryAsync), request.ApiCall.Id);

      // The four filters combine with AND. An empty country or language, or an empty or null slot
      // list, turns that filter off, so a request with no filters returns every standard.
      var filteredStandards = _configurationLoader.GetStandards()
        .Where(s => MatchesCountry(s, request.Country))
        .Where(s => MatchesLanguage(s, request.Language))
        .Where(s => MatchesIncludedLicenses(s, request.IncludeLicenseSlots))
        .Where(s => MatchesExcludedLicenses(s, request.ExcludeLicenseSlots))
        .ToList();

      var response = new StandardsGetByCountryResponse()
      {
        ApiCall = new()
        {
          RequestId = request.ApiCall.Id,
          IsSuccess = true,
          Message = "Standards retrieved successfully."
        },
        Standards = filteredStandards
      };

      _logger.LogDebug("Executed get standards by country ({MethodName}) request with ID: {RequestId}", nameof(GetStandardsByCountryAsync), request.ApiCall.Id);

      return Task.FromResult(response);
    }

    /// <inheritdoc/>
    public Task<StandardsGetByReferencesResponse> GetStandardsByReferencesAsync(StandardsGetByReferencesRequest request)
    {
      if (request?.ApiCall is null)
        throw new ArgumentNullException(nameof(request));

      _logger.LogDebug("Received get standards by references ({MethodName}) request with ID: {RequestId}", nameof(GetStandardsByReferencesAsync), request.ApiCall.Id);

      // Unlike the country query, a request with no reference IDs returns an empty list, because
      // MatchesReferences returns false when no filter is set.
      var filteredStandards = _configurationLoader.GetStandards()
        .Where(s => MatchesReferences(s, request))
        .ToList();

      var response = new StandardsGetByReferencesResponse()
      {
        ApiCall = new()
        {
          RequestId = request.ApiCall.Id,
          IsSuccess = true,
          Message = "Standards retrieved successfully."
        },
        Standards = filteredStandards
      };

      _logger.LogDebug("Executed get standards by references ({MethodName}) request with ID: {RequestId}", nameof(GetStandardsByReferencesAsync), request.ApiCall.Id);

      return Task.FromResult(response);
    }

    /// <inheritdoc/>
    public Task<StandardsGetDefaultExportResponse> GetDefaultExportAsync(StandardsGetDefaultExportRequest request)
    {
      if (request?.ApiCall is null)
        throw new ArgumentNullException(nameof(request));

      _logger.LogDebug("Received get default export ({MethodName}) request with ID: {RequestId}", nameof(GetDefaultExportAsync), request.ApiCall.Id);

      // Takes the first standard, in file order, whose section, lateral or node catalog ID equals
      // the requested one.
      var standard = _configurationLoader.GetStandards()
        .FirstOrDefault(s =>
          (s.SectionCatalogId == request.CatalogId) ||
          (s.LateralCatalogId == request.CatalogId) ||
          (s.NodeCatalogId == request.CatalogId));

      // When no standard matches, DefaultExportType is null while IsSuccess still reports true.
      var response = new StandardsGetDefaultExportResponse()
      {
        ApiCall = new()
        {
          RequestId = request.ApiCall.Id,
          IsSuccess = true,
          Message = "Default export retrieved successfully."
        },
        DefaultExportType = standard?.DefaultExportType
      };

      _logger.LogDebug("Executed get default export ({MethodName}) request with ID: {RequestId}", nameof(GetDefaultExportAsync), request.ApiCall.Id);

      return Task.FromResult(response);
    }

    /// <inheritdoc/>
    public Task<StandardsRegisterResponse> RegisterStandardsAsync(StandardsRegisterRequest request)
    {
      if (request?.ApiCall is null)
        throw new ArgumentNullException(nameof(request));

      _logger.LogDebug("Received register standards ({MethodName}) request with ID: {RequestId}", nameof(RegisterStandardsAsync), request.ApiCall.Id);

      // Loader failures end here: AddStandards throws InvalidOperationException when the file
      // could not be read, and SaveToFile rethrows write errors.
      try
      {
        // The loader adds to its cache before saving, so a failed write leaves the new entries in
        // memory but not on disk until the next Reload.
        _configurationLoader.AddStandards(request.Standards);

        var response = new StandardsRegisterResponse()
        {
          ApiCall = new()
          {
            RequestId = request.ApiCall.Id,
            IsSuccess = true,
            Message = $"Successfully registered {request.Standards.Count} standard(s)."
          }
        };

        _logger.LogDebug("Executed register standards ({MethodName}) request with ID: {RequestId}", nameof(RegisterStandardsAsync), request.ApiCall.Id);

        return Task.FromResult(response);
      }
      catch (Exception ex)
      {
        // The exception message goes back to the caller as the response message.
        _logger.LogError(ex, "Error registering standards ({MethodName}) request with ID: {RequestId}", nameof(RegisterStandardsAsync), request.ApiCall.Id);

        var response = new StandardsRegisterResponse()
        {
          ApiCall = new()
          {
            RequestId = request.ApiCall.Id,
            IsSuccess = false,
            Message = ex.Message
          }
        };

        return Task.FromResult(response);
      }
    }

    /// <summary>
    /// Compares ignoring case; a standard with a null Country matches only when no country filter
    /// is given.
    /// </summary>
    private static bool MatchesCountry(ValvaRiaStandard standard, string? country)
    {
      if (string.IsNullOrEmpty(country))
        return true;

      return string.Equals(standard.Country, country, StringComparison.OrdinalIgnoreCase);
    }

    private static bool MatchesLanguage(ValvaRiaStandard standard, string? language)
    {
      if (string.IsNullOrEmpty(language))
        return true;

      return string.Equals(standard.Language, language, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// A standard with no license slots always passes, since it is treated as valid for any slot.
    /// For example, include [2, 5] keeps slots [5, 7] and drops [3].
    /// </summary>
    private static bool MatchesIncludedLicenses(ValvaRiaStandard standard, List<int>? includeLicenseSlots)
    {
      if (includeLicenseSlots is null || includeLicenseSlots.Count == 0)
        return true;

      var validSlots = standard.ValidLicenseSlots;
      if (validSlots is null || validSlots.Count == 0)
        return true;

      // A single shared slot is enough to keep the standard.
      return validSlots.Any(slot => includeLicenseSlots.Contains(slot));
    }

    /// <summary>
    /// As with the include filter, a standard with no slots always passes, so excluding slots never
    /// removes it.
    /// </summary>
    private static bool MatchesExcludedLicenses(ValvaRiaStandard standard, List<int>? excludeLicenseSlots)
    {
      if (excludeLicenseSlots is null || excludeLicenseSlots.Count == 0)
        return true;

      var validSlots = standard.ValidLicenseSlots;
      if (validSlots is null || validSlots.Count == 0)
        return true;

      // Any overlap removes the standard: exclude [7] drops slots [5, 7] and keeps [5].
      return !validSlots.Any(slot => excludeLicenseSlots.Contains(slot));
    }

    /// <summary>
    /// The six reference lists combine with OR. A standard matches when any one of its template or
    /// catalog IDs appears in the matching request list.
    /// </summary>
    private static bool MatchesReferences(ValvaRiaStandard standard, StandardsGetByReferencesRequest request)
    {
      // Needed so that an empty request gives no matches; without it the OR below would already be
      // false, but this check states the rule clearly.
      var hasAnyFilter = HasValues(request.SectionTemplateIds) ||
                         HasValues(request.SectionCatalogIds) ||
                         HasValues(request.LateralTemplateIds) ||
                         HasValues(request.LateralCatalogIds) ||
                         HasValues(request.NodeTemplateIds) ||
                         HasValues(request.NodeCatalogIds);

      // No filters provided means no matches
      if (!hasAnyFilter)
        return false;

      // Check if any filter matches
      return MatchesReference(request.SectionTemplateIds, standard.SectionTemplateId) ||
             MatchesReference(request.SectionCatalogIds, standard.SectionCatalogId) ||
             MatchesReference(request.LateralTemplateIds, standard.LateralTemplateId) ||
             MatchesReference(request.LateralCatalogIds, standard.LateralCatalogId) ||
             MatchesReference(request.NodeTemplateIds, standard.NodeTemplateId) ||
             MatchesReference(request.NodeCatalogIds, standard.NodeCatalogId);
    }

    private static bool HasValues(List<Guid>? values)
    {
      return values is not null && values.Count > 0;
    }

    /// <summary>
    /// An empty filter list never matches here, so an unused category cannot let a standard
    /// through.
    /// </summary>
    private static bool MatchesReference(List<Guid>? filterIds, Guid? standardId)
    {
      if (filterIds is null || filterIds.Count == 0)
        return false;

      // A standard with no ID in this category cannot match a filter on it.
      if (standardId is null)
        return false;

      return filterIds.Contains(standardId.Value);
    }
  }
}
