using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ValvaRia.Spirallo;
using ValvaRia.Gstreamer.StreamRecorder;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using ValvaRia.Spirallo2.Services;




namespace ValvaRia.Spirallo2.ViewModels;

/// <summary>
/// ViewModel for the Settings tab using POCO pattern
/// </summary>
[POCOViewModel]
public class SettingsTabViewModel
{
    /// <summary>
    /// This value stands for automatic interface selection and is also what an empty interface
    /// value falls back to.
    /// </summary>
    public const string AUTO_MULTICAST_INTERFACE_VALUE = "Auto";

    private readonly ILogger<SettingsTabViewModel>? _logger;
    private readonly ISettingsDataProvider _settingsDataProvider;
    private readonly IMeasurementSettingsProvider _measurementSettingsProvider;
    private readonly ISkinService _skinService;
    private readonly IColorSchemesProvider _colorSchemesProvider;
    private readonly IMulticastInterfaceDetector _ethernetInterfaceDetector;
    private readonly GstreamerRecorderOptions _gstreamerOptions;

    /// <summary>
    /// These are DevExpress skin names and must match the installed skin names exactly.
    /// </summary>
    private const string LightSkin = "WXI | Light";
    private const string DarkSkin = "WXI | Darkness";

    /// <summary>
    /// Current settings
    /// </summary>
    public SpiralloSettings Settings { get; private set; }

    /// <summary>
    /// Scan statistics for the currently displayed report.
    /// </summary>
    public LaserScan.Reporting.Engine.Contracts.IReportScanStats CurrentScanStats { get; set; }

    /// <summary>
    /// Currently selected measurement (from SelectedMeasurement binding)
    /// </summary>
    public Measurement? SelectedMeasurement { get; set; }



    // POCO parameterless constructor (required by DevExpress)
    public SettingsTabViewModel()
    {
    }

    public SettingsTabViewModel(
        ILogger<SettingsTabViewModel>? logger,
        ISettingsDataProvider settingsDataProvider,
        IMeasurementSettingsProvider measurementSettingsProvider,
        IColorSchemesProvider colorSchemesProvider,
        IOptions<GstreamerRecorderOptions> gstreamerOptions,
        IMulticastInterfaceDetector ethernetInterfaceDetector,
        SpiralloSettings settings,
        ISkinService skinService)
    {
        _logger = logger;
        _settingsDataProvider = settingsDataProvider;
        _measurementSettingsProvider = measurementSettingsProvider;
        _colorSchemesProvider = colorSchemesProvider;
        _gstreamerOptions = gstreamerOptions.Value;
        _ethernetInterfaceDetector = ethernetInterfaceDetector;
        Settings = settings; // Initialize from DI
        _skinService = skinService;
        _logger?.LogDebug("SettingsTabViewModel initialized");
    }

    // If a per-measurement settings file exists, apply its calibration coefficients
    // and return its camera-calibration flag. Otherwise apply the global settings
    // and return null.
    public bool? LoadSettingsForMeasurement(Measurement? measurement)
    {
        SelectedMeasurement = measurement;
        var measurementSettings = _measurementSettingsProvider.LoadMeasurementSettings(measurement?.Paths);

        if (measurementSettings is not null)
        {
            _logger?.LogDebug("Applying per-measurement settings for {MeasurementId}", measurement!.MeasurementId);
            CopySettingsTo(measurementSettings, Settings);
            return measurementSettings.EnableCameraCalibration;
        }

        _logger?.LogDebug("No per-measurement settings found, loading global defaults");
        CopySettingsTo(_settingsDataProvider.LoadSettings(), Settings);
        return null;
    }

    /// <summary>
    /// A zero coefficient counts as unset and keeps the target's value. So a real calibration of
    /// exactly 0 can never be applied. For example, Slope 0 and Intercept 2.5 leave Slope unchanged
    /// and set Intercept to 2.5.
    /// </summary>
    private static void CopySettingsTo(SpiralloSettings source, SpiralloSettings target)
    {
        // Only overwrite the Slope/Intercept calibration coefficients when the
        // source holds real values (0 = not set).
        if (source.Slope != 0) target.Slope = source.Slope;
        if (source.Intercept != 0) target.Intercept = source.Intercept;
    }

