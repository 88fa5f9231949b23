using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Interfaces;
using TORLATIX.ValvaRiaCOMM_V4;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor
{
    /// <summary>
    /// Creates the interface of the 3D device chosen in the settings.
    /// </summary>
    public static class DeviceInterfaceFactory
    {
        public const int ERROR_NONE = 0;
        public const int ERROR_NO_DEVICE_SELECTED = 1;
        public const int ERROR_NO_SENSOR = 2;

        public static ValvaRiaCOMM.Devices SelectedDevice { get; set; } = ValvaRiaCOMM.Devices.none;

        /// <summary>
        /// The sensor the simulator device reads.
        /// </summary>
        public static SimulatedGeoSensor SimulatedSensor { get; set; }

        /// <summary>
        /// Returns null, with the reason in error, when no device can be created.
        /// </summary>
        public static DeviceInterface Create(out int error, IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider)
        {
            error = ERROR_NONE;
            switch (SelectedDevice)
            {
                case ValvaRiaCOMM.Devices.IBAK:
                    return new IBAKInterface();
                case ValvaRiaCOMM.Devices.iPEK:
                    return new iPEKInterface();
                case ValvaRiaCOMM.Devices.Simulator:
                    if (SimulatedSensor == null)
                    {
                        error = ERROR_NO_SENSOR;
                        return null;
                    }
                    return new SimulatedGeoSensorInterface(SimulatedSensor);
                default:
                    error = ERROR_NO_DEVICE_SELECTED;
                    return null;
            }
        }
    }
}
