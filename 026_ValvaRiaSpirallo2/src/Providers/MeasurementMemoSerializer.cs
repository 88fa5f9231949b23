using System.Text.Json;
using System.Text.Json.Serialization;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers;

/// <summary>
/// Serialises and deserialises <see cref="MeasurementMemoData"/> for storage in the MesMemo column.
/// Handles backwards compatibility with older records where MesMemo held a plain video path.
/// </summary>
public static class MeasurementMemoSerializer
{
    private static readonly JsonSerializerOptions JsonOptions = new()
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    /// <summary>
    /// Serialises the memo data to the MesMemo column. Returns null when every field is null,
    /// so no placeholder JSON is ever written for a measurement with nothing to report.
    /// </summary>
    public static string? Serialize(MeasurementMemoData data)
    {
        // All three fields null means nothing to store; the column stays null.
        if (data.VideoRelativePath is null && data.FailureReason is null && data.DurationMs is null)
        {
            return null;
        }

        return JsonSerializer.Serialize(data, JsonOptions);
    }

    /// <summary>
    /// Parses a MesMemo value. If the value is not JSON (legacy record holding a plain video path),
    /// it is treated as a bare video relative path.
    /// </summary>
    public static MeasurementMemoData Deserialize(string? mesMemo)
    {
        if (string.IsNullOrEmpty(mesMemo))
        {
            return new MeasurementMemoData();
        }

        // Legacy records hold a plain relative path, which is not JSON; detect them by
        // inspecting the first non-whitespace character.
        if (!mesMemo.TrimStart().StartsWith('{'))
        {
            return new MeasurementMemoData { VideoRelativePath = mesMemo };
        }

        try
        {
            // A JSON null literal yields an empty memo instead of null.
            return JsonSerializer.Deserialize<MeasurementMemoData>(mesMemo, JsonOptions) ?? new MeasurementMemoData();
        }
        catch (JsonException)
        {
            // Malformed JSON; fall back rather than losing the raw text entirely.
            return new MeasurementMemoData { VideoRelativePath = mesMemo };
        }
    }
}
