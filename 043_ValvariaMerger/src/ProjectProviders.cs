/*
 * Keeps the registered project providers and finds the single provider that can handle a database
 * address.
 */
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger;

internal class ProjectProviders
{
    private List<IProjectProvider> _projectProviders = new();

    public void AddProvider(IProjectProvider projectProvider)
    {
        _projectProviders.Add(projectProvider);
    }

    /// <summary>
    /// Every provider's CanHandle is called; if no provider or more than one provider claims the
    /// address, an exception naming its short name is thrown.
    /// </summary>
    public IProjectProvider Find(IDatabaseAddress address)
    {
        var shortName = address.ShortName;
        var providers = _projectProviders
            .Where(p => p.CanHandle(address))
            .ToArray();
        if (!providers.Any()) throw new Exception($"No provider can handle {shortName}");
        if (providers.Length > 1) throw new Exception($"More than one provider can handle {shortName}");

        return providers.First();
    }
}
