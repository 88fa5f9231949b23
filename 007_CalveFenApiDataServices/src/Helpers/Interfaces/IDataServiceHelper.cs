/*
 * Serves view-item requests in batches. ViewItemsAsync streams item lists tagged with a batch
 * index and a last-batch flag, and NewDataGetViewResponse builds a response of the requested type
 * for such a batch.
 */
using System.Collections.Generic;
using System.Threading;
using Microsoft.Extensions.Logging;
using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Api.DataServices.Helpers.Interfaces;

public interface IDataServiceHelper
{
    TResponse NewDataGetViewResponse<TResponse>(DataGetViewItemsRequest request, int batchIndex, bool isLast)
        where TResponse : DataGetViewItemsResponse, new();

    IAsyncEnumerable<(List<T> Items, int BatchIndex, bool IsLast)> ViewItemsAsync<T>(
        DataGetViewItemsRequest request,
        ILogger logger,
        CancellationToken cancellationToken = default)
        where T : DataModelBase, new();
}
