/*
 * Wraps an IGeoSensorWrapper so that its control calls (start, stop, calibration,
 * reinitialisation, attaching the communication handler, and reading the orientation) are written
 * as debug lines and forwarded. Status properties, the distance event and the two polling methods
 * go straight to the wrapped instance with no logging. Start and GetSensorOrientation log after
 * the inner call so their results and out values can be shown; the other logged methods log first.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.LoggingDecorators
{
    /// <summary>
    /// Logs the commands the wizard gives the geo-sensor, then hands them on. The 200 ms distance
    /// and point polls are not logged.
    /// </summary>
    public class GeoSensorWrapperLoggingDecorator : IGeoSensorWrapper
    {
        /// <summary>
        /// Shared by all instances and tagged with the GeoSensor component, not Measurement3D.
        /// </summary>
        private static readonly Logger _logger = Logger.Get<GeoSensorWrapperLoggingDecorator>(VXComponent.GeoSensor);
        private readonly IGeoSensorWrapper inner;

        public GeoSensorWrapperLoggingDecorator(IGeoSensorWrapper inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// Handlers are added to and removed from the wrapped instance directly, so the wrapped
        /// instance calls them and this decorator never sees the events.
        /// </summary>
        public event GeoSensorWrapper.OnDistanceUpdated OnDistanceUpdatedCallback
        {
            add => inner.OnDistanceUpdatedCallback += value;
            remove => inner.OnDistanceUpdatedCallback -= value;
        }

        /// <summary>
        /// Plain pass-throughs, read again from the wrapped instance on each access.
        /// </summary>
        public string LateralNearbyMessage => inner.LateralNearbyMessage;
        public bool DeviceReady => inner.DeviceReady;
        public bool DeviceSelected => inner.DeviceSelected;
        public bool IsCalibrationAvailable => inner.IsCalibrationAvailable;
        public bool DeviceRequiresZDirection => inner.DeviceRequiresZDirection;
        public bool DeviceSupportsSensorOrientation => inner.DeviceSupportsSensorOrientation;
        public bool DeviceCalculatesPathFromObservations => inner.DeviceCalculatesPathFromObservations;
        public bool OSDConnected => inner.OSDConnected;

        public void AttachValvaRiaCOMMHandler()
        {
            _logger.Debug("AttachValvaRiaCOMMHandler()");
            inner.AttachValvaRiaCOMMHandler();
        }

        public void StopMeasurement()
        {
            _logger.Debug("StopMeasurement()");
            inner.StopMeasurement();
        }

        public bool Start(string sectionKey, string usNodeKey, string dsNodeKey, MeasurementStartParams startParams, double currentDistance, out string error)
        {
            // Runs first so the line can show whether the start succeeded and the error text; a
            // null startParams prints empty forward and position values.
            var started = inner.Start(sectionKey, usNodeKey, dsNodeKey, startParams, currentDistance, out error);
            _logger.Debug($"Start({sectionKey}, {usNodeKey}, {dsNodeKey}, forward {startParams?.IsForward}, at {startParams?.StartPosition}, distance {currentDistance}) -> {started} {error}");
            return started;
        }

        public bool TryGetInclination(out double inclination) => inner.TryGetInclination(out inclination);

        /// <summary>
        /// distance is passed by ref, so any change the wrapped instance makes to it reaches the
        /// caller.
        /// </summary>
        public bool TryUpdateCoordinates(ref double distance, out Point3D point) => inner.TryUpdateCoordinates(ref distance, out point);

        public void GetSensorOrientation(out double angleXY, out double angleZ)
        {
            inner.GetSensorOrientation(out angleXY, out angleZ);
            // Logged after the call because the angles exist only once the out parameters have
            // been set.
            _logger.Debug($"GetSensorOrientation() -> {angleXY}, {angleZ}");
        }

        public void Calibrate(double calibratedAngle)
        {
            _logger.Debug($"Calibrate({calibratedAngle})");
            inner.Calibrate(calibratedAngle);
        }

        /// <summary>
        /// The three handlers are passed on unchanged; the decorator keeps no reference to them.
        /// </summary>
        public void Reinitialize(IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider)
        {
            _logger.Debug("Reinitialize()");
            inner.Reinitialize(messageHandler, dbHandler, gisDataProvider);
        }
    }
}
