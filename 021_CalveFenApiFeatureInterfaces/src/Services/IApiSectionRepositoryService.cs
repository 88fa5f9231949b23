using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Data.Repositories;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// Section repository service: measurement create, update, delete and restore.
/// </summary>
[ServiceContract]
public interface IApiSectionRepositoryService : IApiSectionRepositoryCrudFeature
{
}
