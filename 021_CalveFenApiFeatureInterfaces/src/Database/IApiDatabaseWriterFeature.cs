/*
 * Service contract that runs a list of SQL statements and reports affected rows per statement and
 * in total.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	[ServiceContract]
	public interface IApiDatabaseWriterFeature
	{
		/// <summary>
		/// Execute SQL statements.
		/// </summary>
		[OperationContract]
		Task<DatabaseWriteResponse> WriteAsync(DatabaseWriteRequest request, CancellationToken cancellationToken = default);
	}
}
