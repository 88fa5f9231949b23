using CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts;

namespace CalveFen.Api.FeatureInterfaces.Data.Repositories
{
	/// <summary>
	/// Request contract for restoring measurement lifecycle status.
	/// </summary>
	[ApiDataContract]
	public sealed class RestoreMeasurementRequest : UpdateRequest
	{
		/// <summary>
		/// Unique section measurement identifier.
		/// </summary>
		[ApiDataMember(5)] public Guid MeasurementId { get; set; }
	}
}
