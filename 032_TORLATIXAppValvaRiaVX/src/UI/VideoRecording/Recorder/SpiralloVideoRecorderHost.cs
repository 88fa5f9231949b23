using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder
{
    /// <summary>
    /// The recorder the spiral laser tool drives: it shows the live video in the tool's window
    /// (a handle of the other process) with the device parameters the tool sent.
    /// </summary>
    internal sealed class SpiralloVideoRecorderHost : IDisposable
    {
        private readonly IntPtr _liveVideoWindowHandle;
        private readonly Dictionary<string, Dictionary<string, int>> _deviceParameters;

        public SpiralloVideoRecorderHost(IntPtr liveVideoWindowHandle, Dictionary<string, Dictionary<string, int>> deviceParameters)
        {
            _liveVideoWindowHandle = liveVideoWindowHandle;
            _deviceParameters = deviceParameters ?? new Dictionary<string, Dictionary<string, int>>();
            Recorder = new TorlatixVideoRecorder(null);
        }

        public TorlatixVideoRecorder Recorder { get; }

        /// <summary>
        /// Opens the device for the tool's window, starts it and shows its live video there.
        /// </summary>
        public RecorderResult Init(string deviceName)
        {
            var result = Recorder.Init(deviceName, _liveVideoWindowHandle, _deviceParameters);
            if (result.IsSuccess)
            {
                result = Recorder.StartDevice();
            }

            if (!result.IsSuccess)
            {
                return result;
            }

            var liveVideo = Recorder.VCR.StartLiveVideo(_liveVideoWindowHandle);
            return liveVideo == global::ValvaRia.VideoInterfaces.enmRetCodes.OK ? RecorderResult.Success : RecorderResult.Failure(liveVideo.ToString());
        }

        public RecorderResult StartRecording(string recordingPath) => Recorder.StartRecording(ref recordingPath);

        public RecorderResult StopRecording() => Recorder.StopRecording();

        public RecorderResult PauseRecording() => Recorder.PauseRecording();

        public RecorderResult ResumeRecording() => Recorder.ResumeRecording();

        public void Dispose() => Recorder.Dispose();
    }
}
