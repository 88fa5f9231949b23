using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Database;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// Database writer service.
/// </summary>
[ServiceContract]
public interface IApiDatabaseWriterService : IApiDatabaseWriterFeature
{
}
