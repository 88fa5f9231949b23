/*
 * One Tof reading deserialized from JSON, usable as event arguments.
 */
using System.Text.Json.Serialization;

namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Numbers may arrive as JSON strings, so "angle":"90" reads as 90. PayloadId and Timestamp are not
/// nullable, so missing values read as 0.
/// </summary>
[JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
public class TofDataPoint : EventArgs
{
    [JsonPropertyName("angle")]
    public int? Angle { get; set; }

    [JsonPropertyName("distance")]
    public double? Distance { get; set; }

    [JsonPropertyName("metercounter")]
    public double? MeterCounter { get; set; }

    [JsonPropertyName("payloadId")]
    public int PayloadId { get; set; }

    [JsonPropertyName("timestamp")]
    public long Timestamp { get; set; }

    [JsonPropertyName("tofId")]
    public int? TofId { get; set; }
}
