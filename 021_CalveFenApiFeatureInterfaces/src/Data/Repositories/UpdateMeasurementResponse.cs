/*
 * Carries only the inherited ApiCall result of a measurement update.
 */
using CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts;

namespace CalveFen.Api.FeatureInterfaces.Data.Repositories
{
	[ApiDataContract]
	public sealed class UpdateMeasurementResponse : UpdateResponse
	{
	}
}
