using System.Text.Json.Serialization;

namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Times are in seconds. A value of 90.5 gives a TimeSpan of 00:01:30.5.
/// </summary>
public class VideoRange
{
    [JsonPropertyName("startTime")]
    public double StartTime { get; set; }

    [JsonPropertyName("endTime")]
    public double EndTime { get; set; }

    /// <summary>Start time as a TimeSpan for convenience.</summary>
    public TimeSpan StartTimeAsTimeSpan => TimeSpan.FromSeconds(StartTime);

    /// <summary>End time as a TimeSpan for convenience.</summary>
    public TimeSpan EndTimeAsTimeSpan => TimeSpan.FromSeconds(EndTime);
}
