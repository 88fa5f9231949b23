using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Device
{
	/// <summary>
	/// A value and its unit are fetched through separate calls.
	/// </summary>
	[ServiceContract]
	public interface IApiDeviceGetValueFeature
	{
		/// <summary>
		/// Returns the value
		/// </summary>
		[OperationContract]
		Task<DeviceGetValueResponse> GetValueAsync(DeviceGetValueRequest request);

		/// <summary>
		/// Returns the value unit
		/// </summary>
		[OperationContract]
		Task<DeviceGetValueUnitResponse> GetValueUnitAsync(DeviceGetValueUnitRequest request);
	}
}
