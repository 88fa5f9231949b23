/*
 * Disposable two-way link for video recording. It raises events when a preview, start, stop, pause
 * or resume is requested, and has Notify…Performed methods that report each recorder result back.
 * The host also reports project opened and section changed with startup settings, and project
 * closed without any.
 */
using System;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Spirallo
{
    public interface ISpiralloCommunication : IDisposable
    {
        event EventHandler<VideoPreviewRequestedEventArgs> VideoPreviewRequested;
        event EventHandler<StartVideoRecordingRequestedEventArgs> StartVideoRecordingRequested;
        event EventHandler StopVideoRecordingRequested;
        event EventHandler PauseVideoRecordingRequested;
        event EventHandler ResumeVideoRecordingRequested;

        void Start();
        void NotifySectionChanged(SpiralloStartupSettings settings);
        void NotifyProjectOpened(SpiralloStartupSettings settings);
        void NotifyProjectClosed();
        void NotifyPreviewInitialized(RecorderResult result);
        void NotifyStopPerformed(RecorderResult result);
        void NotifyStartPerformed(RecorderResult result);
        void NotifyPausePerformed(RecorderResult result);
        void NotifyResumePerformed(RecorderResult result);
    }
}
