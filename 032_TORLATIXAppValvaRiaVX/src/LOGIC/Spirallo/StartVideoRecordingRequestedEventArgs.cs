using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Spirallo
{
    /// <summary>
    /// The spiral laser tool asks for a recording into the given file.
    /// </summary>
    public class StartVideoRecordingRequestedEventArgs : EventArgs
    {
        public StartVideoRecordingRequestedEventArgs(string recordingPath)
        {
            RecordingPath = recordingPath;
        }

        public string RecordingPath { get; }
    }
}
