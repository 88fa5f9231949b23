/*
 * Holds the recording on/off state and a flag that data changed while recording, and raises
 * RecordingStopped when recording goes from on to off.
 */
namespace ValvaRia.Spirallo2.Services
{
    using System;

    public class RecordingStateService : IRecordingStateService
    {
        private volatile bool _dataChangedDuringRecording;

        public event EventHandler RecordingStopped;

        public bool IsRecording { get; private set; }

        public bool DataChangedDuringRecording => _dataChangedDuringRecording;

        public void SetRecording(bool isRecording)
        {
            // Each start clears the flag. The event fires only on a true-to-false change, so a
            // repeated stop raises nothing.
            if (isRecording)
                _dataChangedDuringRecording = false;

            var wasRecording = IsRecording;
            IsRecording = isRecording;

            if (wasRecording && !IsRecording)
                RecordingStopped?.Invoke(this, EventArgs.Empty);
        }

        public void MarkDataChangedDuringRecording()
        {
            _dataChangedDuringRecording = true;
        }
    }
}
