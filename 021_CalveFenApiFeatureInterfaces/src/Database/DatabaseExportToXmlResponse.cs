namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Row and table counts are int, so they summarise the whole export. Read them only after
	/// ApiCall reports success.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseExportToXmlResponse : IApiResponse
	{
		/// <summary>
		/// Api call result
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();

		/// <summary>
		/// Tables exported count
		/// </summary>
		[ApiDataMember(2)] public int TablesExported { get; set; }

		/// <summary>
		/// Rows exported count
		/// </summary>
		[ApiDataMember(3)] public int RowsExported { get; set; }
	}
}
