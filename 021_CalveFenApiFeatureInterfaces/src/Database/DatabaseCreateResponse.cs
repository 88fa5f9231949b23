namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Carries only the ApiCall result, so success or failure is reported there.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseCreateResponse : IApiResponse
	{
		/// <summary>
		/// Api call result
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();
	}
}
