/*
 * Service contract with one asynchronous operation that sends a project initialize request and
 * returns its response.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Project;

[ServiceContract]
public interface IApiProjectInitializeFeature
{
    [OperationContract]
    Task<ProjectInitializeResponse> InitializeAsync(ProjectInitializeRequest request);
}
