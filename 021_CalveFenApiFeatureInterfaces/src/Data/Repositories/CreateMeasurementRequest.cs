using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Legacy.WCUSER;
using CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts;

namespace CalveFen.Api.FeatureInterfaces.Data.Repositories
{
	/// <summary>
	/// Request contract for creating a measurement.
	/// Extends the base create request with the owning section, inspection and measurement type.
	/// </summary>
	[ApiDataContract]
	public sealed class CreateMeasurementRequest : CreateRequest
	{
		/// <summary>
		/// Section to which the measurement belongs.
		/// </summary>
		[ApiDataMember(7)] public Guid SectionId { get; set; }

		/// <summary>
		/// Optional inspection to which the measurement belongs.
        /// If Null then measurement is a section measurement.
		/// </summary>
		[ApiDataMember(5)] public Guid? InspectionId { get; set; }

		/// <summary>
		/// Measurement type
		/// </summary>
		[ApiDataMember(6)] public PipelineMeasurementType Type { get; set; }
        
	}
}
