using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

public interface ISpiralloMqttHandler
{
    /// <summary>
    /// Latest state reported by the Spirallo device over MQTT.
    /// </summary>
    SpiralloMqttState CurrentState { get; }
    Boolean IsConnected { get; }
    event EventHandler<SpiralloStatePayload>? StateChanged;
    /// <summary>
    /// Raised for each time-of-flight data point received from the sensor.
    /// </summary>
    event EventHandler<TofDataPoint>? TofDataReceived;

    // 🆕 Sensor ID received via MQTT ("CameraModel" topic)
    event EventHandler<String>? CameraIdReceived;
    // ✅ NEW: Calibration-related events from MQTT
    event EventHandler<LaserCalibrationPayload>? LaserCalibrationReceived;
    /// <summary>
    /// Raised with the new value whenever the MQTT connection to the device opens or closes.
    /// </summary>
    event EventHandler<Boolean>? ConnectionStateChanged;
    Task InitializeAsync();
}
