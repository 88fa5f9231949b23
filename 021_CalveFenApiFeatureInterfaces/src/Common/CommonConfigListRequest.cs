using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Common
{
	/// <summary>
	/// SubFolder and SearchPattern may be null. RootFolder defaults to the enum's zero value when
	/// it is not set.
	/// </summary>
	[ApiDataContract]
	public sealed class CommonConfigListRequest : IApiRequest
	{
		/// <summary>
		/// Api call info
		/// </summary>
		[ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new ApiRequest();

		/// <summary>
		/// Root folder to search in
		/// </summary>
		[ApiDataMember(2)] public RootFolderType RootFolder { get; set; }

		/// <summary>
		/// Sub folder below the root folder
		/// </summary>
		[ApiDataMember(3)] public string? SubFolder { get; set; }

		/// <summary>
		/// File search pattern
		/// </summary>
		[ApiDataMember(4)] public string? SearchPattern { get; set; }

		/// <summary>
		/// Whether sub folders are searched too
		/// </summary>
		[ApiDataMember(5)] public bool IncludeSubFolders { get; set; }
	}
}
