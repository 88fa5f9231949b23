/*
 * Returns fresh default settings on every load and ignores whatever is saved.
 */
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers;

public class InMemorySettingsDataProvider : ISettingsDataProvider
{
    public SpiralloSettings LoadSettings() => new();
    public void SaveSettings(SpiralloSettings settings) { }
}
