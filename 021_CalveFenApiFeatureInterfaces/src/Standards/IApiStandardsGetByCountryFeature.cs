/*
 * Service contract with one asynchronous operation that fetches standards for a country through a
 * request/response pair.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Standards;

[ServiceContract]
public interface IApiStandardsGetByCountryFeature
{
    [OperationContract]
    Task<StandardsGetByCountryResponse> GetStandardsByCountryAsync(StandardsGetByCountryRequest request);
}
