using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// The admin connection is optional. Without it, the service may create only a superficial
	/// database, as the member comment states. All members except ApiCall may be null.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseCreateRequest : IApiRequest
	{
		/// <summary>
		/// Api call info
		/// </summary>
		[ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new ApiRequest();

		/// <summary>
		/// Database connection to create
		/// </summary>
		[ApiDataMember(2)] public DataConnectionInfo? DbConnectionInfo { get; set; }

		/// <summary>
		/// Database connection used for creation with admin rights.
		/// If missing only superficial database may be created
		/// </summary>
		[ApiDataMember(3)] public DataConnectionInfo? DbConnectionInfoAdmin { get; set; }

		/// <summary>
		/// XML file containing database schema
		/// </summary>
		[ApiDataMember(4)] public VxFileReference? SchemaCsdlFile { get; set; }

		/// <summary>
		/// Database provider configuration
		/// </summary>
		[ApiDataMember(5)] public UniDataProviderConfig? UniDataProviderConfig { get; set; }

	}
}
