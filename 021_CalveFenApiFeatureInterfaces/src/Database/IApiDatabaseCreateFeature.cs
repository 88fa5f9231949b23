using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Creates a database from a CSDL schema file.
	/// </summary>
	[ServiceContract]
	public interface IApiDatabaseCreateFeature
	{
		/// <summary>
		/// Creates the database (if not superficial).
		/// </summary>
		[OperationContract]
		Task<DatabaseCreateResponse> CreateAsync(DatabaseCreateRequest request);
	}
}
