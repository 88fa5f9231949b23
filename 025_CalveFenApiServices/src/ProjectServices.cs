/*
 * Serves project requests for the API by checking each request, logging its receipt and completion
 * with the request ID, and handing the actual work to static helpers. Listing, open registration
 * and deletion registration go to ProjectHelper with the file system provider. Initialization goes
 * to ProjectInitializeHelper with the data context helper factory. The service holds no state
 * besides its three dependencies, so one instance can serve every call.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.DataServices.Helpers.Interfaces;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.Services.Project;

namespace CalveFen.Api.Services;

public class ProjectServices(ILogger<ProjectServices> logger,
    IApiFileSystemProvider fileSystemProvider,
    IDataContextHelperFactory dataContextHelperFactory) : IApiProjectService
{
    /// <summary>
    /// Each dependency is checked while the fields initialize, so a null argument makes
    /// construction throw ArgumentNullException.
    /// </summary>
    private readonly ILogger _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IApiFileSystemProvider _fileSystemProvider = fileSystemProvider ?? throw new ArgumentNullException(nameof(fileSystemProvider));
    private readonly IDataContextHelperFactory _dataContextHelperFactory = dataContextHelperFactory ?? throw new ArgumentNullException(nameof(dataContextHelperFactory));

    /// <summary>
    /// This method is not async, so a bad request throws on the call itself.
    /// ProjectHelper.GetProjectList runs to completion between the two log lines, so the returned
    /// task is already complete.
    /// </summary>
    public Task<ProjectGetListResponse> GetProjectItemsAsync(ProjectGetListRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));

        _logger.LogDebug("Received get project items ({MethodName}) request with ID: {RequestId}",
            nameof(GetProjectItemsAsync),
            request.ApiCall.Id);

        var result = Task.FromResult(ProjectHelper.GetProjectList(request, _logger, _fileSystemProvider));

        _logger.LogDebug("Executed get project items ({MethodName}) request with ID: {RequestId}",
            nameof(GetProjectItemsAsync),
            request.ApiCall.Id);

        return result;
    }

    /// <summary>
    /// Because this method is async, a null request or ApiCall surfaces as a faulted task rather
    /// than an immediate throw.
    /// </summary>
    public async Task<ProjectRegisterOpenResponse> RegisterProjectOpenAsync(ProjectRegisterOpenRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));

        _logger.LogDebug("Received register project open ({MethodName}) request with ID: {RequestId}",
            nameof(RegisterProjectOpenAsync),
            request.ApiCall.Id);

        // If the helper throws, the exception passes through the task and the completion log line
        // below is never written.
        var result = await ProjectHelper.RegisterProjectOpen(request, _logger, _fileSystemProvider);

        _logger.LogDebug("Executed register project open ({MethodName}) request with ID: {RequestId}",
            nameof(RegisterProjectOpenAsync),
            request.ApiCall.Id);

        return result;
    }

    public async Task<ProjectRegisterDeletionResponse> RegisterDeletionAsync(ProjectRegisterDeletionRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));

        _logger.LogDebug("Received register deletion ({MethodName}) request with ID: {RequestId}",
            nameof(RegisterDeletionAsync),
            request.ApiCall.Id);

        var result = await ProjectHelper.RegisterProjectDeletion(request, _logger, _fileSystemProvider);

        _logger.LogDebug("Executed register deletion ({MethodName}) request with ID: {RequestId}",
            nameof(RegisterDeletionAsync),
            request.ApiCall.Id);

        return result;
    }

    /// <summary>
    /// Initialization is the only call here that uses the data context helper factory instead of
    /// the file system provider.
    /// </summary>
    public async Task<ProjectInitializeResponse> InitializeAsync(ProjectInitializeRequest request)
    {
        if (request?.ApiCall == null) throw new ArgumentNullException(nameof(request));

        _logger.LogDebug("Received project initialize ({MethodName}) request with ID: {RequestId}",
            nameof(InitializeAsync),
            request.ApiCall.Id);

        var result = await ProjectInitializeHelper.ExecuteAsync(request, _logger, _dataContextHelperFactory);

        _logger.LogDebug("Executed project initialize ({MethodName}) request with ID: {RequestId}",
            nameof(InitializeAsync),
            request.ApiCall.Id);

        return result;
    }
}
