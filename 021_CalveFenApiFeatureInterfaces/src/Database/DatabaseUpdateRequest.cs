using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// The update runs only when MasterVersion is newer than the database version.
	/// MasterVersionDate is not nullable and defaults to DateTime.MinValue when it is not set.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseUpdateRequest : IApiRequest
	{
		/// <summary>
		/// Api call info
		/// </summary>
		[ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new ApiRequest();

		/// <summary>
		/// Database connection to update
		/// </summary>
		[ApiDataMember(2)] public DataConnectionInfo? DbConnectionInfo { get; set; }

		/// <summary>
		/// XML file containing database schema
		/// </summary>
		[ApiDataMember(3)] public VxFileReference? SchemaCsdlFile { get; set; }

		/// <summary>
		/// Database provider configuration
		/// </summary>
		[ApiDataMember(4)] public UniDataProviderConfig? UniDataProviderConfig { get; set; }
        
		/// <summary>
		/// Latest master version
		/// </summary>
		[ApiDataMember(5)] public string? MasterVersion { get; set; }

		/// <summary>
		/// Latest master version date
		/// </summary>
		[ApiDataMember(6)] public DateTime MasterVersionDate { get; set; }

	}
}
