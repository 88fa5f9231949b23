/*
 * Reports one device object for DeviceCheckObjectResponse: its ObjectId and Name, a Supported
 * flag, five Can flags, and an initial active state and X/Y position. Unset flags read false and
 * unset positions read 0, so an empty reply looks like an unsupported object at 0,0.
 */
namespace CalveFen.Api.FeatureInterfaces.Device.Model
{
    [ApiDataContract]
    public sealed class DeviceObjectInfo
    {
        [ApiDataMember(1)]
        public int ObjectId { get; set; }

        [ApiDataMember(2)]
        public string Name { get; set; }



        [ApiDataMember(3)]
        public bool Supported { get; set; }

        [ApiDataMember(4)]
        public bool CanToggle { get; set; }

        [ApiDataMember(5)]
        public bool CanOnOff { get; set; }

        [ApiDataMember(6)]
        public bool CanPosition { get; set; }

        [ApiDataMember(7)]
        public bool CanFormat { get; set; }

        [ApiDataMember(8)]
        public bool CanToggleContent { get; set; }

        [ApiDataMember(9)]
        public bool InitIsActive { get; set; }

        [ApiDataMember(10)]
        public int InitXPos { get; set; }

        [ApiDataMember(11)]
        public int InitYPos { get; set; }
    }
}
