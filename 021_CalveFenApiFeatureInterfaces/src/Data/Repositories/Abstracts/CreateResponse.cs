namespace CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts
{
	/// <summary>
	/// Base for create responses. Derived members start at 2, since ApiCall occupies member 1.
	/// </summary>
	public abstract class CreateResponse : IApiResponse
	{
		/// <summary>
		/// Api call result
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();
	}
}
