/*
 * Streams view items for eleven entity kinds, with one async stream per kind, by handing every
 * query to a helper built from an injected factory. Each method gets a helper from the factory and
 * pulls typed batch results from its generic ViewItemsAsync. It wraps each batch in a response
 * that the same helper builds from the request, the batch index and the last-batch flag, then
 * yields it. The logger and cancellation token pass straight into the helper, and the class keeps
 * no state beyond its two injected dependencies.
 */
namespace CalveFen.Api.DataServices;

using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;

using CalveFen.Api.DataServices.Helpers.Interfaces;
using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Data.Model.Global;
using CalveFen.Data.Model.Project.MasterData;

/// <summary>
/// Implements both the data-service contract and the get-view-items feature, so callers can resolve
/// the same instance under either interface.
/// </summary>
public class DataService: IApiDataService, IApiDataGetViewItemsFeature
{
    /// <summary>
    /// Injected as the generic ILogger&lt;DataService&gt;, so entries the helper writes through
    /// this logger carry this class's category.
    /// </summary>
    private readonly ILogger _logger;
    /// <summary>
    /// Every stream asks this factory for its helper; no helper is kept on the instance.
    /// </summary>
    private readonly IDataServiceHelperFactory _dataServiceHelperFactory;
    public DataService(ILogger<DataService> logger, IDataServiceHelperFactory dataServiceHelperFactory)
    {
        // A null dependency fails here, when the service is constructed, rather than later during
        // enumeration.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _dataServiceHelperFactory = dataServiceHelperFactory ?? throw new ArgumentNullException(nameof(dataServiceHelperFactory));
    }

    /// <summary>
    /// Because this is an async iterator, none of the body runs until the caller starts
    /// enumerating. A token supplied through WithCancellation reaches this parameter because of
    /// EnumeratorCancellation.
    /// </summary>
    public async IAsyncEnumerable<DataGetProjectEquipmentViewItemsResponse> ProjectEquipmentViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // The helper is obtained inside each enumeration, so two concurrent streams each call
        // Create instead of reading a helper field.
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        // The type argument picks the entity the helper queries, and the request is passed through
        // unchanged.
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<ProjectEquipment>(request, _logger, cancellationToken))
        {
            // If the helper yields three results, the caller gets three responses in the same
            // order, each stamped with that result's BatchIndex and IsLast so a consumer can tell
            // when the stream ends. If the helper yields nothing, the caller gets no response at
            // all.
            DataGetProjectEquipmentViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetProjectEquipmentViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            // Items are set after construction because the helper builds the response only from
            // the request and the batch position.
            response.Items = viewItemsResult.Items; ;
            // Yielding inside the loop hands each batch to the caller before the next one is
            // requested from the helper.
            yield return response;
        }
    }

    /// <summary>
    /// Works the same way as the project equipment stream, but queries GlobalEquipment and returns
    /// the global equipment response type.
    /// </summary>
    public async IAsyncEnumerable<DataGetGlobalEquipmentViewItemsResponse> GlobalEquipmentViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default) { 
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<GlobalEquipment>(request, _logger, cancellationToken))
        {
            DataGetGlobalEquipmentViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetGlobalEquipmentViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }

    /// <summary>
    /// Only the entity type argument and the response type differ from the other streams, so a
    /// change to the batching flow must be repeated in each method.
    /// </summary>
    public async IAsyncEnumerable<DataGetProjectOperatorViewItemsResponse> ProjectOperatorViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<ProjectOperator>(request, _logger, cancellationToken))
        {
            DataGetProjectOperatorViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetProjectOperatorViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }

    /// <summary>
    /// Global operator stream, batched and flagged exactly like the project operator stream.
    /// </summary>
    public async IAsyncEnumerable<DataGetGlobalOperatorViewItemsResponse> GlobalOperatorViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<GlobalOperator>(request, _logger, cancellationToken))
        {
            DataGetGlobalOperatorViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetGlobalOperatorViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }

    /// <summary>
    /// Participant entries for project scope, with each helper batch wrapped as one response.
    /// </summary>
    public async IAsyncEnumerable<DataGetProjectParticipantViewItemsResponse> ProjectParticipantViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<ProjectParticipant>(request, _logger, cancellationToken))
        {
            DataGetProjectParticipantViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetProjectParticipantViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }

    /// <summary>
    /// Global participant entries, with the same ordering and last-batch flag as the helper
    /// supplies.
    /// </summary>
    public async IAsyncEnumerable<DataGetGlobalParticipantViewItemsResponse> GlobalParticipantViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<GlobalParticipant>(request, _logger, cancellationToken))
        {
            DataGetGlobalParticipantViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetGlobalParticipantViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }

    /// <summary>
    /// Project work-group stream. Cancelling the token stops the helper's enumeration, and with it
    /// this loop.
    /// </summary>
    public async IAsyncEnumerable<DataGetProjectWorkGroupViewItemsResponse> ProjectWorkGroupViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<ProjectWorkGroup>(request, _logger, cancellationToken))
        {
            DataGetProjectWorkGroupViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetProjectWorkGroupViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }

    /// <summary>
    /// Global work-group stream, yielding one response per helper batch.
    /// </summary>
    public async IAsyncEnumerable<DataGetGlobalWorkGroupViewItemsResponse> GlobalWorkGroupViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<GlobalWorkGroup>(request, _logger, cancellationToken))
        {
            DataGetGlobalWorkGroupViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetGlobalWorkGroupViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }

    /// <summary>
    /// Project work-process stream, which builds its envelope through the same helper that produced
    /// the batch.
    /// </summary>
    public async IAsyncEnumerable<DataGetProjectWorkProcessViewItemsResponse> ProjectWorkProcessViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default) { 
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<ProjectWorkProcess>(request, _logger, cancellationToken))
        {
            DataGetProjectWorkProcessViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetProjectWorkProcessViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }

    /// <summary>
    /// Global work-process stream. As in the others, a new response object is created for every
    /// batch.
    /// </summary>
    public async IAsyncEnumerable<DataGetGlobalWorkProcessViewItemsResponse> GlobalWorkProcessViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<GlobalWorkProcess>(request, _logger, cancellationToken))
        {
            DataGetGlobalWorkProcessViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetGlobalWorkProcessViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }

    /// <summary>
    /// Section measurements come from their own model type rather than a project or global pair,
    /// but they follow the same batch-to-response flow as every other stream here.
    /// </summary>
    public async IAsyncEnumerable<DataGetSectionMeasurementViewItemsResponse> SectionMeasurementViewItemsAsync(DataGetViewItemsRequest request, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var dataServiceHelper = _dataServiceHelperFactory.Create();
        await foreach (var viewItemsResult in dataServiceHelper.ViewItemsAsync<SectionMeasurement>(request, _logger, cancellationToken))
        {
            DataGetSectionMeasurementViewItemsResponse response = dataServiceHelper.NewDataGetViewResponse<DataGetSectionMeasurementViewItemsResponse>(request, viewItemsResult.BatchIndex, viewItemsResult.IsLast);
            response.Items = viewItemsResult.Items; ;
            yield return response;
        }
    }
}
