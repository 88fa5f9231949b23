using System.Text.Json.Serialization;

namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Represents the JSON structure stored in a measurement database memo field.
/// </summary>
public sealed class MeasurementMemoData
{
    /// <summary>
    /// JSON names here are the stored memo format, and renaming them breaks reading existing rows.
    /// </summary>
    [JsonPropertyName("videoRelativePath")]
    public string? VideoRelativePath { get; set; }

    [JsonPropertyName("failureReason")]
    public string? FailureReason { get; set; }

    /// <summary>
    /// Stored under the key "duration" but held as milliseconds.
    /// </summary>
    [JsonPropertyName("duration")]
    public long? DurationMs { get; set; }
}
