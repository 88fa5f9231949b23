/*
 * Reads and writes the settings file stored in a measurement's root directory, using
 * SettingsSerializer's measurement-specific methods. Load returns null for a null paths object, a
 * missing file or any failure, which lets callers tell "nothing saved" apart from defaults. Save
 * does nothing for a null paths object and logs any write error without throwing.
 */
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers;

public class MeasurementSettingsProvider(ILogger<MeasurementSettingsProvider> logger) : IMeasurementSettingsProvider
{
    private const string FileName = "settings.json";

    public SpiralloSettings? LoadMeasurementSettings(MeasurementPaths paths)
    {
        if (paths is null)
        {
            return null;
        }

        string filePath = Path.Combine(paths.RootDirectory, FileName);

        if (!File.Exists(filePath))
        {
            return null;
        }

        try
        {
            string json = File.ReadAllText(filePath);
            // Measurement values from the file are applied onto a fresh default instance, which is
            // returned only if reading and applying both succeed.
            var settings = new SpiralloSettings();
            SettingsSerializer.ApplyMeasurementSettings(json, settings);
            logger?.LogDebug("Loaded measurement settings from {Path}", filePath);
            return settings;
        }
        catch (Exception ex)
        {
            logger?.LogWarning(ex, "Failed to load measurement settings from {Path}", filePath);
            return null;
        }
    }

    public void SaveMeasurementSettings(MeasurementPaths paths, SpiralloSettings settings)
    {
        if (paths is null)
        {
            return;
        }

        string filePath = Path.Combine(paths.RootDirectory, FileName);

        try
        {
            // Creates the root directory if it does not exist yet, so the first save for a
            // measurement works.
            Directory.CreateDirectory(paths.RootDirectory);
            string json = SettingsSerializer.SerializeMeasurementSettings(settings);
            File.WriteAllText(filePath, json);
            logger?.LogDebug("Saved measurement settings to {Path}", filePath);
        }
        catch (Exception ex)
        {
            logger?.LogWarning(ex, "Failed to save measurement settings to {Path}", filePath);
        }
    }
}
