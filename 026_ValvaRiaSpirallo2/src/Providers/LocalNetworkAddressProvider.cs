/*
 * Finds an IPv4 address for this machine, preferring a wired network adapter and falling back to
 * the addresses DNS reports for the host name. Adapters are listed through an interface provider,
 * which defaults to the system one and can be replaced through the constructor.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using ValvaRia.Gstreamer.StreamRecorder;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Providers
{
    public class LocalNetworkAddressProvider : ILocalNetworkAddressProvider
    {
        private readonly INetworkInterfaceProvider _networkInterfaceProvider;
        private readonly ILogger<LocalNetworkAddressProvider>? _logger;

        public LocalNetworkAddressProvider(INetworkInterfaceProvider? networkInterfaceProvider = null, ILogger<LocalNetworkAddressProvider>? logger = null)
        {
            _networkInterfaceProvider = networkInterfaceProvider ?? new SystemNetworkInterfaceProvider();
            _logger = logger;
        }

        public string GetLocalIPv4Address()
        {
            // The Ethernet result wins, and the host name is resolved only when it is null. The
            // fallback can itself return null when the host has no IPv4 address.
            return GetEthernetIPv4Address() ?? GetHostnameIPv4Address();
        }

        private string? GetEthernetIPv4Address()
        {
            try
            {
                // Only adapters that are up and typed Ethernet or GigabitEthernet are considered,
                // so wireless and loopback adapters are skipped. The first such adapter with any
                // IPv4 unicast address decides the result, in the order the provider returns
                // adapters.
                foreach (var nic in _networkInterfaceProvider.GetAllNetworkInterfaces()
                    .Where(nic => nic.OperationalStatus == OperationalStatus.Up &&
                        (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                         nic.NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet)))
                {
                    var address = nic.GetIPProperties().UnicastAddresses
                        .FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork)?.Address;

                    if (address != null)
                    {
                        return address.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Enumeration errors are logged and treated as no Ethernet address, so the host
                // name fallback still runs.
                _logger?.LogWarning(ex, "Failed to enumerate Ethernet interfaces for local IPv4 resolution");
            }

            return null;
        }

        private static string? GetHostnameIPv4Address()
        {
            // This call is not inside a try block, so DNS resolution errors reach the caller of
            // GetLocalIPv4Address. The first IPv4 entry is returned and IPv6 entries are skipped.
            var hostEntry = Dns.GetHostEntry(Dns.GetHostName());

            foreach (var address in hostEntry.AddressList)
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return address.ToString();
                }
            }

            return null;
        }
    }
}
