using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Device
{
	/// <summary>
	/// Reading a value and setting it are checked separately.
	/// </summary>
	[ServiceContract]
	public interface IApiDeviceCheckValueFeature
	{
		/// <summary>
		/// Returns if the value is implemented
		/// </summary>
		[OperationContract]
		Task<DeviceCheckValueResponse> CheckValueAsync(DeviceCheckValueRequest request);

		/// <summary>
		/// Returns if the value can be set
		/// </summary>
		[OperationContract]
		Task<DeviceCheckValueSetResponse> CheckValueSetAsync(DeviceCheckValueSetRequest request);
	}
}
