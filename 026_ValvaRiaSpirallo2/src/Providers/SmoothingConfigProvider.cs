/*
 * Manages one JSON file, smoothing-config.json, inside a measurement's RootDirectory: writing it
 * from a list of angular ranges, locating it, loading and validating it, and deleting it. Create
 * returns null without touching disk when paths are null, the list is null or empty, or any range
 * fails IsValid. Otherwise every range becomes a CorrectableSegment and the file is overwritten.
 * Save errors are logged and rethrown, while load and delete errors are logged and swallowed.
 * Logging uses null-conditional calls, so a null logger is tolerated.
 */
using Microsoft.Extensions.Logging;
using System.Text.Json;
using System.Text.Json.Serialization;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers;

/// <summary>
/// Implementation of ISmoothingConfigProvider that manages smoothing config JSON files.
/// </summary>
public class SmoothingConfigProvider : ISmoothingConfigProvider
{
    private const string FileName = "smoothing-config.json";

    private readonly ILogger<SmoothingConfigProvider> _logger;

    private static readonly JsonSerializerOptions _writeOptions = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    public SmoothingConfigProvider(ILogger<SmoothingConfigProvider> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// Creates the JSON config file in the measurement's RootDirectory.
    /// </summary>
    public string? CreateSmoothingConfigFile(MeasurementPaths paths, List<AngularRange> ignoredAngles)
    {
        if (paths == null)
            return null;

        // An empty list writes nothing and also leaves any existing file in place;
        // DeleteSmoothingConfigFile is what removes it.
        if (ignoredAngles == null || ignoredAngles.Count == 0)
            return null;

        // One invalid range rejects the whole list rather than being skipped.
        if (!ignoredAngles.All(a => a.IsValid()))
        {
            _logger?.LogWarning("Cannot create smoothing config: invalid angular ranges detected");
            return null;
        }

        var config = new SmoothingConfig { RangesToCorrect = ignoredAngles.Select(a => new CorrectableSegment { Angle = a }).ToList() };
        return SaveSmoothingConfig(paths.RootDirectory, config);
    }

    /// <summary>
    /// Checks if a smoothing config file exists and returns its path.
    /// </summary>
    public string? GetSmoothingConfigFilePath(MeasurementPaths paths)
    {
        if (paths == null)
            return null;

        var filePath = BuildSmoothingConfigFilePath(paths.RootDirectory);
        return File.Exists(filePath) ? filePath : null;
    }

    /// <summary>
    /// Loads the smoothing config from the measurement's RootDirectory.
    /// </summary>
    public SmoothingConfig? LoadSmoothingConfig(MeasurementPaths paths)
    {
        // Null paths and a missing file both end in a null return through the path lookup.
        var filePath = GetSmoothingConfigFilePath(paths);
        return string.IsNullOrEmpty(filePath) ? null : LoadSmoothingConfig(filePath);
    }

    /// <summary>
    /// Loads the smoothing config from a specific file path.
    /// </summary>
    public SmoothingConfig? LoadSmoothingConfig(string configFilePath)
    {
        // File.Exists returns false rather than throwing for a null or empty path.
        if (!File.Exists(configFilePath))
            return null;

        try
        {
            var json = File.ReadAllText(configFilePath);
            var config = JsonSerializer.Deserialize<SmoothingConfig>(json);

            // A JSON null, or a config whose IsValid is false, is logged as invalid and yields
            // null.
            if (config?.IsValid() == true)
            {
                _logger?.LogDebug("Loaded smoothing config from {Path}", configFilePath);
                return config;
            }

            _logger?.LogWarning("Smoothing config file is invalid: {Path}", configFilePath);
            return null;
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Failed to load smoothing config from {Path}", configFilePath);
            return null;
        }
    }

    /// <summary>
    /// Deletes the smoothing config file for a measurement.
    /// </summary>
    public void DeleteSmoothingConfigFile(MeasurementPaths paths)
    {
        if (paths == null)
            return;

        // A null RootDirectory makes Path.Combine throw here, before the try block.
        var filePath = BuildSmoothingConfigFilePath(paths.RootDirectory);
        try
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
                _logger?.LogDebug("Deleted smoothing config file: {Path}", filePath);
            }
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Failed to delete smoothing config file: {Path}", filePath);
        }
    }

    private string SaveSmoothingConfig(string rootDirectory, SmoothingConfig config)
    {
        var filePath = BuildSmoothingConfigFilePath(rootDirectory);

        try
        {
            // Creates missing parent folders and does nothing if the directory already exists.
            Directory.CreateDirectory(rootDirectory);

            var json = JsonSerializer.Serialize(config, _writeOptions);
            File.WriteAllText(filePath, json);

            _logger?.LogDebug("Saved smoothing config to {Path}: {Config}", filePath, config.ToString());
            return filePath;
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to save smoothing config to {Path}", filePath);
            // Rethrown so CreateSmoothingConfigFile propagates write failures instead of returning
            // null, which it reserves for the skip cases.
            throw;
        }
    }

    private static string BuildSmoothingConfigFilePath(string rootDirectory) =>
        Path.Combine(rootDirectory, FileName);
}
