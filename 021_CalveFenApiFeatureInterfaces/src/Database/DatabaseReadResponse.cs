using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// One batch of a streamed read. IsLast marks the end of the stream. FieldNames and Columns
	/// describe the same row layout, and each DbRow follows that order.
	/// </summary>
	[ApiDataContract]
	public sealed class DatabaseReadResponse : IApiResponse
	{
		/// <summary>
		/// Api call result
		/// </summary>
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();

		/// <summary>
		/// Field names of the result rows
		/// </summary>
		[ApiDataMember(2)] public List<string> FieldNames { get; set; } = new List<string>();

		/// <summary>
		/// Result rows
		/// </summary>
		[ApiDataMember(3)] public List<DbRow> Rows { get; set; } = new List<DbRow>();

		/// <summary>
		/// Batch index number
		/// </summary>
		[ApiDataMember(4)] public long BatchIndex { get; set; }

		/// <summary>
		/// Contains true value if last batch
		/// </summary>
		[ApiDataMember(5)] public bool IsLast { get; set; }

		/// <summary>
		/// Column metadata
		/// </summary>
		[ApiDataMember(6)] public List<DbColumn> Columns { get; set; } = new List<DbColumn>();
	}
}
