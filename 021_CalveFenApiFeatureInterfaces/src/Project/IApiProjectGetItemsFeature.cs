/*
 * Service contract with one asynchronous operation that maps a project list request to a project
 * list response.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Project;

[ServiceContract]
public interface IApiProjectGetItemsFeature
{
    [OperationContract]
    Task<ProjectGetListResponse> GetProjectItemsAsync(ProjectGetListRequest request);
}
