/*
 * Turns raw message text into a scan message object.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages
{
    internal interface ICleverScanDeserializer
    {
        ICleverScanMessage Deserialize(string messageContent);
    }
}
