using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// The result comes back as a stream of batches of at most BatchSize rows each. With the
	/// default of 1000, a 2500-row result arrives as three batches. CommandText must be set,
	/// because it is declared non-null but starts as null. Parameters should be used instead of
	/// values placed inside the SQL text.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseReadRequest : IApiRequest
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
		/// SQL SELECT statement
		/// </summary>
		[ApiDataMember(3)] public string CommandText { get; set; } = null!;

		/// <summary>
		/// Query parameters
		/// </summary>
		[ApiDataMember(4)] public List<DbQueryParameter> Parameters { get; set; } = new List<DbQueryParameter>();

		/// <summary>
		/// Maximum number of rows per response (batch size).
		/// Default: 1000.
		/// </summary>
		[ApiDataMember(5)] public int BatchSize { get; set; } = 1000;

		/// <summary>
		/// Maximum runtime for the command in seconds
		/// </summary>
		[ApiDataMember(6)] public int CommandTimeoutSeconds { get; set; } = 30;
	}
}
