/*
 * Connects MQTT device messages to the application's measurement workflow. Handler events arrive
 * on the handler's thread and are dropped in viewer mode, and ToF state messages are dropped too.
 * Everything else is posted to the SynchronizationContext captured at construction. There, device
 * states start, pause, resume or stop recordings through UI-supplied callbacks, while camera IDs
 * and laser calibrations update the shared settings. Initialize stores the callbacks and
 * subscribes to the handler; the transition methods do nothing while callbacks are null.
 * Transitions run one at a time under a single-permit semaphore, and the _stopInFlight flag blocks
 * start signals while a stop is running.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Delegates the UI supplies for the measurement lifecycle. CreateMeasurementAsync may return null,
/// which is treated as a failed start. StartMeasurementAsync and ResumeMeasurementAsync return
/// whether the recording actually became active.
/// </summary>
public record MqttOrchestratorCallbacks(
    Func<Task<Measurement?>> CreateMeasurementAsync,
    Func<Task<bool>> StartMeasurementAsync,
    Func<Task> PauseMeasurementAsync,
    Func<Task> StopMeasurementAsync,
    Func<Task<bool>> ResumeMeasurementAsync,
    Func<nint> GetLiveVideoPanelHandle,
    Action<Measurement> SetSelectedMeasurement
);

public class MqttMeasurementOrchestrator : IMqttMeasurementOrchestrator, IDisposable
{
    private readonly ISpiralloMqttHandler _mqttHandler;
    private readonly SpiralloSettings _settings;
    private readonly IMeasurementSettingsProvider _measurementSettingsProvider;
    private readonly ILaserCalibrationTracker _calibrationTracker;
    private readonly ILogger<MqttMeasurementOrchestrator> _logger;
    /// <summary>
    /// Every handler posts its work here, so settings writes, flag changes and outgoing events
    /// happen on the UI thread rather than the MQTT thread.
    /// </summary>
    private readonly SynchronizationContext _syncContext;
    private readonly IValvaRiaLicenseProvider _licenseProvider;

    private MqttOrchestratorCallbacks? _callbacks;
    private Measurement? _currentMeasurement;
    /// <summary>
    /// The measurement this class created on an MQTT start. It is kept separately from
    /// _currentMeasurement because a user selection can replace the latter, while calibration
    /// eligibility needs the identity of the auto-started one. Both are cleared on stop.
    /// </summary>
    private Measurement? _autoTriggeredMeasurement;
    private bool _isRecording;
    private bool _isPaused;
    /// <summary>
    /// Declared as an int rather than a bool so Interlocked.CompareExchange can claim it
    /// atomically. It is 1 only while StopMeasurementFromMqttAsync runs.
    /// </summary>
    private int _stopInFlight;
    private bool _disposed;

    /// <summary>
    /// One permit, so each ProcessStateTransitionAsync waits for the previous transition to finish
    /// its awaited callbacks before acting on the next state.
    /// </summary>
    private readonly SemaphoreSlim _stateProcessingLock = new(1, 1);

    public event EventHandler<bool>? DeviceConnectionChanged;
    public event EventHandler<SpiralloMqttState>? DeviceStateChanged;
    public event EventHandler<MeasurementMode>? ModeChangeRequested;
    public event EventHandler<LaserCalibrationPayload>? CalibrationReceived;
    public event EventHandler<string?>? CameraModelChanged;

    public LaserCalibrationPayload? LastKnownCalibration => _calibrationTracker.LastKnownCalibration;

    public MqttMeasurementOrchestrator(
        ISpiralloMqttHandler mqttHandler,
        SpiralloSettings settings,
        IMeasurementSettingsProvider measurementSettingsProvider,
        ILaserCalibrationTracker calibrationTracker,
        ILogger<MqttMeasurementOrchestrator> logger,
        IValvaRiaLicenseProvider licenseProvider)
    {
        _mqttHandler = mqttHandler;
        _settings = settings;
        _measurementSettingsProvider = measurementSettingsProvider;
        _calibrationTracker = calibrationTracker;
        _logger = logger;
        _licenseProvider = licenseProvider ?? throw new ArgumentNullException(nameof(licenseProvider));
        // Post-based marshalling needs a context. Current is null on thread-pool threads, so
        // constructing off the UI thread fails here instead of failing on the first MQTT message.
        _syncContext = SynchronizationContext.Current 
            ?? throw new InvalidOperationException("MqttMeasurementOrchestrator must be created on the UI thread with a valid SynchronizationContext.");
    }

    public void Initialize(MqttOrchestratorCallbacks callbacks)
    {
        _callbacks = callbacks;

        // Subscribing here rather than in the constructor means no event can reach a handler
        // before _callbacks is set. Dispose removes these same four subscriptions.
        _mqttHandler.StateChanged += OnStateChanged;
        _mqttHandler.CameraIdReceived += OnCameraIdReceived;
        _mqttHandler.LaserCalibrationReceived += OnLaserCalibrationReceived;
        _mqttHandler.ConnectionStateChanged += OnConnectionStateChanged;

        // The connection event only reports changes, so a handler that was already connected
        // before subscription would never be announced. This raises the event once, synchronously,
        // unless viewer mode suppresses device events as the handlers do.
        if (_mqttHandler.IsConnected && !_licenseProvider.IsViewerMode)
        {
            DeviceConnectionChanged?.Invoke(this, true);
        }

        _logger.LogInformation("MqttMeasurementOrchestrator initialized");
    }

    public void NotifySelectedMeasurementChanged(Measurement measurement)
    {
        // Called from UI thread when user selects a measurement - safe to cache without sync
        _currentMeasurement = measurement;
    }

    private void OnConnectionStateChanged(object? sender, bool connected)
    {
        _logger.LogDebug("MQTT: ConnectionStateChanged received (Connected={Connected}, SenderType={SenderType})",
            connected, sender?.GetType().Name ?? "null");

        if (_licenseProvider.IsViewerMode)
        {
            return;
        }

        // Post returns at once, so the MQTT thread is not blocked; subscribers receive the value
        // later on the UI thread.
        _syncContext.Post(_ =>
        {
            DeviceConnectionChanged?.Invoke(this, connected);
        }, null);
    }

    private void OnStateChanged(object? sender, SpiralloStatePayload payload)
    {
        _logger.LogDebug("MQTT: StateChanged received (State={State}, Type={Type}, AutoTrigger={AutoTrigger}, IsRecording={IsRecording}, StopInFlight={StopInFlight})",
            payload.State, payload.Type, _settings.EnableMqttAutoTrigger, _isRecording, _stopInFlight);

        if (_licenseProvider.IsViewerMode)
        {
            return;
        }

        // ToF states are dropped before posting, so neither DeviceStateChanged nor the
        // auto-trigger logic sees them.
        if (payload.Type == SpiralloMqttMeasurementType.ToF)
        {
            _logger.LogInformation("MQTT: Ignoring state message for ToF - ToF measurements are temporarily disabled");
            return;
        }

        _syncContext.Post(_ =>
        {
            HandleStateChangedOnUiThread(payload);
        }, null);
    }

    private void OnCameraIdReceived(object? sender, string cameraId)
    {
        // The map lookup here only feeds the log's IsKnown field; the UI-thread handler performs
        // the real lookup again.
        _logger.LogDebug("MQTT: CameraIdReceived (CameraId={CameraId}, IsKnown={IsKnown})",
            cameraId, IpekCameraIdMap.TryGetModel(cameraId, out _));

        if (_licenseProvider.IsViewerMode)
        {
            return;
        }

        _syncContext.Post(_ =>
        {
            HandleCameraIdOnUiThread(cameraId);
        }, null);
    }

    private void OnLaserCalibrationReceived(object? sender, LaserCalibrationPayload calibration)
    {
        _logger.LogDebug("MQTT: LaserCalibrationReceived (Slope={Slope}, Intercept={Intercept}, HasCurrentMeasurement={HasCurrentMeasurement}, IsRecording={IsRecording})",
            calibration.Slope, calibration.Intercept, _currentMeasurement != null, _isRecording);

        if (_licenseProvider.IsViewerMode)
        {
            return;
        }

        _syncContext.Post(_ =>
        {
            HandleLaserCalibrationOnUiThread(calibration);
        }, null);
    }

    private void HandleStateChangedOnUiThread(SpiralloStatePayload payload)
    {
        var newState = payload.State;
        // Raised for every posted state, even with auto-trigger off, so the UI can show device
        // state independently of automatic recording.
        DeviceStateChanged?.Invoke(this, newState);

        if (!_settings.EnableMqttAutoTrigger)
        {
            return;
        }

        // This check runs before queuing on the lock. A start signal queued behind a running stop
        // would otherwise wait until the stop resets _stopInFlight to 0 and then begin a new
        // recording. Paused and finishing states still pass through, because duplicate stops are
        // rejected by CompareExchange.
        if (Volatile.Read(ref _stopInFlight) != 0 &&
            (newState == SpiralloMqttState.WaitingForRecording || newState == SpiralloMqttState.Measuring))
        {
            _logger.LogWarning("MQTT: Ignoring {State} signal while stop is in progress", newState);
            return;
        }

        // The result is discarded so the posted callback returns at the first await. The start,
        // pause, resume and stop methods catch their own exceptions.
        _ = ProcessStateTransitionAsync(newState, payload.Type);
    }

    private async Task ProcessStateTransitionAsync(SpiralloMqttState state, SpiralloMqttMeasurementType type)
    {
        // No ConfigureAwait is used, so the continuations resume on the captured UI context and
        // the flag reads and writes stay on that thread.
        await _stateProcessingLock.WaitAsync();
        try
        {
            switch (state)
            {
                case SpiralloMqttState.WaitingForRecording:
                    await HandleWaitingForRecordingAsync(type);
                    break;

                // A Measuring state after a WaitingForRecording start only confirms it. Without a
                // preceding start, for example with a device that skips WaitingForRecording,
                // Measuring starts the recording itself.
                case SpiralloMqttState.Measuring:
                    if (_isRecording)
                    {
                        _logger.LogDebug("MQTT: Device confirmed Measuring state");
                    }
                    else
                    {
                        await HandleLegacyMeasuringAsync(type);
                    }
                    break;

                case SpiralloMqttState.Paused:
                    await PauseMeasurementFromMqttAsync();
                    break;

                // Finished, Canceled and Error all end the recording the same way; Error only logs
                // first. Any other state matches no case and does nothing.
                case SpiralloMqttState.Finished:
                case SpiralloMqttState.Canceled:
                    await StopMeasurementFromMqttAsync();
                    break;

                case SpiralloMqttState.Error:
                    _logger.LogError("MQTT: Device reported error state");
                    await StopMeasurementFromMqttAsync();
                    break;
            }
        }
        finally
        {
            _stateProcessingLock.Release();
        }
    }

    private void HandleCameraIdOnUiThread(string cameraId)
    {
        // Must precede the model lookup below: an unmapped camera ID must still reset the tracker,
        // invalidating any stale calibration from a replaced camera.
        _calibrationTracker.OnCameraIdChanged(cameraId);
        // Only mapped IDs change the settings and raise CameraModelChanged; an unmapped ID is just
        // logged after the tracker reset.
        if (IpekCameraIdMap.TryGetModel(cameraId, out var cameraModel))
        {
            _settings.CameraModel = cameraModel;
            CameraModelChanged?.Invoke(this, cameraModel);
            _logger.LogInformation("MQTT: Camera set to {CameraModel} (ID: {CameraId})", cameraModel, cameraId);

            // The model is applied even when it is missing from the available list; the mismatch
            // only produces a warning.
            var availableModels = CameraModelsProvider.LoadAvailableCameraModels();
            if (!availableModels.Contains(cameraModel))
            {
                _logger.LogWarning("MQTT: Camera model '{CameraModel}' is not present in ParallelLaserDevices configuration; processing may fail", cameraModel);
            }
        }
        else
        {
            _logger.LogWarning("MQTT: Unknown camera ID received: {CameraId}", cameraId);
        }
    }

    private void HandleLaserCalibrationOnUiThread(LaserCalibrationPayload calibration)
    {
        var accepted = _calibrationTracker.ProcessReceivedCalibration(calibration);

        // Settings take the tracker's result only when it accepts a calibration and camera
        // calibration is enabled; otherwise the configured slope and intercept stay.
        if (accepted != null && _settings.EnableCameraCalibration)
        {
            _settings.Slope = accepted.Slope;
            _settings.Intercept = accepted.Intercept;
        }

        // The eligibility check keeps calibration from overwriting finished or unrelated
        // measurements. Example: with auto-trigger on, a Pending measurement the user selected
        // manually is not eligible and keeps its values, while any measurement in Recording status
        // is.
        if (_currentMeasurement != null && IsEligibleForLiveCalibration(_currentMeasurement))
        {
            if (accepted == null)
            {
                // No accepted calibration: clear the measurement's values back to null.
                _currentMeasurement.CalibrationSlope = null;
                _currentMeasurement.CalibrationIntercept = null;
            }
            else if (_settings.EnableCameraCalibration)
            {
                _currentMeasurement.CalibrationSlope = accepted.Slope;
                _currentMeasurement.CalibrationIntercept = accepted.Intercept;
            }
        }

        // Subscribers receive the raw payload whether or not the tracker accepted it.
        CalibrationReceived?.Invoke(this, calibration);

        // Log only the newly accepted values, never the raw received ones.
        if (accepted != null)
        {
            _logger.LogInformation("MQTT: Laser calibration updated (Slope={Slope}, Intercept={Intercept})", accepted.Slope, accepted.Intercept);
        }
    }

    /// <summary>
    /// A Recording measurement is always eligible. A Pending one is eligible only if it is the
    /// auto-started measurement, or if auto-trigger is off so the manual workflow owns it. Every
    /// other status is excluded.
    /// </summary>
    private bool IsEligibleForLiveCalibration(Measurement measurement)
    {
        if (measurement.Status == MeasurementStatus.Recording)
            return true;

        return measurement.Status == MeasurementStatus.Pending &&
               (measurement == _autoTriggeredMeasurement || !_settings.EnableMqttAutoTrigger);
    }

    /// <summary>
    /// Every type other than ToF maps to Laser.
    /// </summary>
    private static MeasurementMode GetModeFromType(SpiralloMqttMeasurementType type)
    {
        return type switch
        {
            SpiralloMqttMeasurementType.ToF => MeasurementMode.ToF,
            _ => MeasurementMode.Laser
        };
    }

    private async Task HandleWaitingForRecordingAsync(SpiralloMqttMeasurementType type)
    {
        if (_callbacks == null)
        {
            _logger.LogWarning("MQTT: Cannot handle WaitingForRecording - orchestrator not fully initialized");
            return;
        }

        bool started;
        // There are three cases. Recording and paused leads to a resume, idle leads to a new
        // start, and recording but not paused is ignored. Example: after a Paused state,
        // _isRecording is true and _isPaused is true, so the next WaitingForRecording resumes.
        if (_isRecording && _isPaused)
        {
            started = await ResumeMeasurementFromMqttAsync();
        }
        else if (!_isRecording)
        {
            started = await StartMeasurementFromMqttAsync(type);
        }
        else
        {
            _logger.LogWarning("MQTT: WaitingForRecording signal received while already recording - ignoring");
            return;
        }

        // A false result covers a callback returning false, a caught exception, or a guard
        // rejecting the start.
        if (!started)
        {
            _logger.LogError("MQTT: Recording did not become ready in time - feedback not published");
        }
    }

    private async Task HandleLegacyMeasuringAsync(SpiralloMqttMeasurementType type)
    {
        if (_callbacks == null)
        {
            _logger.LogWarning("MQTT: Cannot handle Measuring - orchestrator not fully initialized");
            return;
        }

        // No paused check is needed here: this path is only reached when _isRecording is false,
        // because of the Measuring case guard.
        var started = await StartMeasurementFromMqttAsync(type);
        if (!started)
        {
            _logger.LogError("MQTT: Failed to start measurement for legacy Measuring signal");
        }
    }

    /// <returns>
    /// <c>true</c> once a new recording has been started; <c>false</c> if no recording was started.
    /// </returns>
    private async Task<bool> StartMeasurementFromMqttAsync(SpiralloMqttMeasurementType type)
    {
        if (_callbacks == null)
        {
            _logger.LogWarning("MQTT: Cannot start measurement - orchestrator not fully initialized");
            return false;
        }

        // This repeats the pre-lock stop check from HandleStateChangedOnUiThread, so the start
        // path also refuses to run during a stop.
        if (Volatile.Read(ref _stopInFlight) != 0)
        {
            _logger.LogWarning("MQTT: Start signal received while stop is in progress - ignoring");
            return false;
        }

        if (_isRecording)
        {
            _logger.LogWarning("MQTT: Start signal received while already recording - ignoring");
            return false;
        }

        try
        {
            var mode = GetModeFromType(type);

            // Subscribers receive the new mode before CreateMeasurementAsync runs.
            ModeChangeRequested?.Invoke(this, mode);

            var measurement = await _callbacks.CreateMeasurementAsync();
            if (measurement == null)
            {
                _logger.LogError("MQTT: Failed to create new measurement");
                return false;
            }

            _currentMeasurement = measurement;
            _autoTriggeredMeasurement = measurement;

            // The last known calibration is copied into both the settings and the measurement
            // before the settings are saved below, so the saved file carries it. Without one, the
            // configured slope and intercept are saved unchanged.
            if (_settings.EnableCameraCalibration)
            {
                var calibration = _calibrationTracker.LastKnownCalibration;

                if (calibration != null)
                {
                    _settings.Slope = calibration.Slope;
                    _settings.Intercept = calibration.Intercept;

                    measurement.CalibrationSlope = calibration.Slope;
                    measurement.CalibrationIntercept = calibration.Intercept;
                }
            }

            _measurementSettingsProvider.SaveMeasurementSettings(measurement.Paths, _settings);

            // The order is create, persist settings, select, then start recording.
            _callbacks.SetSelectedMeasurement(measurement);

            _callbacks.GetLiveVideoPanelHandle();

            var recorded = await _callbacks.StartMeasurementAsync();
            // _isRecording takes the callback's result, so a failed start leaves the state idle
            // and a later WaitingForRecording can try again. The measurement references stay set
            // in that case.
            _isRecording = recorded;
            _isPaused = false;

            _logger.LogInformation("MQTT: Measurement started (Mode: {Mode})", mode);
            return recorded;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "MQTT: Error starting measurement");
            return false;
        }
    }

    private async Task<bool> ResumeMeasurementFromMqttAsync()
    {
        if (_callbacks == null)
        {
            return false;
        }

        try
        {
            var resumed = await _callbacks.ResumeMeasurementAsync();
            // _isPaused is cleared only on success, so after a failed resume the next
            // WaitingForRecording attempts another resume.
            if (resumed)
            {
                _isPaused = false;
            }
            _logger.LogInformation("MQTT: Measurement resumed");
            return resumed;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "MQTT: Error resuming measurement");
            return false;
        }
    }

    private async Task PauseMeasurementFromMqttAsync()
    {
        if (_callbacks == null)
        {
            return;
        }

        if (!_isRecording)
        {
            _logger.LogWarning("MQTT: Pause signal received but no measurement is recording");
            return;
        }

        try
        {
            await _callbacks.PauseMeasurementAsync();
            // This is set only after the pause callback completes without throwing; a failed pause
            // leaves the state unpaused.
            _isPaused = true;
            _logger.LogInformation("MQTT: Measurement paused");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "MQTT: Error pausing measurement");
        }
    }

    private async Task StopMeasurementFromMqttAsync()
    {
        if (_callbacks == null)
        {
            return;
        }

        // Atomically changes 0 to 1. A non-zero result means another stop already holds the flag,
        // so this one returns without touching the state.
        if (Interlocked.CompareExchange(ref _stopInFlight, 1, 0) != 0)
        {
            _logger.LogInformation("MQTT: Stop already in progress - ignoring duplicate stop signal");
            return;
        }

        try
        {
            // This early return still runs the finally block, so the flag is reset.
            if (!_isRecording)
            {
                _logger.LogWarning("MQTT: Stop signal received but no measurement is recording");
                return;
            }

            // The flags are cleared before the awaited stop, and the catch repeats the reset, so
            // any outcome leaves the class idle.
            _isRecording = false;
            _isPaused = false;

            await _callbacks.StopMeasurementAsync();

            // The measurement references are cleared only after the stop completes, so a
            // calibration handled during the await can still update an eligible measurement.
            _currentMeasurement = null;
            _autoTriggeredMeasurement = null;

            _logger.LogInformation("MQTT: Measurement stopped and processing started");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "MQTT: Error stopping measurement");
            _isRecording = false;
            _isPaused = false;
            _currentMeasurement = null;
            _autoTriggeredMeasurement = null;
        }
        finally
        {
            // Always resetting here lets a later stop proceed, and lets start signals past the
            // guards again.
            Interlocked.Exchange(ref _stopInFlight, 0);
        }
    }

    public void Dispose()
    {
        // Repeated calls do nothing; the first call unsubscribes the events and disposes the
        // semaphore.
        if (_disposed) return;
        _mqttHandler.StateChanged -= OnStateChanged;
        _mqttHandler.CameraIdReceived -= OnCameraIdReceived;
        _mqttHandler.LaserCalibrationReceived -= OnLaserCalibrationReceived;
        _mqttHandler.ConnectionStateChanged -= OnConnectionStateChanged;
        _stateProcessingLock.Dispose();
        _disposed = true;
    }
}
