using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Device
{
	/// <summary>
	/// Reports whether an object method is implemented and callable.
	/// </summary>
	[ServiceContract]
	public interface IApiDeviceCheckObjectFeature
	{
		/// <summary>
		/// Returns the object method is implemented and can be called
		/// </summary>
		[OperationContract]
		Task<DeviceCheckObjectResponse> CheckObjectAsync(DeviceCheckObjectRequest request);
	}
}
