/*
 * Read-only snapshot of recording progress (elapsed length, whether a size is known, and the size)
 * that the recorder raises on each 100 ms tick while recording.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder
{
    public class RecordingProgressEventArgs
    {
        public RecordingProgressEventArgs(TimeSpan length, bool sizeAvailable, double fileSize)
        {
            Length = length;
            SizeAvailable = sizeAvailable;
            FileSize = fileSize;
        }

        public TimeSpan Length { get; }
        public bool SizeAvailable { get; }
        public double FileSize { get; }
    }
}
