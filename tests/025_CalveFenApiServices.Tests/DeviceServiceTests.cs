/*
 * Runs the device service over a hand-written device provider and checks how the service turns the
 * provider's list, its values and a provider exception into responses.
 */
using CalveFen.Api.FeatureInterfaces.Device;
using CalveFen.Api.FeatureInterfaces.Services;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CalveFen.Api.Services.Tests;

public class DeviceServiceTests
{
    /// <summary>
    /// A host's device list: one connected inclinometer with one value.
    /// </summary>
    private sealed class Devices : IApiDeviceProvider
    {
        /// <summary>
        /// Two devices, one disconnected, so the test sees both connection states in their given
        /// order.
        /// </summary>
        public List<(string DeviceName, bool DeviceIsConnected)> GetDeviceInfos() => [("Inclinometer", true), ("CustomMQTT", false)];
        /// <summary>
        /// Only value 7 of Inclinometer exists; any other request throws, which the service must
        /// report as a failed call with a message instead of raising.
        /// </summary>
        public (double value, bool isSuccess) GetValue(string deviceName, int valueId) =>
            deviceName == "Inclinometer" && valueId == 7 ? (2.5, true) : throw new KeyNotFoundException($"{deviceName} has no value {valueId}");
        public int CheckFunction(string deviceName, int functionId) => 0;
        public int ExecuteFunction(string deviceName, int functionId, int i1, int i2, int i3, string s) => 0;
        public int CheckValue(string deviceName, int valueId) => 0;
        public int CheckValueSet(string deviceName, int valueId) => 0;
        public int GetValueUnit(string deviceName, int valueId) => 0;
        public int SetValue(string deviceName, int valueId, double value) => 0;
        public DeviceObjectResult CheckObject(string deviceName, int objectId) => new();
    }

    /// <summary>
    /// xUnit creates a new instance per test, so every test gets its own provider with this device
    /// list registered.
    /// </summary>
    private readonly IApiDeviceService _devices = ApiServices.Build(new Devices()).GetRequiredService<IApiDeviceService>();

    [Fact]
    public async Task GetDeviceList_ReportsNamesAndConnectionState()
    {
        var response = await _devices.GetDeviceListAsync(new DeviceGetListRequest());

        Assert.True(response.ApiCall.IsSuccess);
        // The service keeps the provider's order and maps name and connection flag one to one.
        Assert.Equal([("Inclinometer", true), ("CustomMQTT", false)], response.Devices.Select(d => (d.Name, d.IsConnected)));
    }

    [Theory]
    [InlineData(7, true, 2.5)]
    [InlineData(8, false, 0.0)]
    public async Task GetValue_ReturnsTheValueOrTheProviderError(int valueId, bool success, double value)
    {
        var response = await _devices.GetValueAsync(new DeviceGetValueRequest { DeviceName = "Inclinometer", ValueId = valueId });

        Assert.Equal(success, response.ApiCall.IsSuccess);
        Assert.Equal(value, response.Value);
        // A message is present exactly when the call failed; on failure Value stays 0.
        Assert.Equal(success, string.IsNullOrEmpty(response.ApiCall.Message));
    }
}
