namespace ValvaRia.Spirallo2.Providers.Interfaces;

/// <summary>
/// Provides the local IPv4 address of the service host.
/// </summary>
public interface ILocalNetworkAddressProvider
{
    /// <summary>
    /// Returns the local IPv4 address.
    /// </summary>
    string GetLocalIPv4Address();
}
