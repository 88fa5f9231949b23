using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Project;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// Project service: lists, registers the opening and deletion of, and initializes projects.
/// </summary>
[ServiceContract]
public interface IApiProjectService : IApiProjectGetItemsFeature, IApiProjectRegisterOpenFeature, IApiProjectRegisterDeletionFeature, IApiProjectInitializeFeature
{
}
