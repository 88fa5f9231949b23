namespace ValvaRia.Spirallo2.Models
{
    /// <summary>
    /// Represents the state states of spirallo.
    /// These states use for the communication with MQTT publisher or subscriber.
    /// </summary>
    public enum SpiralloMqttState
    {
        /// <summary>
        /// None state
        /// </summary>
        None = 0,
        /// <summary>
        /// Pipe is selected state
        /// </summary>
        Selected,
        /// <summary>
        /// Preparing measurement state
        /// </summary>
        Preparing,
        /// <summary>
        /// Prepared measurement state
        /// </summary>
        Prepared,
        /// <summary>
        /// Waiting for recording measurement state
        /// </summary>
        WaitingForRecording,
        /// <summary>
        /// Measuring state
        /// </summary>
        Measuring,
        /// <summary>
        /// Paused state
        /// </summary>
        Paused,
        /// <summary>
        /// Finished state
        /// </summary>
        Finished,
        /// <summary>
        /// Canceled state
        /// </summary>
        Canceled,
        /// <summary>
        /// Error state
        /// </summary>
        Error

    }
}
