namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
    /// <summary>
    /// Video control types that can be clicked by the user.
    /// </summary>
    public enum VideoControlType
    {
        /// <summary>
        /// Play button with a reverse arrow.
        /// </summary>
        PlayReverse,
        
        /// <summary>
        /// Play button
        /// </summary>
        Play,

        /// <summary>
        /// Pause button
        /// </summary>
        Pause,

        /// <summary>
        /// Stop button
        /// </summary>
        Stop,

        /// <summary>
        /// Camera icon
        /// </summary>
        TakePicture
    }
}
