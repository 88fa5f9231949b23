/*
 * Two backup interval kinds, Daily and Launch; Daily is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public enum BackupIntervalType
    {
        Daily,
        Launch
    }
}
