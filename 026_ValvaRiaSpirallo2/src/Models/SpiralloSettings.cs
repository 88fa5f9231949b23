/*
 * Holds user settings for the camera, calibration, automation, recording connection and color map
 * as a bindable model, where every property setter goes through SetProperty. Several setters
 * replace null with their default, and grid opacity is clamped to 0–100. The color map is a list
 * of ColorStop entries that starts from DefaultColorStops. ColorScheme with ColorStopDto is a
 * separate plain shape that stores each color as an int.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;
using ValvaRia.Spirallo;

namespace ValvaRia.Spirallo2.Models;

public class SpiralloSettings : BindableBase
{
    private string _cameraModel = SpiralloApiWrapper.DefaultCameraName;
    /// <summary>
    /// Slope and intercept start at 0 until set.
    /// </summary>
    private double _slope = 0;
    private double _intercept = 0;
    private bool _enableCameraCalibration = true;
    private bool _enableMqttAutoTrigger = true;
    private bool _autoProcessMeasurementAfterRecording = true;
    private VideoRecordingType _videoRecordingConnectionType = VideoRecordingType.Ethernet;
    private string _multicastInterface = "Auto";
    private bool _darkMode = false;
    private bool _colorMapExpanded = false;
    private string _activeColorSchemeName = "Default";
    private int _gridOpacityPercent = 50;
    private LineThickness _lineThickness = LineThickness.Medium;
    /// <summary>
    /// DefaultColorStops builds a new list on every read. This default and the null fallback in
    /// ActiveColorStops therefore each get their own instance, and edits to one do not reach the
    /// others.
    /// </summary>
    private List<ColorStop> _activeColorStops = DefaultColorStops;
    private List<AngularRange> _ignoredAnglesTemplate = [];

    public string CameraModel { get => _cameraModel; set => SetProperty(ref _cameraModel, value ?? SpiralloApiWrapper.DefaultCameraName, nameof(CameraModel)); }

    public bool EnableCameraCalibration { get => _enableCameraCalibration; set => SetProperty(ref _enableCameraCalibration, value, nameof(EnableCameraCalibration)); }

    public bool EnableMqttAutoTrigger { get => _enableMqttAutoTrigger; set => SetProperty(ref _enableMqttAutoTrigger, value, nameof(EnableMqttAutoTrigger)); }

    public bool AutoProcessMeasurementAfterRecording { get => _autoProcessMeasurementAfterRecording; set => SetProperty(ref _autoProcessMeasurementAfterRecording, value, nameof(AutoProcessMeasurementAfterRecording)); }

    /// <summary>
    /// The public name differs from its field, but both hold the same connection type, which
    /// defaults to Ethernet.
    /// </summary>
    public VideoRecordingType VideoRecordingHdmiOrEthernet { get => _videoRecordingConnectionType; set => SetProperty(ref _videoRecordingConnectionType, value, nameof(VideoRecordingHdmiOrEthernet)); }

    public string MulticastInterface { get => _multicastInterface; set => SetProperty(ref _multicastInterface, value ?? "Auto", nameof(MulticastInterface)); }

    public double Slope { get => _slope; set => SetProperty(ref _slope, value, nameof(Slope)); }

    public double Intercept { get => _intercept; set => SetProperty(ref _intercept, value, nameof(Intercept)); }

    public bool DarkMode { get => _darkMode; set => SetProperty(ref _darkMode, value, nameof(DarkMode)); }

    public bool ColorMapExpanded { get => _colorMapExpanded; set => SetProperty(ref _colorMapExpanded, value, nameof(ColorMapExpanded)); }

    public string ActiveColorSchemeName { get => _activeColorSchemeName; set => SetProperty(ref _activeColorSchemeName, value ?? "Default", nameof(ActiveColorSchemeName)); }

    public List<ColorStop> ActiveColorStops { get => _activeColorStops; set => SetProperty(ref _activeColorStops, value ?? DefaultColorStops, nameof(ActiveColorStops)); }

    /// <summary>
    /// For example, 130 stores 100 and -10 stores 0.
    /// </summary>
    public int GridOpacityPercent { get => _gridOpacityPercent; set => SetProperty(ref _gridOpacityPercent, Math.Clamp(value, 0, 100), nameof(GridOpacityPercent)); }

    public LineThickness LineThickness { get => _lineThickness; set => SetProperty(ref _lineThickness, value, nameof(LineThickness)); }

    /// <summary>
    /// Null becomes a fresh empty list, so the template is never null.
    /// </summary>
    public List<AngularRange> IgnoredAnglesTemplate { get => _ignoredAnglesTemplate; set => SetProperty(ref _ignoredAnglesTemplate, value ?? [], nameof(IgnoredAnglesTemplate)); }

    public static List<ColorStop> DefaultColorStops
    {
        get
        {
            const int count = 5;
            List<ColorStop> list = new(count);
            // SetCount makes the list hold five null slots so the span covers all of them. The
            // span writes below fill those slots without Add calls.
            CollectionsMarshal.SetCount(list, count);
            Span<ColorStop> span = CollectionsMarshal.AsSpan(list);
            // Stops run in ascending order from -15 to 15 percent, from black through grays to
            // white, and all have empty labels.
            span[0] = new ColorStop { PositionPercent = -15.0, Color = Color.Black };
            span[1] = new ColorStop { PositionPercent = -7.5, Color = Color.FromArgb(80, 80, 80) };
            span[2] = new ColorStop { PositionPercent = 0.0, Color = Color.Gray };
            span[3] = new ColorStop { PositionPercent = 7.5, Color = Color.LightGray };
            span[4] = new ColorStop { PositionPercent = 15.0, Color = Color.White };
            return list;
        }
    }
}

/// <summary>
/// Bindable color stop in which position, color and label each raise a change notification, and a
/// null label becomes empty.
/// </summary>
public class ColorStop : BindableBase
{
    private double _positionPercent;
    private Color _color;
    private string _label = string.Empty;

    public double PositionPercent { get => _positionPercent; set => SetProperty(ref _positionPercent, value, nameof(PositionPercent)); }

    public Color Color { get => _color; set => SetProperty(ref _color, value, nameof(Color)); }

    public string Label { get => _label; set => SetProperty(ref _label, value ?? string.Empty, nameof(Label)); }
}

public class ColorScheme
{
    public string Name { get; set; } = string.Empty;
    public List<ColorStopDto> Stops { get; set; } = [];
}

/// <summary>
/// Stores the color as a plain int and the label as nullable, without the change notifications that
/// ColorStop raises.
/// </summary>
public sealed class ColorStopDto
{
    public double PositionPercent { get; set; }
    public int Argb { get; set; }
    public string? Label { get; set; }
}
