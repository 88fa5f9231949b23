using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// XmlFilePath is required even though it starts as null. The schema file is written only when
	/// XmlSchemaFilePath is given. The timeout defaults to 30 seconds.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseExportToXmlRequest : IApiRequest
	{
		/// <summary>
		/// Api call info
		/// </summary>
		[ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new ApiRequest();

		/// <summary>
		/// Database connection info
		/// </summary>
		[ApiDataMember(2)] public DataConnectionInfo Connection { get; set; } = new DataConnectionInfo();

		/// <summary>
		/// XML data file path to write to
		/// </summary>
		[ApiDataMember(3)] public string XmlFilePath { get; set; } = null!;

		/// <summary>
		/// XML schema file path to write to
		/// </summary>
		[ApiDataMember(4)] public string? XmlSchemaFilePath { get; set; }

		/// <summary>
		/// Maximum runtime for the command in seconds
		/// </summary>
		[ApiDataMember(5)] public int CommandTimeoutSeconds { get; set; } = 30;
	}
}
