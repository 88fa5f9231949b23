using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Common
{
	/// <summary>
	/// ConfigFiles has no initializer, so it may be null rather than empty.
	/// </summary>
	[ApiDataContract]
	public sealed class CommonConfigListResponse : IApiResponse
	{
		/// <summary>
		/// Api call info
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();

		/// <summary>
		/// Found files
		/// </summary>
		[ApiDataMember(2)] public VxFileReference[] ConfigFiles { get; set; }
	}
}
