/*
 * Runs one calibration round at a time. StartCalibration subscribes to the handler's
 * CalibrationEnd event and requests calibration. The angle that event reports goes to the geo
 * sensor wrapper's Calibrate. IsCalibrationInProgress tracks the round and raises PropertyChanged
 * for bindings. CancelCalibration unsubscribes first, so a later end event does not reach the
 * sensor.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;

namespace ValvaRia.Measurement3D.ViewModel
{
    /// <summary>
    /// The calibration step: the program is asked to calibrate, and the heading it ends with is
    /// given to the sensor.
    /// </summary>
    public class CalibrationViewModel : INotifyPropertyChanged
    {
        private readonly IVxMessageHandler messageHandler;
        private readonly IGeoSensorWrapper geoSensorWrapper;
        private bool isCalibrationInProgress;

        public CalibrationViewModel(IVxMessageHandler messageHandler, IGeoSensorWrapper geoSensorWrapper)
        {
            this.messageHandler = messageHandler;
            this.geoSensorWrapper = geoSensorWrapper;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsCalibrationInProgress
        {
            get => this.isCalibrationInProgress;
            private set
            {
                this.isCalibrationInProgress = value;
                // Raised on every set, even when the value is unchanged.
                this.OnPropertyChanged();
            }
        }

        public void StartCalibration()
        {
            // Removing before adding keeps a single subscription if StartCalibration is called
            // twice, so Calibrate is not run twice for one end event.
            this.messageHandler.CalibrationEnd -= this.OnCalibrationEnd;
            this.messageHandler.CalibrationEnd += this.OnCalibrationEnd;
            // Set before the request, so a CalibrationEnd raised during StartCalibration still
            // leaves the flag false.
            this.IsCalibrationInProgress = true;
            this.messageHandler.StartCalibration();
        }

        public void CancelCalibration()
        {
            this.messageHandler.CalibrationEnd -= this.OnCalibrationEnd;
            this.messageHandler.CancelCalibration();
            this.IsCalibrationInProgress = false;
        }

        private void OnCalibrationEnd(double angle)
        {
            // One-shot handler: later end events need a new StartCalibration.
            this.messageHandler.CalibrationEnd -= this.OnCalibrationEnd;
            this.geoSensorWrapper.Calibrate(angle);
            this.IsCalibrationInProgress = false;
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