    // Commands and actions
    public void ResetToDefaults()
    {
        _logger?.LogInformation("Resetting settings to defaults");

        // Reset to default values
        Settings.CameraModel = Providers.CameraModelsProvider.LoadAvailableCameraModels().FirstOrDefault() ?? SpiralloApiWrapper.DefaultCameraName;
        Settings.EnableCameraCalibration = true;
        Settings.AutoProcessMeasurementAfterRecording = true;
        Settings.DarkMode = false;
        // This also saves the settings and switches the skin, before the remaining fields are
        // reset. The full reset is saved again below.
        ApplyDarkMode(false);
        Settings.ColorMapExpanded = false;
        Settings.ActiveColorSchemeName = "Default";
        Settings.ActiveColorStops = SpiralloSettings.DefaultColorStops;
        Settings.GridOpacityPercent = 50;
        Settings.LineThickness = LineThickness.Medium;
        Settings.MulticastInterface = AUTO_MULTICAST_INTERFACE_VALUE;
        Settings.IgnoredAnglesTemplate = new();

        _settingsDataProvider.SaveSettings(Settings);
        // Passes a null path when no measurement is selected. What happens then depends on the
        // provider.
        _measurementSettingsProvider.SaveMeasurementSettings(SelectedMeasurement?.Paths, Settings);
    }

    public void SaveSettings()
    {
        _logger?.LogDebug("Saving settings");
        _settingsDataProvider.SaveSettings(Settings);
        _measurementSettingsProvider.SaveMeasurementSettings(SelectedMeasurement?.Paths, Settings);
    }

    /// <summary>
    /// Gets the camera-calibration flag from the per-app settings
    /// </summary>
    public bool GetAppLevelCalibration()
    {
        var appSettings = _settingsDataProvider.LoadSettings();
        return appSettings.EnableCameraCalibration;
    }

    /// <summary>
    /// Saves only per-app settings, preserves per-measurement settings
    /// </summary>
    public void SaveAppSettings()
    {
        _logger?.LogDebug("Saving per-app settings only");
        _settingsDataProvider.SaveSettings(Settings);
    }

    /// <summary>
    /// Gets list of available network interfaces (delegates to detector)
    /// </summary>
    public List<string> GetAvailableNetworkInterfaces()
    {
        return _ethernetInterfaceDetector.GetAvailableInterfaces();
    }

    /// <summary>
    /// Checks whether the configured multicast interface value is selectable.
    /// "Auto" and empty values are always available.
    /// </summary>
    public bool IsMulticastInterfaceAvailable(string interfaceName)
    {
        // An empty name and "Auto" skip detection entirely and never query the interface detector.
        if (interfaceName == AUTO_MULTICAST_INTERFACE_VALUE || string.IsNullOrEmpty(interfaceName))
            return true;

        var available = GetAvailableNetworkInterfaces();
        return available.Contains(interfaceName);
    }

