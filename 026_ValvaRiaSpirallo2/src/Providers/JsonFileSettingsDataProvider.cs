/*
 * Loads and saves application-wide settings as a JSON file in a directory fixed at construction,
 * and hands the JSON mapping to SettingsSerializer.
 */
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers;

public class JsonFileSettingsDataProvider : ISettingsDataProvider
{
    private const string FileName = "spirallo_settings.json";

    private readonly string _filePath;
    private readonly ILogger<JsonFileSettingsDataProvider>? _logger;

    public JsonFileSettingsDataProvider(string settingsDirectory, ILogger<JsonFileSettingsDataProvider>? logger = null)
    {
        _filePath = Path.Combine(settingsDirectory, FileName);
        _logger = logger;
    }

    public SpiralloSettings LoadSettings()
    {
        // File content is applied onto a default instance. A missing file, a read error or a parse
        // error all return an instance rather than null.
        var settings = new SpiralloSettings();

        try
        {
            if (!File.Exists(_filePath))
            {
                return settings;
            }

            string json = File.ReadAllText(_filePath);
            SettingsSerializer.ApplyTo(json, settings, true);
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Failed to load settings from {Path}; using defaults", _filePath);
        }

        return settings;
    }

    public void SaveSettings(SpiralloSettings settings)
    {
        try
        {
            // Ensures the settings directory exists before writing. Write errors are logged and
            // swallowed, so callers get no signal that saving failed.
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath)!);
            string json = SettingsSerializer.Serialize(settings, true);
            File.WriteAllText(_filePath, json);
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Failed to save settings to {Path}", _filePath);
        }
    }
}
