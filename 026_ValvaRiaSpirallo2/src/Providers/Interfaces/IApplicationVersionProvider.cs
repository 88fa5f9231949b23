namespace ValvaRia.Spirallo2.Providers.Interfaces;

/// <summary>
/// Provides the current application version.
/// </summary>
public interface IApplicationVersionProvider
{
    /// <summary>
    /// Gets the current application version.
    /// </summary>
    string Version { get; }
}
