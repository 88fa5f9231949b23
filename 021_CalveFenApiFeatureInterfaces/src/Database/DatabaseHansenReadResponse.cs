/*
 * Response carrying the call result and the Hansen model read from the database; the model may be
 * null.
 */
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	[ApiDataContract]
	public sealed class DatabaseHansenReadResponse : IApiResponse
	{
		[ApiDataMember(1)] public ApiResponse ApiCall { get; set; } = new ApiResponse();
		[ApiDataMember(2)] public TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities.HansenStandardModel? Model { get; set; }
	}
}
