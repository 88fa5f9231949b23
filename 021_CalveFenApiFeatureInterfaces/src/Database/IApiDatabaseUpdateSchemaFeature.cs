using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Recreates views and procedures, and changes the schema only for a superficial database.
	/// </summary>
	[ServiceContract]
	public interface IApiDatabaseUpdateSchemaFeature
	{
		/// <summary>
		/// Updates the database schema (if superficial) and recreates all views and procedures
		/// </summary>
		[OperationContract]
		Task<DatabaseUpdateSchemaResponse> UpdateSchemaAsync(DatabaseUpdateSchemaRequest request);
	}
}
