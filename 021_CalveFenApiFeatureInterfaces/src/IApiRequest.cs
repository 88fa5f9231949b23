/*
 * Request contracts implementing this expose their call info through ApiCall.
 */
namespace CalveFen.Api.FeatureInterfaces
{
	public interface IApiRequest
	{
		ApiRequest ApiCall { get; set; }
	}
}
