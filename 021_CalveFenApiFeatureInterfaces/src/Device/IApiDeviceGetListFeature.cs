using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Device
{
	/// <summary>
	/// Lists the available devices.
	/// </summary>
	[ServiceContract]
	public interface IApiDeviceGetListFeature
	{
		/// <summary>
		/// Returns a list of devices
		/// </summary>
		[OperationContract]
		Task<DeviceGetListResponse> GetDeviceListAsync(DeviceGetListRequest request);
	}
}
