/*
 * Service contract with a single asynchronous operation that sends a device set-value request and
 * returns its response.
 */
using System.ServiceModel;

namespace CalveFen.Api.FeatureInterfaces.Device;

[ServiceContract]
public interface IApiDeviceSetValueFeature
{
    [OperationContract]
    Task<DeviceSetValueResponse> SetValueAsync(DeviceSetValueRequest request);
}
