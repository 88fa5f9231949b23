/*
 * Reads and writes SpiralloSettings by handing both calls straight to a
 * JsonFileSettingsDataProvider rooted at SpiralloStartupSettingsLocation.Directory, which is
 * created once in the constructor.
 */
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;
using CalveFen.Api.FeatureInterfaces.Services;

namespace ValvaRia.Spirallo2.Providers;

/// <summary>
/// Loads and saves settings in a JSON file in the Spirallo Startup directory.
/// </summary>
public class ModelSettingsDataProvider : ISettingsDataProvider
{
    private readonly JsonFileSettingsDataProvider _inner;

    public ModelSettingsDataProvider(IApiProjectService projectService, IApiDataService dataService, ILogger<ModelSettingsDataProvider>? logger = null)
    {
        // With no logger the inner provider gets null; otherwise the logger is wrapped in a
        // LoggerAdapter typed for JsonFileSettingsDataProvider.
        _inner = new JsonFileSettingsDataProvider(
            SpiralloStartupSettingsLocation.Directory,
            logger is null ? null : new LoggerAdapter<JsonFileSettingsDataProvider>(logger));
    }

    public SpiralloSettings LoadSettings() => _inner.LoadSettings();

    public void SaveSettings(SpiralloSettings settings) => _inner.SaveSettings(settings);
}
