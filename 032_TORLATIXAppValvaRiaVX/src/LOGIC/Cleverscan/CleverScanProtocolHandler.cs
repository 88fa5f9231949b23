using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// The wire format the scanning tool talks in at present: Legacy until the tool confirms a
    /// selected protocol.
    /// </summary>
    internal class CleverScanProtocolHandler
    {
        public CleverScanProtocol Protocol { get; private set; } = CleverScanProtocol.Legacy;

        public void SetProtocol(CleverScanProtocol protocol)
        {
            Protocol = protocol;
        }
    }
}
