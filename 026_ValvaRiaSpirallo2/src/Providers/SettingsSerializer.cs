/*
 * Converts SpiralloSettings to and from JSON through private DTOs, as two separate payloads: the
 * general settings, optionally with the active color scheme, and the measurement calibration
 * values. Writing drops null properties, and the Apply methods copy into an existing target
 * instead of building a new object. On apply, nullable and reference-typed fields fall back to the
 * target's current value when absent, while plain bools, ints and the enum are always overwritten.
 * EnableCameraCalibration travels in both payloads.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers;

public static class SettingsSerializer
{
    /// <summary>
    /// Used only for writing; the Deserialize calls use default options, so property names must
    /// match the DTO names with the same casing.
    /// </summary>
    private static readonly JsonSerializerOptions _writeOptions = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    // Private DTO — keeps System.Drawing.Color out of the serializer
    private sealed class SettingsDto
    {
        public string CameraModel { get; set; }
        public bool EnableCameraCalibration { get; set; }
        /// <summary>
        /// Nullable so a missing key reads as null and ApplyTo keeps the target's value instead of
        /// forcing false.
        /// </summary>
        public bool? EnableMqttAutoTrigger { get; set; }
        public bool? AutoProcessMeasurementAfterRecording { get; set; }
        public VideoRecordingType VideoRecordingHdmiOrEthernet { get; set; }
        public bool DarkMode { get; set; }
        public bool ColorMapExpanded { get; set; }
        public string ActiveColorSchemeName { get; set; }
        /// <summary>
        /// Colors are stored as packed ARGB ints in ColorStopDto; the list stays null when the
        /// color scheme is excluded, so its key is omitted.
        /// </summary>
        public List<ColorStopDto> ActiveColorStops { get; set; }
        public int GridOpacityPercent { get; set; }
        public int LineThickness { get; set; }
        public string MulticastInterface { get; set; }
        public List<AngularRange> IgnoredAngles { get; set; }
    }

    private sealed class MeasurementSettingsDto
    {
        public bool EnableCameraCalibration { get; set; }
        public double Slope { get; set; }
        public double Intercept { get; set; }
    }

    public static string Serialize(SpiralloSettings settings, bool includeColorScheme = true)
    {
        // LineThickness is written as the enum's integer value, and an empty ignored-angles list
        // becomes null so its key is dropped; ApplyTo turns that missing key back into an empty
        // list.
        var dto = new SettingsDto
        {
            CameraModel                        = settings.CameraModel,
            EnableCameraCalibration            = settings.EnableCameraCalibration,
            EnableMqttAutoTrigger              = settings.EnableMqttAutoTrigger,
            AutoProcessMeasurementAfterRecording = settings.AutoProcessMeasurementAfterRecording,
            VideoRecordingHdmiOrEthernet       = settings.VideoRecordingHdmiOrEthernet,
            DarkMode                           = settings.DarkMode,
            ColorMapExpanded                   = settings.ColorMapExpanded,
            GridOpacityPercent                 = settings.GridOpacityPercent,
            LineThickness                      = (int)settings.LineThickness,
            MulticastInterface                 = settings.MulticastInterface,
            IgnoredAngles                      = settings.IgnoredAnglesTemplate is { Count: > 0 } ? settings.IgnoredAnglesTemplate : null
        };

        // When false, both color fields stay null and WhenWritingNull leaves them out of the JSON
        // entirely.
        if (includeColorScheme)
        {
            dto.ActiveColorSchemeName = settings.ActiveColorSchemeName;
            dto.ActiveColorStops = settings.ActiveColorStops
                .Select(s => new ColorStopDto { PositionPercent = s.PositionPercent, Argb = s.Color.ToArgb(), Label = s.Label })
                .ToList();
        }

        return JsonSerializer.Serialize(dto, _writeOptions);
    }

    public static string SerializeMeasurementSettings(SpiralloSettings settings)
        => JsonSerializer.Serialize(new MeasurementSettingsDto
        {
            EnableCameraCalibration = settings.EnableCameraCalibration,
            Slope                   = settings.Slope,
            Intercept               = settings.Intercept
        }, _writeOptions);

    public static void ApplyTo(string json, SpiralloSettings target, bool includeColorScheme = true)
    {
        // Malformed JSON throws out of this method; a bare JSON null yields a null DTO and leaves
        // the target untouched.
        var dto = JsonSerializer.Deserialize<SettingsDto>(json);
        if (dto is null) return;

        target.CameraModel                          = dto.CameraModel ?? target.CameraModel;
        // Non-nullable fields overwrite unconditionally: JSON lacking DarkMode, for example,
        // deserializes it as false and sets target.DarkMode to false.
        target.EnableCameraCalibration              = dto.EnableCameraCalibration;
        target.EnableMqttAutoTrigger                = dto.EnableMqttAutoTrigger ?? target.EnableMqttAutoTrigger;
        target.AutoProcessMeasurementAfterRecording = dto.AutoProcessMeasurementAfterRecording ?? target.AutoProcessMeasurementAfterRecording;
        target.VideoRecordingHdmiOrEthernet         = dto.VideoRecordingHdmiOrEthernet;
        target.DarkMode                             = dto.DarkMode;
        target.ColorMapExpanded                     = dto.ColorMapExpanded;
        target.GridOpacityPercent                   = dto.GridOpacityPercent;
        target.LineThickness                        = (LineThickness)dto.LineThickness;
        target.MulticastInterface                   = dto.MulticastInterface ?? target.MulticastInterface;
        // Unlike the fields above, a missing or null list resets the template to empty instead of
        // keeping the target's list.
        target.IgnoredAnglesTemplate                = dto.IgnoredAngles ?? [];

        // With the color scheme excluded, any color name or stops present in the JSON are ignored.
        if (!includeColorScheme) return;

        target.ActiveColorSchemeName = dto.ActiveColorSchemeName ?? target.ActiveColorSchemeName;
        // A missing or empty stop list keeps the target's current stops; otherwise each stop is
        // rebuilt with Color.FromArgb and a null label becomes an empty string.
        if (dto.ActiveColorStops is { Count: > 0 } dtoStops)
        {
            target.ActiveColorStops = dtoStops
                .Select(s => new ColorStop { PositionPercent = s.PositionPercent, Color = System.Drawing.Color.FromArgb(s.Argb), Label = s.Label ?? string.Empty })
                .ToList();
        }
    }

    /// <summary>
    /// Reads only the three calibration fields; absent keys deserialize to false and 0.0 and still
    /// overwrite the target.
    /// </summary>
    public static void ApplyMeasurementSettings(string json, SpiralloSettings target)
    {
        var dto = JsonSerializer.Deserialize<MeasurementSettingsDto>(json);
        if (dto is null) return;
        ApplyMeasurementSettings(dto, target);
    }

    private static void ApplyMeasurementSettings(MeasurementSettingsDto dto, SpiralloSettings target)
    {
        target.EnableCameraCalibration = dto.EnableCameraCalibration;
        target.Slope                   = dto.Slope;
        target.Intercept               = dto.Intercept;
    }
}
