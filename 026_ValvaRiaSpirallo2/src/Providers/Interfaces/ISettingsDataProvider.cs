using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers.Interfaces;

/// <summary>
/// Interface for the settings data provider
/// </summary>
public interface ISettingsDataProvider
{
    /// <summary>
    /// Loads the settings from the settings file
    /// </summary>
    /// <returns>SpiralloSettings instance</returns>
    SpiralloSettings LoadSettings();

    /// <summary>
    /// Saves the settings to the settings file
    /// </summary>
    /// <param name="settings">The settings to save</param>
    void SaveSettings(SpiralloSettings settings);
}
