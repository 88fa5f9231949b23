/*
 * Declares how callers reach devices by name: listing them with their connection state, and
 * checking, running, reading or writing numbered functions, values and objects on a device.
 */
using System.Collections.Generic;
using CalveFen.Api.Common;

namespace CalveFen.Api.Services;

public interface IApiDeviceProvider
{
    List<(string DeviceName, bool DeviceIsConnected)> GetDeviceInfos();
    int CheckFunction(string deviceName, int functionId);
    int ExecuteFunction(string deviceName, int functionId, int i1, int i2, int i3, string s);
    int CheckValue(string deviceName, int valueId);
    int CheckValueSet(string deviceName, int valueId);
    (double value, bool isSuccess) GetValue(string deviceName, int valueId);
    int GetValueUnit(string deviceName, int valueId);
    int SetValue(string deviceName, int valueId, double value);
    DeviceObjectResult CheckObject(string deviceName, int objectId);
}
