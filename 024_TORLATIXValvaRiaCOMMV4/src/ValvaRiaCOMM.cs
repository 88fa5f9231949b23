using ValvaRia.VideoInterfaces;

namespace TORLATIX.ValvaRiaCOMM_V4
{
    /// <summary>
    /// The program's front to the connected OSD device: values and functions go to that device,
    /// and what the device layer reports comes back through SomethingHappened. Without a device
    /// every read is invalid and every call answers NotConnected.
    /// </summary>
    public partial class ValvaRiaCOMM
    {
        /// <summary>
        /// What the device layer reports; the meaning of the accompanying value depends on it.
        /// </summary>
        public enum EventTypes
        {
            none = 0,
            EVENT_FUNCTIONSTARTED,
            // the camera's pan features changed (value unused)
            wsvnCamCtrl_PanFeature_ValuesChanged,
            // the device selected another OSD object for the mouse (value: OSDObjects)
            OSD_MouseObjectChanged,
            // the distance counter was set, reset or changed (value unused)
            fctFootCnt_SetPos,
            fctFootCnt_Reset,
            CounterValueChanged,
        }

        /// <summary>
        /// The 3D devices the program can drive.
        /// </summary>
        public enum Devices
        {
            none = 0,
            IBAK,
            iPEK,
            Simulator,
        }

        public delegate void SomethingHappenedEventHandler(EventTypes evt, int value);

        public event SomethingHappenedEventHandler SomethingHappened;

        private readonly IDevice _device;

        public ValvaRiaCOMM(IDevice device)
        {
            _device = device;
        }

        public double GetValue(Values valueID, out bool isValid)
        {
            if (_device == null)
            {
                isValid = false;
                return DeviceConstants.ERR_RETVALUE;
            }

            return _device.GetValue(valueID, out isValid);
        }

        /// <summary>
        /// A device is attached (the front was started for a recorder whose grabber is the device).
        /// </summary>
        public bool IsInitialized => _device != null;

        public ReturnCodes CheckValue(Values valueID)
        {
            return _device?.CheckValue(valueID) ?? ReturnCodes.NotConnected;
        }

        /// <summary>
        /// The five values of an IST measuring device; the OSD devices have none, so the values stay
        /// as they are.
        /// </summary>
        public ReturnCodes ISTGetValues(ref double value1, ref double value2, ref double value3, ref double value4, ref double value5)
        {
            return _device == null ? ReturnCodes.NotConnected : ReturnCodes.FunctionNotSupported;
        }

        public ReturnCodes SetValue(Values valueID, double value)
        {
            return _device?.SetValue(valueID, value) ?? ReturnCodes.NotConnected;
        }

        public ReturnCodes ExecuteFunction(Functions functionID, int i1, int i2, int i3, string s)
        {
            return _device?.ExecuteFunction(functionID, i1, i2, i3, s) ?? ReturnCodes.NotConnected;
        }

        /// <summary>
        /// Called by the device layer to pass an event on to the subscribers.
        /// </summary>
        public void Report(EventTypes evt, int value)
        {
            SomethingHappened?.Invoke(evt, value);
        }
    }
}
