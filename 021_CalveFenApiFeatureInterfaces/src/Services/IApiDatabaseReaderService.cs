using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Database;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// Database reader service: generic reads, XML export and Hansen reads.
/// </summary>
[ServiceContract]
public interface IApiDatabaseReaderService : IApiDatabaseReaderFeature, IApiDatabaseHansenReaderFeature
{
}
