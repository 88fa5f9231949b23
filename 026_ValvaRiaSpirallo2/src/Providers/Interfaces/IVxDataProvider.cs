/*
 * Defines the contract to the video-data peer: events report section changes, project open and
 * close, and loss of connection, while each video command comes both as a fire-and-forget method
 * and as an awaitable variant taking a cancellation token.
 */
namespace ValvaRia.Spirallo2.Providers.Interfaces;

using System;
using System.Threading.Tasks;
using ValvaRia.Spirallo2.Models;

public interface IVxDataProvider {
	event EventHandler<SectionChangedEventArgs> SectionChanged;
	event EventHandler ProjectClosed;
	event EventHandler<ProjectOpenedEventArgs> ProjectOpened;
	event EventHandler Disconnected;

	Task InitVideoPreviewAsync(nint liveVideoWindowHandle, CancellationToken cancellationToken);
	void InitVideoPreview(nint liveVideoWindowHandle);

	Task StartVideoRecordingAsync(string recordingPath, CancellationToken cancellationToken);
	void StartVideoRecording(string recordingPath);

	Task StopVideoRecordingAsync(CancellationToken cancellationToken);
	void StopVideoRecording();

	Task PauseRecordingAsync(CancellationToken cancellationToken);
	void PauseRecording();

	Task ResumeVideoRecordingAsync(CancellationToken cancellationToken);
	void ResumeVideoRecording();
}
