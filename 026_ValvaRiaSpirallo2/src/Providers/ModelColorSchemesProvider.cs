/*
 * Implements the color scheme interface by forwarding every call to a JsonFileColorSchemesProvider
 * it creates, so schemes still live in the project directory's JSON file.
 */
using System.Text.Json;
using CalveFen.Api.FeatureInterfaces.Services;
using JsonFileColorSchemesProvider = ValvaRia.Spirallo2.Providers.JsonFileColorSchemesProvider;
using LoggerAdapter = ValvaRia.Spirallo2.Providers.LoggerAdapter<ValvaRia.Spirallo2.Providers.JsonFileColorSchemesProvider>;
using IColorSchemesProvider = ValvaRia.Spirallo2.Providers.Interfaces.IColorSchemesProvider;
using ISpiralloApplicationSettingsProvider = ValvaRia.Spirallo2.Providers.Interfaces.ISpiralloApplicationSettingsProvider;

namespace ValvaRia.Spirallo2.Providers;

public class ModelColorSchemesProvider : IColorSchemesProvider
{
    private readonly JsonFileColorSchemesProvider _inner;

    public ModelColorSchemesProvider(
        ISpiralloApplicationSettingsProvider applicationSettingsProvider,
        IApiProjectService projectService,
        IApiDataService dataService,
        Microsoft.Extensions.Logging.ILogger<ModelColorSchemesProvider>? logger = null)
    {
        // Throws ArgumentNullException here, before the inner constructor reads the settings
        // provider.
        ArgumentNullException.ThrowIfNull(applicationSettingsProvider);

        // The typed logger is wrapped in LoggerAdapter because the inner provider takes an ILogger
        // for its own type. A null logger is passed on as null, and the inner provider then logs
        // nothing.
        _inner = new JsonFileColorSchemesProvider(
            applicationSettingsProvider,
            logger is null ? null : new LoggerAdapter(logger));
    }

    /// <summary>
    /// Each member delegates directly, so built-in protection, exceptions and persistence behave
    /// exactly as in the inner provider.
    /// </summary>
    public IReadOnlyList<Models.ColorScheme> LoadAll() => _inner.LoadAll();
    public bool IsBuiltIn(string name) => _inner.IsBuiltIn(name);
    public void Save(Models.ColorScheme scheme) => _inner.Save(scheme);
    public void Delete(string name) => _inner.Delete(name);
    public void Rename(string oldName, string newName) => _inner.Rename(oldName, newName);
}
