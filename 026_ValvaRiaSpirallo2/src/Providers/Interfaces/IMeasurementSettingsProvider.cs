using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers.Interfaces;

/// <summary>
/// Interface for loading and saving measurement processing settings
/// </summary>
public interface IMeasurementSettingsProvider
{
    /// <summary>
    /// Loads the measurement settings for a specific measurement
    /// </summary>
    /// <param name="paths">The paths containing the directories for both special and general settings</param>
    /// <returns>SpiralloSettings instance</returns>
    SpiralloSettings LoadMeasurementSettings(MeasurementPaths paths);

    /// <summary>
    /// Saves the measurement settings
    /// </summary>
    /// <param name="paths">The paths containing the directories for both special and general settings</param>
    /// <param name="settings">The settings to save</param>
    void SaveMeasurementSettings(MeasurementPaths paths, SpiralloSettings settings);
}
