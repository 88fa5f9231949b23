/*
 * Work run under a progress dialog: a process step, a post-process step, title and label text, and
 * a result popup flag.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Interfaces
{
    public interface IProgressBarDialogUser
    {
        void PerformProcess();
        void PerformPostProcess();
        string GetDialogTitle();
        string GetLabelText();
        bool ShowResultPopup { get; }
    }
}
