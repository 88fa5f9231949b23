using System.Text.Json.Serialization;
using LaserScan.Reporting.Engine.Contracts;

namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// All user-confirmed angular ranges to smooth from a single session.
/// Persisted as JSON in the Measurement memo column.
/// </summary>
public class SmoothingConfig
{
    /// <summary>
    /// An empty list means there is nothing to smooth. HasCorrections is excluded from the JSON
    /// because it is derived.
    /// </summary>
    [JsonPropertyName("rangesToCorrect")]
    public List<CorrectableSegment> RangesToCorrect { get; set; } = [];

    [JsonIgnore]
    public bool HasCorrections => RangesToCorrect.Count > 0;

    /// <summary>
    /// An empty list counts as valid, because All returns true on no items.
    /// </summary>
    public bool IsValid() => RangesToCorrect.All(s => s.IsValid());

    public override string ToString() =>
        !HasCorrections ? "No corrections" : 
            $"Corrections: {string.Join(", ", RangesToCorrect.Select(s => s.ToString()))}";
}
