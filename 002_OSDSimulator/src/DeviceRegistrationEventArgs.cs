using System;

namespace OSD_Simulator
{
    /// <summary>
    /// One retained device property seen under devices/&lt;device id&gt;/&lt;property&gt;, for example
    /// display_name, version, product_id or spirallo_sink.
    /// </summary>
    public class DeviceRegistrationEventArgs : EventArgs
    {
        public DeviceRegistrationEventArgs(string deviceId, string property, string value)
        {
            DeviceId = deviceId;
            Property = property;
            Value = value;
        }

        public string DeviceId { get; }

        public string Property { get; }

        public string Value { get; }
    }
}
