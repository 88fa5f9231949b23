using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
    /// <summary>
    /// Method check if passed video file is readable.
    /// </summary>
    public enum VideoLoadResultType
    {
        /// <summary>
        /// File is readable.
        /// </summary>
        Success,

        /// <summary>
        /// File not exist.
        /// </summary>
        FileNotFound,

        /// <summary>
        /// File could not be read.
        /// </summary>
        FileNotSupported,

        /// <summary>
        /// Other error.
        /// </summary>
        OtherError
    }

    /// <summary>
    /// Interface for video player
    /// </summary>
    public interface IVideoPlayer : IDisposable
    {
        /// <summary>
        /// Opens a file.
        /// </summary>
        /// <param name="path">Absolute path to a video.</param>
        /// <returns><see cref="VideoLoadResultType"/></returns>
        VideoLoadResultType OpenFile(string path);

        /// <summary>
        /// Close currently opened video.
        /// </summary>
        void Close();

        /// <summary>
        /// Start playing video.
        /// </summary>
        void Play();

        /// <summary>
        /// Start playing video in the reverse.
        /// </summary>
        void PlayReverse();

        /// <summary>
        /// Start or Stop playing video.
        /// </summary>
        void TogglePlaying();

        /// <summary>
        /// Pause or resume video.
        /// </summary>
        void Pause();

        /// <summary>
        /// Stop playing video.
        /// </summary>
        void Stop();

        /// <summary>
        /// Unlocks extended Functionality in <see cref="IVideoPlayer">IVideoPlayer</see>.
        /// </summary>
        /// <returns>A value which represents wether the license is present or not.</returns>
        bool UnlockLicense();

        /// <summary>
        /// Gets whether the video is currently playing or not.
        /// </summary>
        bool IsPlaying { get; }

        /// <summary>
        /// Gets a value indicating whether a file is opened.
        /// </summary>
        bool IsOpened { get; }

        /// <summary>
        /// Sets video position.
        /// </summary>
        void SetVideoPosition(TimeSpan position);

        /// <summary>
        /// Gets current video position in <see cref="TimeSpan"/>.
        /// </summary>
        TimeSpan MediaPosition { get; }

        /// <summary>
        /// Gets total time of the opened video.
        /// </summary>
        TimeSpan TotalLength { get; }

        /// <summary>
        /// Sets video playback rate.
        /// </summary>
        void SetPlaybackRate(double playbackRate);

        /// <summary>
        /// Gets video playback rate.
        /// </summary>
        double PlaybackRate { get; }

        /// <summary>
        /// Shows video properties.
        /// </summary>
        void ShowProperties();

        /// <summary>
        /// Update video dimension to fit the control size.
        /// </summary>
        void UpdateVideoSizeToControlSize();

        /// <summary>
        /// Gets value indicating whether PauseUpdateVideoSize must be called to update video size.
        /// </summary>
        bool PauseNeedsUpdateVideoSize { get; }

        /// <summary>
        /// Gets the current video state.
        /// </summary>
        VideoState State { get; }

        /// <summary>
        /// Gets the current frame of the video.
        /// </summary>
        /// <returns>Bitmap of current frame.</returns>
        Bitmap GetFrame();

        /// <summary>
        /// Get current frame as bitmap and save it to location specified by <paramref name="targetFilePath"/>.
        /// </summary>
        /// <param name="targetFilePath">File path and Name, where grabbed picture will be saved.</param>
        /// <returns>A boolean Value indicating the success of this command.</returns>
        bool GrabPicture(string targetFilePath);

        /// <summary>
        /// Redraws the currently displaying frame.
        /// </summary>
        void RedrawCurrentFrame();

        /// <summary>
        /// Gets the player type currently creating the video display.
        /// </summary>
        global::ValvaRia.VideoInterfaces.enmVPPlayerType? CurrentPlayerType { get; }

        /// <summary>
        /// Gets or sets the preferred player type indicated by application settings.
        /// </summary>
        global::ValvaRia.VideoInterfaces.enmVPPlayerType? ApplicationPlayerType { get; set; }

        /// <summary>
        /// A returned list of the possible players.
        /// </summary>
        IReadOnlyList<global::ValvaRia.VideoInterfaces.enmVPPlayerType> GetAvailablePlayers();

        /// <summary>
        /// Position of the video changed events.
        /// </summary>
        event EventHandler<TimeSpan> VideoPositionChanged;

        /// <summary>
        /// Video state changed event.
        /// </summary>
        event EventHandler<VideoStateChangedEventArgs> VideoStateChanged;

        /// <summary>
        /// Video clicked event.
        /// </summary>
        event EventHandler<EventArgs> VideoClicked;

        /// <summary>
        /// Video double clicked event.
        /// </summary>
        event EventHandler<EventArgs> VideoDoubleClicked;

        /// <summary>
        /// Video MouseMoved Event.
        /// </summary>
        event EventHandler<EventArgs> VideoMouseMoved;
    }

    /// <summary>
    /// Video States.
    /// </summary>
    public enum VideoState
    {
        /// <summary>
        /// Closed.
        /// </summary>
        Closed,

        /// <summary>
        /// Stopped.
        /// </summary>
        Stopped,

        /// <summary>
        /// Playing.
        /// </summary>
        Playing,

        /// <summary>
        /// Playing Backwards.
        /// </summary>
        PlayingBackwards,

        /// <summary>
        /// Paused.
        /// </summary>
        Paused,

        /// <summary>
        /// Error.
        /// </summary>
        Error
    }
}
