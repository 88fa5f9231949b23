using System.Text.Json.Serialization;

namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// MQTT state message, pairing the measurement type with its new state.
/// </summary>
public class SpiralloStatePayload
{
    /// <summary>
    /// Type of measurement being applied.
    /// </summary>
    [JsonPropertyName("type")]
    public SpiralloMqttMeasurementType Type { get; set; }

    /// <summary>
    /// New state of the measurement.
    /// </summary>
    [JsonPropertyName("state")]
    public SpiralloMqttState State { get; set; }
}
