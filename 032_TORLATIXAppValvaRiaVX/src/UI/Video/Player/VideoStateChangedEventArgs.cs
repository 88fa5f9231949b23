using System;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
    /// <summary>
    /// Data of the player's VideoStateChanged event: the state before the change (null on the
    /// first change) and the state now.
    /// </summary>
    public class VideoStateChangedEventArgs : EventArgs
    {
        public VideoStateChangedEventArgs(VideoState? previousState, VideoState newState)
        {
            PreviousState = previousState;
            NewState = newState;
        }

        public VideoState? PreviousState { get; }

        public VideoState NewState { get; }
    }
}
