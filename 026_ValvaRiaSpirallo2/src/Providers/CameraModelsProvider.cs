/*
 * Reads a JSON array of device definitions from a devices configuration file and reduces it to
 * distinct, trimmed camera model names. The parameterless overload reads the default path once and
 * caches that list, while the overload taking a path reads the file again on every call. A blank
 * or missing path, an unreadable file or malformed JSON gives an empty list instead of an
 * exception.
 */
using System.IO;
using System.Text.Json;

namespace ValvaRia.Spirallo2.Providers;

public static class CameraModelsProvider
{
    /// <summary>
    /// Lazy&lt;T&gt; uses its thread-safe default mode here, so the default file is read at most
    /// once, and an empty result is cached too and never retried.
    /// </summary>
    private static readonly Lazy<IReadOnlyList<string>> CachedCameraModels =
        new(LoadFromDefaultPath);

    public static IReadOnlyList<string> LoadAvailableCameraModels() =>
        CachedCameraModels.Value;

    /// <summary>
    /// Loads the camera models from an explicitly specified devices configuration path.
    /// </summary>
    public static IReadOnlyList<string> LoadAvailableCameraModels(string devicesConfigPath) =>
        LoadCameraModelsFromPath(devicesConfigPath);

    private static IReadOnlyList<string> LoadFromDefaultPath() =>
        LoadCameraModelsFromPath(ValvaRia.Spirallo.SpiralloApiWrapper.DevicesConfigPath);

    private static IReadOnlyList<string> LoadCameraModelsFromPath(string devicesConfigPath)
    {
        if (string.IsNullOrWhiteSpace(devicesConfigPath) || !File.Exists(devicesConfigPath))
            return [];

        try
        {
            var json = File.ReadAllText(devicesConfigPath);
            var devices = JsonSerializer.Deserialize<List<ParallelLaserDeviceDefinition>>(json);

            // For names " A ", "A" and null, the result is just "A". Ordinal comparison keeps "a"
            // and "A" as separate entries.
            var cameraModels = devices?
                .Select(device => device.Name?.Trim())
                .Where(name => !string.IsNullOrWhiteSpace(name))
                .Cast<string>()
                .Distinct(StringComparer.Ordinal)
                .ToArray();

            return cameraModels is { Length: > 0 } ? cameraModels : [];
        }
        catch (JsonException) { return []; }
        catch (IOException) { return []; }
        catch (UnauthorizedAccessException) { return []; }
    }

    private sealed class ParallelLaserDeviceDefinition
    {
        public string? Name { get; set; }
    }
}
