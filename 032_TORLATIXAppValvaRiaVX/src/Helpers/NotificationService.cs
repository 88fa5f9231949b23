using TORLATIX.ProgressNotification;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    /// <summary>
    /// Tells the user a short status line (for example the steps of a companion program's start)
    /// through the program's notifications, which also write it to the log.
    /// </summary>
    internal class NotificationService
    {
        public void Show(string text)
        {
            TORLATIX.Core.ProgressNotification.ProgressSimple(this, TorlatixNotifyLevels.Info, text);
        }
    }
}
