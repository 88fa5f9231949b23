namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.ToCleverscan
{
    /// <summary>
    /// Asks the scanning tool to initialize itself for this program (it answers with initialized).
    /// </summary>
    internal class InitMessage : ICleverScanMessage
    {
        public string Context { get; set; }
    }
}
