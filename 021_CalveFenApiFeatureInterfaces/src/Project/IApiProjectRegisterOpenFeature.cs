/*
 * Service contract with one asynchronous operation that registers a project being opened,
 * returning its response.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Project;

[ServiceContract]
public interface IApiProjectRegisterOpenFeature
{
    [OperationContract]
    Task<ProjectRegisterOpenResponse> RegisterProjectOpenAsync(ProjectRegisterOpenRequest request);
}
