using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Database;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// Database service: creates a database, updates its schema and its contents.
/// </summary>
[ServiceContract]
public interface IApiDatabaseService : IApiDatabaseCreateFeature, IApiDatabaseUpdateSchemaFeature, IApiDatabaseUpdateFeature
{
}
