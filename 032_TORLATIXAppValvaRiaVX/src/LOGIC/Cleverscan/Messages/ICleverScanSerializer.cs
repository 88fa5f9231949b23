/*
 * Turns an outgoing scan message plus a context string into text.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
    internal interface ICleverScanSerializer
    {
        string Serialize(ICleverScanMessage toCleverscanMessage, string context);
    }
}
