using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using CalveFen.Api.DataServices.Helpers.Interfaces;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Api.DataServices.Helpers;

/// <summary>
/// Reads the view items of one entity type through a data view over the request's databases and
/// hands them out in batches of the request's batch size.
/// </summary>
internal class DataServiceHelper : IDataServiceHelper
{
    /// <summary>
    /// Used when the request carries no positive batch size (the request's own default).
    /// </summary>
    private const int DEFAULT_BATCH_SIZE = 3_000;

    private readonly IDataContextHelper _dataContextHelper;

    public DataServiceHelper(IDataContextHelper dataContextHelper)
    {
        _dataContextHelper = dataContextHelper ?? throw new ArgumentNullException(nameof(dataContextHelper));
    }

    public TResponse NewDataGetViewResponse<TResponse>(DataGetViewItemsRequest request, int batchIndex, bool isLast)
        where TResponse : DataGetViewItemsResponse, new()
    {
        return new TResponse
        {
            ApiCall = new ApiResponse
            {
                IsSuccess = true,
                Message = "View items retrieved successfully.",
                RequestId = request.ApiCall.Id
            },
            BatchIndex = batchIndex,
            IsLast = isLast
        };
    }

    /// <summary>
    /// A full batch is handed out only once the next item has arrived, so the last batch is never
    /// empty unless the view has no items at all; then one empty batch marked last is yielded.
    /// </summary>
    public async IAsyncEnumerable<(List<T> Items, int BatchIndex, bool IsLast)> ViewItemsAsync<T>(
        DataGetViewItemsRequest request,
        ILogger logger,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
        where T : DataModelBase, new()
    {
        ArgumentNullException.ThrowIfNull(request);

        var batchSize = request.BatchSize > 0 ? request.BatchSize : DEFAULT_BATCH_SIZE;

        var dataSet = _dataContextHelper.GetDataSet<T>(
            request.ProjectDbConnectionInfo,
            request.ProjectMetaDbConnectionInfo,
            request.GlobalMetaDbConnectionInfo,
            logger);

        var view = dataSet.NewView();
        view.ProjectionBuilder.WithProperties(request.PropertyNames);

        logger.LogDebug("Reading {EntityType} view items for request {RequestId} in batches of {BatchSize}.",
            typeof(T).Name, request.ApiCall?.Id, batchSize);

        var batchIndex = 0;
        var batch = new List<T>(Math.Min(batchSize, DEFAULT_BATCH_SIZE));

        await foreach (var item in view.GetItemsAsync().WithCancellation(cancellationToken).ConfigureAwait(false))
        {
            if (batch.Count == batchSize)
            {
                yield return (batch, batchIndex++, false);
                batch = new List<T>(Math.Min(batchSize, DEFAULT_BATCH_SIZE));
            }

            batch.Add(item);
        }

        yield return (batch, batchIndex, true);
    }
}
