/*
 * Base contract for scan messages, each with a settable Context string.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
    internal interface ICleverScanMessage
    {
        string Context { get; set; }
    }
}
