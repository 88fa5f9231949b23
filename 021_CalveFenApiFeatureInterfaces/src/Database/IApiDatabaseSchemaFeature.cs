using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Returns table names together with their columns.
	/// </summary>
	[ServiceContract]
	public interface IApiDatabaseSchemaFeature
	{
		/// <summary>
		/// Read database schema and return table name and columns
		/// </summary>
		[OperationContract]
		Task<DatabaseSchemaResponse> GetSchemaAsync(DatabaseSchemaRequest request, CancellationToken cancellationToken = default);
	}
}
