/*
 * Handles creating, updating, soft-deleting and restoring section measurements. Each operation
 * builds a fresh data context from the request's project, project-meta and global-meta connection
 * info, through a helper obtained from the injected factory. Create and update pass through
 * RepositoryHelper. Delete and restore look up the legacy measurement row by key in the Project
 * category, set or clear its deletion timestamp and save. Success responses echo the request's
 * ApiCall.Id, and results computed synchronously are wrapped with Task.FromResult.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Api.DataServices.Helpers;
using CalveFen.Api.DataServices.Helpers.Interfaces;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Data.Repositories;
using CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Project.MasterData;


namespace CalveFen.Api.DataServices.Repositories;

/// <summary>
/// Keeps only the logger and the helper factory; every operation builds its own data context
/// instead of reusing one across calls.
/// </summary>
public class SectionRepositoryService :
    IApiSectionRepositoryService, IApiSectionRepositoryCrudFeature
{
    private readonly ILogger<SectionRepositoryService> _logger;
    private readonly IDataContextHelperFactory _dataContextHelperFactory;

    /// <summary>
    /// Constructs the object.
    /// </summary>
    /// <param name="logger">Injected logger instance.</param>
    /// <param name="dataContextHelperFactory">Injected data context helper factory instance.</param>
    public SectionRepositoryService(ILogger<SectionRepositoryService> logger,
        IDataContextHelperFactory dataContextHelperFactory)
    {
        // The null guards make a missing dependency fail when the service is constructed rather
        // than on the first request.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _dataContextHelperFactory = dataContextHelperFactory ?? throw new ArgumentNullException(nameof(dataContextHelperFactory));
    }

    /// <summary>
    /// Creates data context from create request.
    /// </summary>
    /// <param name="createRequest">Create request.</param>
    /// <returns>Returns the data context instance.</returns>
    private IWCv2DataContext CreateDataContext(CreateRequest createRequest)
    {
        // A new helper and a new data context are created on each call, and this class's logger is
        // handed down so data-layer messages are logged under this service's category.
        return _dataContextHelperFactory.Create().CreateDataContext(createRequest.ProjectDbConnectionInfo,
            createRequest.ProjectMetaDbConnectionInfo,
            createRequest.GlobalMetaDbConnectionInfo,
            _logger);
    }

    /// <summary>
    /// Creates data context from update request.
    /// </summary>
    /// <param name="updateRequest">Update request.</param>
    /// <returns>Returns the data context instance.</returns>
    private IWCv2DataContext CreateDataContext(UpdateRequest updateRequest)
    {
        return _dataContextHelperFactory.Create().CreateDataContext(updateRequest.ProjectDbConnectionInfo, 
            updateRequest.ProjectMetaDbConnectionInfo,
            updateRequest.GlobalMetaDbConnectionInfo,
            _logger);
    }

    /// <summary>
    /// Creates the successful response for the create result.
    /// </summary>
    /// <param name="request">Create request reference.</param>
    /// <param name="action">Optional delegate for initialize the response.</param>
    /// <returns>Returns the create response.</returns>
    private T CreateSuccessResponse<T>(CreateRequest request, Action<T>? action = null) where T : CreateResponse, new()
    {
        // RequestId copies the request's ApiCall.Id so the caller can match the response to the
        // call that produced it.
        var response = new T
        {
            ApiCall = new ApiResponse
            {
                IsSuccess = true,
                Message = "Item successfully created.",
                RequestId = request.ApiCall.Id,
            }
        };
        // The delegate runs after ApiCall is set, so callers only fill in payload fields; a null
        // delegate leaves the response with just the success status.
        action?.Invoke(response);
        return response;
    }

    /// <summary>
    /// Creates the successful response for the update result.
    /// </summary>
    /// <param name="request">Update request reference.</param>
    /// <param name="action">Optional delegate for initialize the response.</param>
    /// <returns>Returns the update response.</returns>
    private T CreateSuccessResponse<T>(UpdateRequest request, Action<T>? action = null) where T : UpdateResponse, new()
    {
        var response = new T
        {
            ApiCall = new ApiResponse
            {
                IsSuccess = true,
                Message = "Item successfully updated.",
                RequestId = request.ApiCall.Id,
            }
        };
        action?.Invoke(response);
        return response;
    }

    private T CreateNewItem<T>(CreateRequest request) where T : class, IWCv2DataEntity, new()
    {
        // The helper wraps a freshly created context, so the new entity is tied to that context
        // and not to any other operation's.
        var helper = new RepositoryHelper(CreateDataContext(request), _logger);
        return helper.CreateNew<T>();
    }

    private void UpdateItem<T>(UpdateRequest request, T updateItem) where T : class, IWCv2DataEntity, new()
    {
        var helper = new RepositoryHelper(CreateDataContext(request), _logger);
        helper.Update(updateItem);
    }

    #region IApiSectionRepositoryCrudFeature

    public async Task<CreateMeasurementResponse> CreateNewMeasurementAsync(CreateMeasurementRequest request)
    {
        var item = CreateNewItem<SectionMeasurement>(request);
        // DateTime.Now stamps the measurement with the server's local time, not UTC.
        item.Date = DateTime.Now;
        // The request's SectionId is stored as the measurement's AssetId.
        item.AssetId = request.SectionId;
        item.InspectionId = request.InspectionId;
        item.Type = request.Type;
        // Task.FromResult only wraps an already built response, and the returned Measurement is
        // the same instance whose fields were set above.
        return await Task.FromResult(CreateSuccessResponse<CreateMeasurementResponse>(request, t =>
        {
            t.Measurement = item;
        }));
    }
    
    public async Task<UpdateMeasurementResponse> UpdateMeasurementAsync(UpdateMeasurementRequest request)
    {
        // The measurement entity is passed on exactly as it arrived in the request.
        UpdateItem(request, request.Measurement);
        return await Task.FromResult(CreateSuccessResponse<UpdateMeasurementResponse>(request));
    }

    public async Task<DeleteMeasurementResponse> DeleteMeasurementAsync(DeleteMeasurementRequest request)
    {
        var dataContext = CreateDataContext(request);
        // FirstOrDefault returns the first legacy row whose MES_PK matches, or null when none
        // does.
        var item = dataContext.DataProvider.GetLegacyEntitySet<CalveFen.Data.Model.Legacy.WCUSER.SECMES>(DataContextCategory.Project)
            .FirstOrDefault(x => x.MES_PK == request.MeasurementId);
        // When no row matches, a failure response is returned and nothing is saved.
        if (item == null)
        {
            _logger.LogWarning("Cannot delete measurement {MeasurementId}: not found", request.MeasurementId);
            return new DeleteMeasurementResponse
            {
                ApiCall = new ApiResponse
                {
                    IsSuccess = false,
                    Message = "Measurement not found.",
                    RequestId = request.ApiCall.Id
                }
            };
        }
        // The row is kept and only marked with a deletion time, which is what lets
        // RestoreMeasurementAsync bring it back later.
        item.MES_Deleted = DateTime.Now;
        await dataContext.DataProvider.SaveChangesLegacyAsync(DataContextCategory.Project);
        return await Task.FromResult(CreateSuccessResponse<DeleteMeasurementResponse>(request));
    }

    public async Task<RestoreMeasurementResponse> RestoreMeasurementAsync(RestoreMeasurementRequest request)
    {
        var dataContext = CreateDataContext(request);
        var item = dataContext.DataProvider.GetLegacyEntitySet<CalveFen.Data.Model.Legacy.WCUSER.SECMES>(DataContextCategory.Project)
            .FirstOrDefault(x => x.MES_PK == request.MeasurementId);
        if (item == null)
        {
            _logger.LogWarning("Cannot restore measurement {MeasurementId}: not found", request.MeasurementId);
            return new RestoreMeasurementResponse
            {
                ApiCall = new ApiResponse
                {
                    IsSuccess = false,
                    Message = "Measurement not found.",
                    RequestId = request.ApiCall.Id
                }
            };
        }
        // Clearing MES_Deleted undoes the soft delete; a row that was never deleted just stays
        // unmarked.
        item.MES_Deleted = null;
        // The change is saved in the Project category, the same category the row was loaded from.
        await dataContext.DataProvider.SaveChangesLegacyAsync(DataContextCategory.Project);
        return await Task.FromResult(CreateSuccessResponse<RestoreMeasurementResponse>(request));
    }

    #endregion
}
