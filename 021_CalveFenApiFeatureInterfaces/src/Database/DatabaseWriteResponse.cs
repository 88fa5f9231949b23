namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// AffectedRowCounts lines up index for index with the request's Statements. TotalAffectedRows
	/// is their sum.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseWriteResponse : IApiResponse
	{
		/// <summary>
		/// Api call result
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();

		/// <summary>
		/// Rows affected by the statements
		/// </summary>
		[ApiDataMember(2)] public List<int> AffectedRowCounts { get; set; } = new List<int>();

		/// <summary>
		/// Rows affected by all the statements
		/// </summary>
		[ApiDataMember(3)] public int TotalAffectedRows { get; set; }
	}
}
