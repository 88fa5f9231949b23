/*
 * Service contract with one asynchronous operation that fetches all standards through a
 * request/response pair.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Standards;

[ServiceContract]
public interface IApiStandardsGetAllFeature
{
    [OperationContract]
    Task<StandardsGetAllResponse> GetAllStandardsAsync(StandardsGetAllRequest request);
}
