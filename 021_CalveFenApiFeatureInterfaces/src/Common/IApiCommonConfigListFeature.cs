/*
 * Service contract that lists configuration files matching a request's folder and search pattern.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Common
{
	[ServiceContract]
	public interface IApiCommonConfigListFeature
	{
		[OperationContract]
		Task<CommonConfigListResponse> ListAsync(CommonConfigListRequest request);
	}
}
