using CalveFen.Data.Model.Abstracts;
using CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts;

namespace CalveFen.Api.FeatureInterfaces.Data.Repositories
{
	/// <summary>
	/// Member 1 is the inherited ApiCall. Members 2 to 4 of UpdateRequest hold connection infos,
	/// so Measurement uses number 5.
	/// </summary>
	[ApiDataContract]
	public sealed class UpdateMeasurementRequest : UpdateRequest
	{
		/// <summary>
		/// Measurement to update (completely overrides current values)
		/// </summary>
		[ApiDataMember(5)] public CalveFen.Data.Model.Project.MasterData.SectionMeasurement Measurement { get; set; }
	}
}
