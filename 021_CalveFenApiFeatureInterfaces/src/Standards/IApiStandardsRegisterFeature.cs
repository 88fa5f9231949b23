/*
 * Service contract with one asynchronous operation that registers standards and returns a
 * registration response.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Standards;

[ServiceContract]
public interface IApiStandardsRegisterFeature
{
    [OperationContract]
    Task<StandardsRegisterResponse> RegisterStandardsAsync(StandardsRegisterRequest request);
}
