using System;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor
{
    /// <summary>
    /// One 3D device. The path is followed by dead reckoning: every distance change moves the
    /// current point along the heading the device reports (or the start direction when it reports
    /// none), so pulling the camera back moves the point back.
    /// </summary>
    public abstract class DeviceInterface : IDisposable
    {
        protected static readonly ILogger Log = Logger.Get<DeviceInterface>(VXComponent.GeoSensor);

        private bool _running;
        private double _lastDistance;
        private Point3D _lastPoint;
        private Vector3D _startDirection;
        private double _calibrationOffset;

        public abstract ValvaRiaCOMM.Devices DeviceType { get; }

        public virtual bool DeviceCalculatesPathFromObservations => false;

        public virtual bool SensorOrientationAvailable() => false;

        public virtual bool RequiresCalibration() => SensorOrientationAvailable();

        /// <summary>
        /// Raw heading (compass degrees) and inclination (degrees) as the device reads them.
        /// </summary>
        protected virtual bool ReadOrientation(out double angleXY, out double angleZ)
        {
            angleXY = 0;
            angleZ = 0;
            return false;
        }

        public void GetSensorOrientation(out double angleXY, out double angleZ)
        {
            if (ReadOrientation(out angleXY, out angleZ))
            {
                angleXY = (angleXY + _calibrationOffset + 720) % 360;
                return;
            }

            angleXY = _startDirection.GetAngleXY();
            angleZ = _startDirection.GetAngleZ();
        }

        /// <summary>
        /// Makes the current reading count as the given heading from now on.
        /// </summary>
        public void AngleCalibration(double calibratedAngle)
        {
            if (ReadOrientation(out var raw, out _))
            {
                _calibrationOffset = calibratedAngle - raw;
            }
        }

        public void LogStart(string sectionKey, string usNodeKey, string dsNodeKey)
        {
            Log.Info($"{DeviceType}: start of measurement in section {sectionKey} ({usNodeKey} -> {dsNodeKey})");
        }

        public bool StartMeasurement(out string error, ref double currentDistance, MeasurementStartParams startParams)
        {
            error = null;
            var direction = startParams.Direction.HasValue
                ? Vector3DTools.Vector3DFromAngles(startParams.Direction.Value.GetAngleXY(), startParams.DirectionZDeg)
                : Vector3DTools.Vector3DFromAngles(0, startParams.DirectionZDeg);
            // The start direction is the way the distance counts up, for backward runs as well:
            // pulling the camera back lowers the distance and moves the point back along it.
            _startDirection = direction;
            _lastPoint = startParams.StartPosition;
            _lastDistance = currentDistance;
            _running = true;
            return true;
        }

        public void StopMeasurement()
        {
            _running = false;
        }

        public ReturnCodes Update(ref double distance, out double x, out double y, out double z)
        {
            if (!_running)
            {
                x = y = z = 0;
                return ReturnCodes.NotInitialized;
            }

            var heading = _startDirection;
            if (ReadOrientation(out _, out _))
            {
                GetSensorOrientation(out var angleXY, out var angleZ);
                heading = Vector3DTools.Vector3DFromAngles(angleXY, angleZ);
            }

            _lastPoint = _lastPoint + heading * (distance - _lastDistance);
            _lastDistance = distance;
            x = _lastPoint.X;
            y = _lastPoint.Y;
            z = _lastPoint.Z;
            return ReturnCodes.OK;
        }

        public virtual void Dispose()
        {
            _running = false;
        }
    }
}
