// Stand-in for ValvaRia.Gstreamer.StreamRecorder: the source of the machine's network interfaces.
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace ValvaRia.Gstreamer.StreamRecorder
{
    /// <summary>
    /// The network interfaces of the machine; a seam so callers can be given another list.
    /// </summary>
    public interface INetworkInterfaceProvider
    {
        IEnumerable<NetworkInterface> GetAllNetworkInterfaces();
    }

    /// <summary>
    /// The interfaces the operating system reports.
    /// </summary>
    public class SystemNetworkInterfaceProvider : INetworkInterfaceProvider
    {
        public IEnumerable<NetworkInterface> GetAllNetworkInterfaces() => NetworkInterface.GetAllNetworkInterfaces();
    }
}
