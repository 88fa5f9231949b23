using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts
{
	/// <summary>
	/// Base for create requests. Derived contracts must number their own members from 5 upward,
	/// because 1 to 4 are taken here. ApiCall is never null by default.
	/// </summary>
	public abstract class CreateRequest : IApiRequest
	{
		/// <summary>
		/// Api call info
		/// </summary>
		[ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new ApiRequest();
        
		/// <summary>
		/// Project data connection info
		/// </summary>
		[ApiDataMember(2)] public DataConnectionInfo? ProjectDbConnectionInfo { get; set; }

		/// <summary>
		/// Project metadata connection info
		/// </summary>
		[ApiDataMember(3)] public DataConnectionInfo? ProjectMetaDbConnectionInfo { get; set; }

		/// <summary>
		/// Global metadata data connection info
		/// </summary>
		[ApiDataMember(4)] public DataConnectionInfo? GlobalMetaDbConnectionInfo { get; set; }

	}
}
