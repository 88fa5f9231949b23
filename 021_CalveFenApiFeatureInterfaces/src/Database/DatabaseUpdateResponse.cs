namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// UpdatePerformed is false when the database was already current. PreviousVersion holds the
	/// version found before the update was attempted.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseUpdateResponse : IApiResponse
	{
		/// <summary>
		/// Api call result
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();

		/// <summary>
		/// Result the update has been performed
		/// </summary>
		[ApiDataMember(2)] public bool UpdatePerformed { get; set; }

		/// <summary>
		/// Database version before the update
		/// </summary>
		[ApiDataMember(3)] public string? PreviousVersion { get; set; }
	}
}
