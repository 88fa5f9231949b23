namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// SchemaHasBeenUpdated reports whether schema changes were applied.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseUpdateSchemaResponse : IApiResponse
	{
		/// <summary>
		/// Api call result
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();

		/// <summary>
		/// Result the database schema has been updated
		/// </summary>
		[ApiDataMember(2)] public bool SchemaHasBeenUpdated { get; set; }
	}
}
