/*
 * Service contract with one asynchronous operation that registers a project deletion through a
 * request/response pair.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Project;

[ServiceContract]
public interface IApiProjectRegisterDeletionFeature
{
    [OperationContract]
    Task<ProjectRegisterDeletionResponse> RegisterDeletionAsync(ProjectRegisterDeletionRequest request);
}
