using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// ReadAsync streams batches until one arrives with IsLast set. Export writes its output files
	/// on the service side.
	/// </summary>
	[ServiceContract]
	public interface IApiDatabaseReaderFeature
	{
		/// <summary>
		/// Read database contents as a streamed sequence of batches.
		/// Each result carries BatchIndex.
		/// </summary>
		[OperationContract]
		IAsyncEnumerable<DatabaseReadResponse> ReadAsync(DatabaseReadRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Exports database to XML
		/// </summary>
		[OperationContract]
		Task<DatabaseExportToXmlResponse> ExportToXmlAsync(DatabaseExportToXmlRequest request, CancellationToken cancellationToken = default);
	}
}
