namespace CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts
{
	/// <summary>
	/// Base response contract for CRUD operations.
	/// </summary>
	public abstract class UpdateResponse : IApiResponse
	{
		/// <summary>
		/// Api call result
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();
	}
}
