namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
    /// <summary>
    /// Video recording control types that can be clicked by the user.
    /// </summary>
    public enum RecordingControlType
    {
        /// <summary>
        /// Record button
        /// </summary>
        Record,

        /// <summary>
        /// Pause button
        /// </summary>
        Pause,

        /// <summary>
        /// Stop button
        /// </summary>
        Stop
    }
}
