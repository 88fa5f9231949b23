using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Connection is pre-set to an empty instance and must be filled in before sending.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseSchemaRequest : IApiRequest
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
