/*
 * Response for a measurement create call: member 1 is the inherited ApiCall result, member 2 the
 * created section measurement.
 */
using CalveFen.Data.Model.Abstracts;
using CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts;

namespace CalveFen.Api.FeatureInterfaces.Data.Repositories
{
	[ApiDataContract]
	public sealed class CreateMeasurementResponse : CreateResponse
	{
		/// <summary>
		/// Resulting created measurement
		/// </summary>
		[ApiDataMember(2)] public CalveFen.Data.Model.Project.MasterData.SectionMeasurement Measurement { get; set; }
	}
}
