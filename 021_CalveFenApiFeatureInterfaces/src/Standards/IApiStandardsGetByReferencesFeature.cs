/*
 * Service contract with one asynchronous operation that fetches standards matching given
 * references, returning their response.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Standards;

[ServiceContract]
public interface IApiStandardsGetByReferencesFeature
{
    [OperationContract]
    Task<StandardsGetByReferencesResponse> GetStandardsByReferencesAsync(StandardsGetByReferencesRequest request);
}
