using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Reads the whole Hansen model in a single response.
	/// </summary>
	[ServiceContract]
	public interface IApiDatabaseHansenReaderFeature
	{
		/// <summary>
		/// Reads the Hansen data model from the database.
		/// </summary>
		[OperationContract]
		Task<DatabaseHansenReadResponse> ReadHansenAsync(DatabaseHansenReadRequest request, CancellationToken cancellationToken = default);
	}
}
