using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Unlike DatabaseCreateRequest, the schema file is named SchemaCsdlFilePath here, although it
	/// is still a VxFileReference. The admin connection is used for the schema changes.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseUpdateSchemaRequest : IApiRequest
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
		/// Database connection used for schema update
		/// </summary>
		[ApiDataMember(3)] public DataConnectionInfo? DbConnectionInfoAdmin { get; set; }

		/// <summary>
		/// XML file containing database schema
		/// </summary>
		[ApiDataMember(4)] public VxFileReference? SchemaCsdlFilePath { get; set; }

		/// <summary>
		/// Database provider configuration
		/// </summary>
		[ApiDataMember(5)] public UniDataProviderConfig? UniDataProviderConfig { get; set; }
	}
}
