/*
 * Lists one device by Name with a connection flag, as returned in DeviceGetListResponse.
 */
namespace CalveFen.Api.FeatureInterfaces.Device.Model
{
    [ApiDataContract]
    public sealed class DeviceItem
    {
        [ApiDataMember(1)]
        public string Name { get; set; }

        [ApiDataMember(2)]
        public bool IsConnected { get; set; }
    }
}
