/*
 * Declares VX project events and the control of live video preview and recording. Each preview and
 * recording operation comes in a synchronous form and an asynchronous form that takes a
 * CancellationToken. Subscribers learn through the events when a project opens or closes, when the
 * section changes, and when the client disconnects.
 */
using VisionX_MQTT.ViewModels;

namespace ValvaRia.Spirallo2.Providers.Interfaces
{
    /// <summary>
    /// Provides VX data
    /// </summary>
    public interface IVxDataProvider
    {
        event EventHandler<SectionChangedEventArgs> SectionChanged;

        event EventHandler ProjectClosed;

        event EventHandler<ProjectOpenedEventArgs> ProjectOpened;
        
        /// <summary>
        /// Occurs when the CCTV client disconnects from the server.
        /// </summary>
        event EventHandler Disconnected;

        /// <summary>
        /// The preview is bound to a native window handle, passed as nint.
        /// </summary>
        Task InitVideoPreviewAsync(nint liveVideoWindowHandle, CancellationToken cancellationToken);

        void InitVideoPreview(nint liveVideoWindowHandle);

        Task StartVideoRecordingAsync(string? recordingPath, CancellationToken cancellationToken);

        void StartVideoRecording(string? recordingPath);

        Task StopVideoRecordingAsync(CancellationToken cancellationToken);

        void StopVideoRecording();

        Task PauseRecordingAsync(CancellationToken cancellationToken);

        void PauseRecording();

        Task ResumeVideoRecordingAsync(CancellationToken cancellationToken);

        void ResumeVideoRecording();
    }
}
