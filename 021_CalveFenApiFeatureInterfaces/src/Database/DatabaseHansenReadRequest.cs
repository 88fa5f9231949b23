using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Connection defaults to an empty DataConnectionInfo rather than null, so the caller must fill
	/// it in.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseHansenReadRequest : IApiRequest
	{
		/// <summary>
		/// Api call info
		/// </summary>
		[ApiDataMember(1)] public ApiRequest ApiCall { get; set; } = new ApiRequest();

		/// <summary>
		/// Database connection info
		/// </summary>
		[ApiDataMember(2)] public DataConnectionInfo Connection { get; set; } = new DataConnectionInfo();
	}
}
