namespace ValvaRia.Spirallo2.Services;

/// <summary>
/// Interface for recording state service
/// </summary>
public interface IRecordingStateService
{
    /// <summary>
    /// Gets whether the measurement is currently being recorded
    /// </summary>
    bool IsRecording { get; }

    /// <summary>
    /// Sets the recording state
    /// </summary>
    /// <param name="isRecording">true if recording is active, false otherwise</param>
    void SetRecording(bool isRecording);

    /// <summary>
    /// Event raised when recording stops
    /// </summary>
    event EventHandler RecordingStopped;

    /// <summary>
    /// Gets whether any data has changed during recording.
    /// </summary>
    bool DataChangedDuringRecording { get; }

    /// <summary>
    /// Marks that data has changed during the recording.
    /// </summary>
    void MarkDataChangedDuringRecording();

}
