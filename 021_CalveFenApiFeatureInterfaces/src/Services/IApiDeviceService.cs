using System.ServiceModel;
using CalveFen.Api.FeatureInterfaces.Device;

namespace CalveFen.Api.FeatureInterfaces.Services;

/// <summary>
/// Device service: device list, functions, values and objects.
/// </summary>
[ServiceContract]
public interface IApiDeviceService : IApiDeviceGetListFeature, IApiDeviceCheckFunctionFeature, IApiDeviceExecuteFunctionFeature, IApiDeviceCheckValueFeature, IApiDeviceGetValueFeature, IApiDeviceSetValueFeature, IApiDeviceCheckObjectFeature
{
}
