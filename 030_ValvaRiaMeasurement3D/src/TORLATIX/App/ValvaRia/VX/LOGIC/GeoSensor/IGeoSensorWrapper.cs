using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor
{
    /// <summary>
    /// The <see cref="IGeoSensorWrapper"/> provides an interface for any type of 3d hardware.
    /// Any device needs to have a mean to translate direction and distance (in meters) to a <see cref="Point3D"/>.
    /// Based on that you can construct the shape of the camera location.
    /// </summary>
    public interface IGeoSensorWrapper
    {
        /// <summary>
        /// Message shown when a lateral is near; see ISettingsProvider.ShowLateralNearbyPopup.
        /// </summary>
        string LateralNearbyMessage { get; }

        void AttachValvaRiaCOMMHandler();

        void StopMeasurement();

        /// <summary>
        /// Checks if the device is ready for inspection
        /// </summary>
        /// <returns>true if its ready</returns>
        bool DeviceReady { get; }

        bool DeviceSelected { get; }

        bool IsCalibrationAvailable { get; }

        bool DeviceRequiresZDirection { get; }

        bool DeviceSupportsSensorOrientation { get; }

        bool DeviceCalculatesPathFromObservations { get; }

        bool OSDConnected { get; }

        /// <summary>
        /// Start the 3d tracking
        /// </summary>
        bool Start(
            string sectionKey,
            string usNodeKey,
            string dsNodeKey,
            Configuration.MeasurementStartParams startParams,
            double currentDistance,
            out string error);

        /// <summary>
        /// Returns false when no inclination is available; the out value is then not to be used.
        /// </summary>
        bool TryGetInclination(out double inclination);

        /// <summary>
        /// Checks for a new point plotted by the sensor.
        /// </summary>
        /// <param name="point">New point plotted by sensor</param>
        /// <returns>True if there are new points; false if there are none.</returns>
        bool TryUpdateCoordinates(ref double distance, out Point3D point);

        /// <summary>
        /// Heading in the XY plane and the vertical angle; ApplyFixedLateralStartAngleCommand uses
        /// both.
        /// </summary>
        void GetSensorOrientation(out double angleXY, out double angleZ);

        /// <summary>
        /// Sets the sensor so that its current orientation reads as the given heading.
        /// </summary>
        void Calibrate(double calibratedAngle);

        void Reinitialize(IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider);
        event GeoSensorWrapper.OnDistanceUpdated OnDistanceUpdatedCallback;
    }
}
