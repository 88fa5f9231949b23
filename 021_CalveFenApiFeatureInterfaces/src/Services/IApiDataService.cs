using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Data;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// Data service: streams the project and global view items.
/// </summary>
[ServiceContract]
public interface IApiDataService : IApiDataGetViewItemsFeature
{
}
