using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Statements run in list order, and each gets its own affected-row count in the response.
	/// Connection is pre-set to an empty instance and must be filled in before sending.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseWriteRequest : IApiRequest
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
		/// SQL statements to execute
		/// </summary>
		[ApiDataMember(3)] public List<string> Statements { get; set; } = new List<string>();

		/// <summary>
		/// Maximum runtime for the command in seconds
		/// </summary>
		[ApiDataMember(4)] public int CommandTimeoutSeconds { get; set; } = 30;
	}
}
