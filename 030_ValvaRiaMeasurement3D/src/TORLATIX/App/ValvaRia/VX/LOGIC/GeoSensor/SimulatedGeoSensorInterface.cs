using TORLATIX.ValvaRiaCOMM_V4;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor
{
    /// <summary>
    /// Stand-in for a geo-sensor: its heading and inclination come from a simulated sensor that
    /// the caller moves.
    /// </summary>
    public class SimulatedGeoSensorInterface : DeviceInterface
    {
        private readonly SimulatedGeoSensor _sensor;

        public SimulatedGeoSensorInterface(SimulatedGeoSensor sensor)
        {
            _sensor = sensor;
        }

        public override ValvaRiaCOMM.Devices DeviceType => ValvaRiaCOMM.Devices.Simulator;

        public override bool SensorOrientationAvailable() => true;

        protected override bool ReadOrientation(out double angleXY, out double angleZ)
        {
            angleXY = _sensor.Heading;
            angleZ = _sensor.Inclination;
            return true;
        }
    }

    /// <summary>
    /// The simulated sensor: raw compass heading and inclination in degrees.
    /// </summary>
    public class SimulatedGeoSensor
    {
        public double Heading { get; set; }

        public double Inclination { get; set; }
    }
}
