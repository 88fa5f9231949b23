/*
 * Combines one 3D device interface and one ValvaRiaCOMM connection behind a single shared
 * instance. The static Reinitialize disposes any earlier instance, stores the logger and builds a
 * new one. The constructor loads translated texts, creates the device interface and, on success,
 * starts a 200 ms timer that reads the distance from ValvaRiaCOMM and raises
 * OnDistanceUpdatedCallback. Start shifts a forward start position, writes the distance to the
 * device and briefly waits for it to change, then starts the measurement and sends
 * CHANGE_BTNENABLE with 0. StopMeasurement sends the same function with 1. The logger is static
 * and set only by the static Reinitialize, so that call must come before anything that logs.
 */
using System;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.VideoInterfaces;
using Functions = ValvaRia.VideoInterfaces.Functions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor {
    public class GeoSensorWrapper: IGeoSensorWrapper {

        /// <summary>
        /// Used to read and set values and run functions; subscribed to in
        /// AttachValvaRiaCOMMHandler and unsubscribed in Dispose.
        /// </summary>
        private ValvaRiaCOMM ValvaRiaCOMM;
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.IBAK3DGSInteraction";

        /// <summary>
        /// Translated user texts, filled once by the constructor; LateralNearbyMessage exposes this
        /// one.
        /// </summary>
        private readonly string _lateralNearbyMsg;
        private readonly string _sectionStartMsg;
        private readonly string _lateralStartMsg;
        private readonly string _deviceCommErrCap;
        private readonly string _deviceConnFailedMsg;
        private readonly string _errorCap;
        private readonly string _noInspMsg;
        private readonly string _devSetupFailedMsg;
        private readonly string _devStartMesFailedMsg;
        private readonly string _clearDistCap;
        private readonly string _clearDistMsg;
        private readonly string _hydrostaticCap;

        /// <summary>
        /// True only when the factory returned an interface; recomputed on each instance
        /// Reinitialize.
        /// </summary>
        public bool DeviceReady { get; private set; }

        public delegate void OnDistanceUpdated(double distance);
        /// <summary>
        /// Raised from Start and from the timer's Elapsed handler, which System.Timers.Timer runs
        /// on a thread-pool thread, so subscribers may run off the UI thread.
        /// </summary>
        public event OnDistanceUpdated OnDistanceUpdatedCallback;

        /// <summary>
        /// First argument of CHANGE_BTNENABLE in StopMeasurement; Start passes 0 in its place.
        /// </summary>
        private const int enableDistanceButtons = 1;
        private const string Start3DMeasurement = "START_3D_MES";
        private const string Stop3DMeasurement = "STOP_3D_MES";
        private const string EndLateraLEntrance = "END_LATERAL_ENTRANCE";
        private const string MeasurementStatus = "MEAS_STATUS";
        private const string HydroHeight = "HYDRO_HEIGHT";
        private const string CalibrateTxt = "CALIBRATE";

        private DeviceInterface _deviceInterface;
        private readonly int _messageDuration = 5000;
        private readonly double _obsProximityRange = 0.15;
        /// <summary>
        /// Polling period of _updateTimer in milliseconds.
        /// </summary>
        private readonly int _updateInterval = 200;

        private System.Timers.Timer _updateTimer;

        /// <summary>
        /// Static, so it is shared across instances and survives DisposeInstance; it is assigned
        /// only in the static Reinitialize.
        /// </summary>
        private static ILogger _logger;
        /// <summary>
        /// Last value reported with EVENT_FUNCTIONSTARTED, cast to Values.
        /// </summary>
        private Values _currentDistCounterType;
        /// <summary>
        /// Set to true only for the duration of the distance write in
        /// EndLateralEntraranceProcedure.
        /// </summary>
        private bool _ignoreManualDistanceUpdate;
        public static GeoSensorWrapper Instance { get; private set; }

        /// <summary>
        /// The old instance is disposed first so its timer and event subscription are released. The
        /// logger is assigned before construction because the constructor's device setup logs
        /// through it.
        /// </summary>
        public static GeoSensorWrapper Reinitialize(ILogger logger, ValvaRiaCOMM valvaRiaCOMM, IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider) {
            if (Instance != null) {
                Instance.Dispose();
            }

            _logger = logger;
            Instance = new GeoSensorWrapper(valvaRiaCOMM, messageHandler, dbHandler, gisDataProvider);
            return Instance;
        }

        /// <summary>
        /// An ObjectDisposedException is swallowed, and any other exception is logged. Instance is
        /// cleared in every case.
        /// </summary>
        public static void DisposeInstance() {
            try {
                Instance?.Dispose();
            }
            catch (ObjectDisposedException) {

            }
            catch (Exception e) {
                _logger.Exception(e, "");
            }

            Instance = null;
        }

        /// <summary>
        /// The timer must exist before the device setup runs, because that setup sets the timer's
        /// interval and enables it. Attaching OnUpdate afterwards is still in time, since Elapsed
        /// first fires only after one interval.
        /// </summary>
        private GeoSensorWrapper(ValvaRiaCOMM valvaRiaCOMM, IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider) {
            _lateralNearbyMsg = Translation.Txt(CLASS_NAME, "LateralNearby", "Lateral nearby");
            _sectionStartMsg = Translation.Txt(CLASS_NAME, "ReachedStartOfMainInspection", "Reached start of main inspection");
            _lateralStartMsg = Translation.Txt(CLASS_NAME, "ReachedStartOfConnectingInspection", "Reached start of connecting inspection");
            _deviceCommErrCap = Translation.Txt(CLASS_NAME, "FailedToConn3DDevCap", "Device communication error");
            _deviceConnFailedMsg = Translation.Txt(CLASS_NAME, "FailedToConn3DDevMsg", "Failed to connect to 3D Device");
            _errorCap = Translation.Txt(CLASS_NAME, "NoInspectionObjectErrorTitle", "Error");
            _noInspMsg = Translation.Txt(CLASS_NAME, "NoInspectionObjectErrorMessage", "No Inspection Object");
            _devSetupFailedMsg = Translation.Txt(CLASS_NAME, "DevStartPosFailedMsg", "3D device set up failed. Measurement not started");
            _devStartMesFailedMsg = Translation.Txt(CLASS_NAME, "DevStartMesFailedMsg", "3D device failed to start measurement. Measurement not started.");
            _clearDistCap = Translation.Txt(CLASS_NAME, "DistanceIsNotClearedTitle", "Distance not cleared");
            _clearDistMsg = Translation.Txt(CLASS_NAME, "DistanceIsNotClearedMessage", "Do you want to clear distance before starting inspection?");
            _hydrostaticCap = Translation.Txt(CLASS_NAME, "HydrostaticHeightTitle", "Hydrostatic Height");

            ValvaRiaCOMM = valvaRiaCOMM;
            _updateTimer = new System.Timers.Timer();
            Reinitialize(messageHandler, dbHandler, gisDataProvider);
            _updateTimer.Elapsed += OnUpdate;
        }

        /// <summary>
        /// Any failure while disposing the old interface is logged and ignored, and a new one is
        /// always requested. When the factory returns null, the error code is logged and the timer
        /// is left as it was.
        /// </summary>
        public void Reinitialize(IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider) {
            try {
                _deviceInterface?.Dispose();
            }
            catch (Exception e) {
                _logger.Exception(e, "Cannot dispose current 3d device interface");
            }
            
            _deviceInterface = DeviceInterfaceFactory.Create(out var error, messageHandler, dbHandler, gisDataProvider);
            DeviceReady = _deviceInterface != null;

            if (!DeviceReady) {
                _logger.Error("Created 3DGS wrapper. Failed to initialize device communication, error code {0}:", error);
            }
            else {
                _logger.Info("Created 3DGS wrapper. Successfully initialized device communication");
                _updateTimer.Interval = _updateInterval;
                _updateTimer.Enabled = true;
            }
        }

        /// <summary>
        /// This is not called by the constructor. Each call adds another subscription, so calling
        /// it twice makes OnInterfaceAction run twice per event.
        /// </summary>
        public void AttachValvaRiaCOMMHandler()
        {
            if (ValvaRiaCOMM != null)
            {
                ValvaRiaCOMM.SomethingHappened += OnInterfaceAction;
            }
        }

        public void StopMeasurement()
        {
            _deviceInterface.StopMeasurement();
            ValvaRiaCOMM.ExecuteFunction(Functions.Functions_CHANGE_BTNENABLE, enableDistanceButtons, 0, 0, null);
        }

        /// <summary>
        /// startParams is changed in place. For a forward run with a direction, StartPosition
        /// becomes AddDistanceToPoint(direction, Z angle, currentDistance), so passing the same
        /// object to Start again shifts it again. Any change the device makes to currentDistance
        /// through ref is not passed back to the caller. UpdateDistance then pushes a fresh reading
        /// to subscribers before the buttons call.
        /// </summary>
        public bool Start(string sectionKey, string usNodeKey, string dsNodeKey, MeasurementStartParams startParams, double currentDistance, out string error) {
            LogStart(sectionKey, usNodeKey, dsNodeKey);

            if (startParams.IsForward) {
                if (startParams.Direction.HasValue) {
                    startParams.StartPosition = startParams.StartPosition.AddDistanceToPoint(startParams.Direction.Value, startParams.DirectionZDeg, currentDistance);
                }
            }

            SetDeviceDistanceAndWaitForChange(currentDistance);
            var result = _deviceInterface.StartMeasurement(out error, ref currentDistance, startParams);
            
            UpdateDistance();
            ValvaRiaCOMM.ExecuteFunction(Functions.Functions_CHANGE_BTNENABLE, 0, 0, 0, null);
            return result;
        }

        private void LogStart(string sectionKey, string usNodeKey, string dsNodeKey) {
                _deviceInterface.LogStart(sectionKey, usNodeKey, dsNodeKey);
        }

        /// <summary>
        /// The timer is disabled during the read so a slow GetValue cannot overlap the next tick.
        /// Exceptions are logged rather than thrown, so polling resumes.
        /// </summary>
        private void OnUpdate(object sender, EventArgs e) {
            _updateTimer.Enabled = false;

            try {
                UpdateDistance();
            } catch (Exception exception) {
                _logger.Exception(exception, "Distance update failed");
            }
            
            _updateTimer.Enabled = true;
        }

        /// <summary>
        /// Returns false whenever GetPoint does not yield OK, and that includes an all-zero point.
        /// </summary>
        public bool TryUpdateCoordinates(ref double currentDistance, out Point3D currentPoint) {
            return GetPoint(ref currentDistance, out currentPoint) == ReturnCodes.OK;
        }

        /// <summary>
        /// When the read reports failure, subscribers are not called.
        /// </summary>
        private void UpdateDistance() {
            var distance = ValvaRiaCOMM.GetValue(Values.Values_DISTANCE, out var respOk);
            if (respOk) {
                OnDistanceUpdatedCallback?.Invoke(distance);
            }
        }

        /// <summary>
        /// An origin point (0,0,0) is treated as having no position. It forces RESPONSE_NOK even if
        /// the device returned OK, but the point is still passed out.
        /// </summary>
        private ReturnCodes GetPoint(ref double distance, out Point3D point) {
            var result = _deviceInterface.Update(ref distance, out var x, out var y, out var z);
            point = new Point3D(x, y, z);

            if (point.X == 0 && point.Y == 0 && point.Z == 0) {
                result = ReturnCodes.RESPONSE_NOK;
            }

            return result;
        }

        private bool DeviceIsNotTrackingItsPath() {
            // True only for the two concrete types IBAKInterface and iPEKInterface.
            return _deviceInterface is IBAKInterface || _deviceInterface is iPEKInterface;
        }

        /// <summary>
        /// False when no device interface exists.
        /// </summary>
        public bool DeviceSupportsSensorOrientation => _deviceInterface?.SensorOrientationAvailable() ?? false;

        public bool DeviceRequiresZDirection => false;

        /// <summary>
        /// Only EVENT_FUNCTIONSTARTED is handled, and its integer value is taken as the active
        /// distance counter.
        /// </summary>
        private void OnInterfaceAction(ValvaRiaCOMM.EventTypes interfaceEvent, int value)
        {
            switch (interfaceEvent)
            {
                case ValvaRiaCOMM.EventTypes.EVENT_FUNCTIONSTARTED:
                    _currentDistCounterType = (Values)value;
                    _logger.Debug($"OnInterfaceAction. Current distance counter set to {_currentDistCounterType}");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stops the measurement and pauses polling so the timer does not read while the distance
        /// is rewritten. The sensor orientation is read before the restart and returned as a
        /// vector. Start then writes the same distance again; that second call normally returns
        /// early because the device already reports it. The result and error from Start are
        /// discarded.
        /// </summary>
        private Vector3D EndLateralEntraranceProcedure(double currentDistance, string sectionKey, string usNodeKey, string dsNodeKey, MeasurementStartParams startParams)
        {
            _deviceInterface.StopMeasurement();
            _updateTimer.Enabled = false;


            _deviceInterface.GetSensorOrientation(out var angleXY, out var angleZ);
            var deviceDirection = Vector3DTools.Vector3DFromAngles(angleXY, angleZ);
            _ignoreManualDistanceUpdate = true;
            SetDeviceDistanceAndWaitForChange(currentDistance);
            _ignoreManualDistanceUpdate = false;
            Start(sectionKey, usNodeKey, dsNodeKey, startParams, currentDistance, out var error);


            _updateTimer.Enabled = true;
            return deviceDirection;
        }

        /// <summary>
        /// Returns the angle reading and whether ValvaRiaCOMM answered.
        /// </summary>
        public bool TryGetInclination(out double inclination) {
            inclination = ValvaRiaCOMM.GetValue(Values.Values_ANGLE, out bool respOk);
            return respOk;
        }

        /// <summary>
        /// Unsubscribes from ValvaRiaCOMM, disposes the device interface, then stops, detaches and
        /// disposes the timer. The timer field is set to null, so a second call skips the timer
        /// block.
        /// </summary>
        public void Dispose () {
            if (ValvaRiaCOMM != null)
            {
                ValvaRiaCOMM.SomethingHappened -= OnInterfaceAction;
            }

            _deviceInterface?.Dispose();

            if (_updateTimer != null) {
                _updateTimer.Enabled = false;
                _updateTimer.Elapsed -= OnUpdate;
                _updateTimer.Dispose();
                _updateTimer = null;
            }
        }

        /// <summary>
        /// Blocks the calling thread. If the reading before the write already equals the target,
        /// nothing can change, so it returns at once. Otherwise it polls every 10 ms until the
        /// reading differs from the value before the write, for at most 35 polls. Example: reading
        /// 12.5, target 0, device updates after 40 ms; the loop ends after four polls and logs
        /// 40ms. Read success flags are ignored.
        /// </summary>
        private void SetDeviceDistanceAndWaitForChange(double distanceToSet) {
            var currentDistance = ValvaRiaCOMM.GetValue(Values.Values_DISTANCE, out var respOk);
            ValvaRiaCOMM.SetValue(Values.Values_DISTANCE, distanceToSet);
            if (currentDistance == distanceToSet) {
                _logger.Debug("SetDeviceDistanceAndWaitForChange. Can't wait for change; current distance == distance to set");
                return;
            }

            var counter = 0;
            var newDistance = currentDistance;
            var timeOut = 350;
            // timeOut / 10 gives the 35-poll limit.
            for (int i = 0; i < timeOut / 10 && newDistance == currentDistance; i++) {
                counter++;
                System.Threading.Thread.Sleep(10);
                newDistance = ValvaRiaCOMM.GetValue(Values.Values_DISTANCE, out var r);
            }

            // Reaching this point unchanged means the device still reported the old value after
            // about 350 ms; this is only logged, and the caller continues.
            if (newDistance == currentDistance) {
                _logger.Info("SetDeviceDistanceAndWaitForChange. Distance did not change");
            }

            // counter * 10 approximates the wait, since only the sleep time is counted.
            _logger.Debug($"SetDeviceDistanceAndWaitForChange. {counter * 10}ms   {newDistance}");
        }

        public void GetSensorOrientation(out double angleXY, out double angleZ) {
            _deviceInterface.GetSensorOrientation(out angleXY, out angleZ);
        }

        public bool IsCalibrationAvailable => _deviceInterface.RequiresCalibration();

        /// <summary>
        /// A null interface also yields true, because the null result of ?. does not equal none.
        /// </summary>
        public bool DeviceSelected => _deviceInterface?.DeviceType != ValvaRiaCOMM.Devices.none;

        public string LateralNearbyMessage => _lateralNearbyMsg;

        /// <summary>
        /// Reads the distance only to find out whether ValvaRiaCOMM answers; the value itself is
        /// discarded.
        /// </summary>
        public bool OSDConnected {
            get {
                ValvaRiaCOMM.GetValue(Values.Values_DISTANCE, out var respOk);
                return respOk;
            }
        }

        /// <summary>
        /// False when no device interface exists.
        /// </summary>
        public bool DeviceCalculatesPathFromObservations => _deviceInterface?.DeviceCalculatesPathFromObservations ?? false;

        public void Calibrate(double calibratedAngle)
        {
            _deviceInterface.AngleCalibration(calibratedAngle);
        }
    }
}
