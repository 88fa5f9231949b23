/*
 * Service contract with one asynchronous operation that fetches the default export for standards
 * through a request/response pair.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Standards;
[ServiceContract]
public interface IApiStandardsGetDefaultExportFeature
{
    [OperationContract]
    Task<StandardsGetDefaultExportResponse> GetDefaultExportAsync(StandardsGetDefaultExportRequest request);
}