    /// <summary>
    /// Detects the multicast interface for the configured stream address and port.
    /// Returns the detected interface name, or null if none was found
    /// (or detection failed/cancelled).
    /// </summary>
    public async Task<string?> RefreshNetworkInterfaceStatusAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            return await _ethernetInterfaceDetector.DetectMulticastInterfaceAsync(
                _gstreamerOptions.Address,
                _gstreamerOptions.Port,
                cancellationToken);
        }
        catch (OperationCanceledException)
        {
            return null;
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to refresh network interface status");
            return null;
        }
    }

    public void SetMulticastInterface(string displayValue)
    {
        Settings.MulticastInterface = string.IsNullOrEmpty(displayValue)
            ? AUTO_MULTICAST_INTERFACE_VALUE
            : displayValue;
        // This writes the per-measurement settings as well as the global ones.
        SaveSettings();
    }

    public string GetMulticastInterfaceValue()
    {
        var value = Settings.MulticastInterface;
        if (!string.IsNullOrEmpty(value))
            return value;
        return AUTO_MULTICAST_INTERFACE_VALUE;
    }

    /// <summary>
    /// Saves per-measurement settings only.
    /// Does NOT modify the global settings.
    /// </summary>
    public void SaveMeasurementSettings()
    {
        _logger?.LogDebug("Saving per-measurement settings only");
        _measurementSettingsProvider.SaveMeasurementSettings(SelectedMeasurement?.Paths, Settings);
    }

    public bool ToggleColorMapExpanded()
    {
        // Only the global settings are saved here, so this UI state is not stored per measurement.
        Settings.ColorMapExpanded = !Settings.ColorMapExpanded;
        _settingsDataProvider.SaveSettings(Settings);
        return Settings.ColorMapExpanded;
    }

    /// <summary>Returns true if the named scheme is a built-in scheme.</summary>
    public bool IsBuiltInScheme(string name) => _colorSchemesProvider.IsBuiltIn(name);

    /// <summary>Names of all schemes currently available.</summary>
    public IReadOnlyList<string> SchemeNames =>
        _colorSchemesProvider.LoadAll().Select(s => s.Name).ToList();

    /// <summary>
    /// Creates a new color scheme with a generated name ("Custom 1", "Custom 2", …)
    /// and persists it. Returns the created scheme name.
    /// </summary>
    public string AddNewColorScheme()
    {
        var existing = _colorSchemesProvider.LoadAll().Select(s => s.Name).ToHashSet();
        // This picks the lowest free number. For example, with "Custom 1" and "Custom 3" existing,
        // it returns "Custom 2".
        int i = 1;
        while (existing.Contains($"Custom {i}")) i++;
        string name = $"Custom {i}";
        // SaveColorScheme throws if the generated name is a built-in scheme.
        SaveColorScheme(name);
        return name;
    }

    /// <summary>
    /// Updates the in-memory color stops and persists the settings without
    /// writing to the color-scheme file.
    /// </summary>
    public void UpdateColorStops(List<ColorStop> stops)
    {
        Settings.ActiveColorStops = stops;
        _settingsDataProvider.SaveSettings(Settings);
    }

    /// <summary>
    /// Switches between the Light and Dark DevExpress skin, applies it
    /// and persists the choice to the settings.
    /// </summary>
    public void ApplyDarkMode(bool isDark)
    {
        Settings.DarkMode = isDark;
        _skinService.ApplySkin(isDark ? DarkSkin : LightSkin);
        _settingsDataProvider.SaveSettings(Settings);
    }

    /// <summary>
    /// Saves the current ActiveColorStops as a named scheme and makes it the active one.
    /// </summary>
    public void SaveColorScheme(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException("Scheme name cannot be empty.", nameof(name));
        if (_colorSchemesProvider.IsBuiltIn(name))
            throw new InvalidOperationException($"'{name}' is a built-in scheme and cannot be overwritten.");

        // Colours are stored as ARGB integers so the scheme file holds plain data. LoadColorScheme
        // turns them back with Color.FromArgb.
        var scheme = new ColorScheme
        {
            Name = name,
            Stops = Settings.ActiveColorStops.Select(s => new ColorStopDto
            {
                PositionPercent = s.PositionPercent,
                Argb = s.Color.ToArgb(),
                Label = s.Label
            }).ToList()
        };
        _colorSchemesProvider.Save(scheme);
        Settings.ActiveColorSchemeName = name;
        _settingsDataProvider.SaveSettings(Settings);
        _logger?.LogInformation("Color scheme saved: {Name}", name);
    }

    /// <summary>Renames a color scheme.</summary>
    public void RenameColorScheme(string oldName, string newName)
    {
        // The active name is only changed after the provider's rename has returned without
        // throwing.
        _colorSchemesProvider.Rename(oldName, newName);
        if (Settings.ActiveColorSchemeName == oldName)
        {
            Settings.ActiveColorSchemeName = newName;
            _settingsDataProvider.SaveSettings(Settings);
        }
        _logger?.LogInformation("Color scheme renamed: {OldName} → {NewName}", oldName, newName);
    }

    /// <summary>Deletes a color scheme.</summary>
    public void DeleteColorScheme(string name)
    {
        _colorSchemesProvider.Delete(name);
        _logger?.LogInformation("Color scheme deleted: {Name}", name);
        // If "Default" cannot be found, LoadColorScheme returns without action and the deleted
        // name stays active.
        if (Settings.ActiveColorSchemeName == name)
        {
            // Fall back to the Default scheme
            LoadColorScheme("Default");
        }
    }

    public void SaveExcludeAreaTemplate(List<AngularRange> ranges)
    {
        // A null list is stored as empty, so the Count logged below never hits a null.
        Settings.IgnoredAnglesTemplate = ranges ?? new();
        SaveAppSettings();
        _logger?.LogInformation("Exclude area template saved with {Count} range(s)", Settings.IgnoredAnglesTemplate.Count);
    }

    public void ResetExcludeAreaTemplate()
    {
        Settings.IgnoredAnglesTemplate = new();
        SaveAppSettings();
        _logger?.LogInformation("Exclude area template reset");
    }

    public void LoadColorScheme(string name)
    {
        var scheme = _colorSchemesProvider.LoadAll().FirstOrDefault(s => s.Name == name);
        // An unknown name leaves the current stops and the active name unchanged.
        if (scheme == null) return;

        Settings.ActiveColorStops = scheme.Stops.Select(s => new ColorStop
        {
            PositionPercent = s.PositionPercent,
            Color = System.Drawing.Color.FromArgb(s.Argb),
            Label = s.Label ?? string.Empty
        }).ToList();
        Settings.ActiveColorSchemeName = name;
        _settingsDataProvider.SaveSettings(Settings);
    }
}
