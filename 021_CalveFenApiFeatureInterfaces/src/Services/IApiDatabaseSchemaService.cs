using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Database;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// Database schema service.
/// </summary>
[ServiceContract]
public interface IApiDatabaseSchemaService : IApiDatabaseSchemaFeature
{
}
