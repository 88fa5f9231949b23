namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    /// <summary>
    /// Asks the scanning tool to close.
    /// </summary>
    internal class CloseMessage : ICleverScanMessage
    {
        public string Context { get; set; }
    }
}
