/*
 * Adapts the recorder interface onto a video data provider. Each preview, start, pause, resume and
 * stop call, sync or async, forwards directly to the matching provider method. The only local
 * state is the panel handle and the recording path. The handle must be set before preview starts,
 * because it is read at that call. Start takes the path from the measurement and throws when it is
 * empty, before the provider is touched.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Providers.Interfaces;

namespace ValvaRia.Spirallo2.Features
{
    public class VxZmqVideoRecorder : ISpiralloRecorder
    {
        /// <summary>
        /// Stays IntPtr.Zero until a caller assigns it and is passed to the provider unchanged.
        /// </summary>
        private IntPtr _liveVideoPanelHandle = IntPtr.Zero;
        private string _recordingFileName = string.Empty;
        private readonly IVxDataProvider _vxDataProvider;

        public VideoRecordingType RecordingType => VideoRecordingType.Hdmi;

        public string FilePath
        {
            get { return _recordingFileName; }
            set { _recordingFileName = value; }
        }
        public IntPtr LiveVideoPanelHandle
        {
            get { return _liveVideoPanelHandle; }
            set { _liveVideoPanelHandle = value; }
        }

        public VxZmqVideoRecorder(IVxDataProvider vxDataProvider)
        {
            _vxDataProvider = vxDataProvider;
        }

        public void InitAndStartPreview()
        {
            _vxDataProvider.InitVideoPreview(LiveVideoPanelHandle);
        }

        public Task InitAndStartPreviewAsync(CancellationToken cancellationToken)
        {
            return _vxDataProvider.InitVideoPreviewAsync(LiveVideoPanelHandle, cancellationToken);
        }

        public void Pause()
        {
            _vxDataProvider.PauseRecording();
        }

        public Task PauseAsync(CancellationToken cancellationToken)
        {
            return _vxDataProvider.PauseRecordingAsync(cancellationToken);
        }

        public void Resume()
        {
            _vxDataProvider.ResumeVideoRecording();
        }

        public Task ResumeAsync(CancellationToken cancellationToken)
        {
            return _vxDataProvider.ResumeVideoRecordingAsync(cancellationToken);
        }

        public void Start(Measurement measurement)
        {
            // FilePath is overwritten even when the new value is null or empty, so a failed start
            // clears any earlier path.
            FilePath = measurement.Paths?.MeasurementFilePath;

            if (string.IsNullOrEmpty(FilePath))
            {
                throw new InvalidOperationException("FilePath cannot be null or empty when starting video recording.");
            }

            _vxDataProvider.StartVideoRecording(FilePath);
        }

        public Task StartAsync(Measurement measurement, CancellationToken cancellationToken)
        {
            FilePath = measurement.Paths?.MeasurementFilePath;

            if (string.IsNullOrEmpty(FilePath))
            {
                throw new InvalidOperationException("FilePath cannot be null or empty when starting video recording.");
            }

            // Because the method is not async, an empty path throws at the call itself rather than
            // as a faulted task.
            return _vxDataProvider.StartVideoRecordingAsync(FilePath, cancellationToken);

        }

        public void Stop()
        {
            _vxDataProvider.StopVideoRecording();
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            return _vxDataProvider.StopVideoRecordingAsync(cancellationToken);
        }

        public Task<bool> WaitForRecordingReadyAsync(TimeSpan timeout, CancellationToken cancellationToken)
        {
            // Completes at once with true, whatever the timeout or token.
            return Task.FromResult(true);
        }

    }

}
