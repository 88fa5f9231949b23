using TORLATIX.ValvaRiaCOMM_V4;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor
{
    /// <summary>
    /// Camera system that reports distance only: the path is a straight run along the start
    /// direction.
    /// </summary>
    public class IBAKInterface : DeviceInterface
    {
        public override ValvaRiaCOMM.Devices DeviceType => ValvaRiaCOMM.Devices.IBAK;
    }
}
