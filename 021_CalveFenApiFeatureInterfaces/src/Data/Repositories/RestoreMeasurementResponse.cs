using CalveFen.Api.FeatureInterfaces.Data.Repositories.Abstracts;

namespace CalveFen.Api.FeatureInterfaces.Data.Repositories
{
	/// <summary>
	/// Response contract for section measurement lifecycle status change operations.
	/// </summary>
	[ApiDataContract]
	public sealed class RestoreMeasurementResponse : UpdateResponse
	{
	}
}
