using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Bridges ValvaRia V2 MqttService with Spirallo-specific MQTT handler.
/// Manages Spirallo connection state via checkup pings, Dispose handshake,
/// and mode change event forwarding.
/// </summary>
public interface IMqttMeasurementOrchestrator : IDisposable
{
    /// <summary>
    /// True on connect and false on disconnect of the Spirallo device.
    /// </summary>
    event EventHandler<Boolean>? DeviceConnectionChanged;
    /// <summary>
    /// Forwards the Spirallo state whenever the device reports a change.
    /// </summary>
    event EventHandler<SpiralloMqttState>? DeviceStateChanged;
    /// <summary>
    /// Fired when the Videoserver publishes a new peer selection.
    /// Payload is the recording mode (Ddp or Videoscan).
    /// </summary>
    event EventHandler<MeasurementMode>? ModeChangeRequested;

    // 🆕 Raised when the sensor sends the current laser calibration (on connect/restart)
    event EventHandler<LaserCalibrationPayload>? CalibrationReceived;

    // 🆕 Raised when the ToF camera model changes (on connect/restart)
    event EventHandler<String>? CameraModelChanged;

    // 🆕 Last received calibration values (set by right side, read by left side
    // when starting a Spirallo measurement to write calibration.json)
    LaserCalibrationPayload? LastKnownCalibration { get; }

    /// <summary>
    /// Call before relying on the events, since the callbacks wire the orchestrator to the UI.
    /// </summary>
    void Initialize(MqttOrchestratorCallbacks callbacks);
    /// <summary>
    /// Tells the orchestrator which measurement is selected, so later MQTT traffic can refer to it.
    /// </summary>
    void NotifySelectedMeasurementChanged(Measurement measurement);
}
