namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    /// <summary>
    /// Asks the scanning tool to talk in the given wire format from now on (it answers with
    /// protocol selected).
    /// </summary>
    internal class SelectProtocolMessage : ICleverScanMessage
    {
        public string Context { get; set; }

        public CleverScanProtocol Protocol { get; set; }
    }
}
