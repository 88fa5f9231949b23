using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Providers.Interfaces;

/// <summary>
/// Interface for the application settings data provider.
/// </summary>
public interface ISpiralloApplicationSettingsProvider
{
    /// <summary>
    /// Application settings.
    /// </summary>
    SpiralloApplicationSettings SpiralloApplicationSettings { get; }

    /// <summary>
    /// Raised after settings are saved, so all subscribers can pick up the new settings.
    /// </summary>
    event EventHandler? SpiralloApplicationSettingsChanged;
}
