using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Device
{
	/// <summary>
	/// Reports whether a function is implemented and callable.
	/// </summary>
	[ServiceContract]
	public interface IApiDeviceCheckFunctionFeature
	{
		/// <summary>
		/// Returns the function is implemented and can be called
		/// </summary>
		[OperationContract]
		Task<DeviceCheckFunctionResponse> CheckFunctionAsync(DeviceCheckFunctionRequest request);
	}
}
