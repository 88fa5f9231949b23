using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts
{
	/// <summary>
	/// Base request contract for single-entity CRUD operations.
	/// Carries the connection infos.
	/// </summary>
	public abstract class UpdateRequest : IApiRequest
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
