using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Device
{
	/// <summary>
	/// Runs a device function and returns its result.
	/// </summary>
	[ServiceContract]
	public interface IApiDeviceExecuteFunctionFeature
	{
		/// <summary>
		/// Executes the function and returns its result
		/// </summary>
		[OperationContract]
		Task<DeviceExecuteFunctionResponse> ExecuteFunctionAsync(DeviceExecuteFunctionRequest request);
	}
}
