namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Keyed by table name, with each value holding that table's column names. The dictionary is
	/// empty rather than null when no tables are found.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseSchemaResponse : IApiResponse
	{
		/// <summary>
		/// Api call result
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();

		/// <summary>
		/// Tables and their columns
		/// </summary>
		[ApiDataMember(2)] public Dictionary<string, List<string>> Tables { get; set; } = new Dictionary<string, List<string>>();
	}
}
