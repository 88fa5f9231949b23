/*
 * Response contracts implementing this expose their call result through ApiCall.
 */
namespace CalveFen.Api.FeatureInterfaces
{
	public interface IApiResponse
	{
		ApiResponse ApiCall { get; set; }
	}
}
