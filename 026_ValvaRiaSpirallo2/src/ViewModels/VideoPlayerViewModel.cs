/*
 * Connects a video player to a view. View commands play, pause and seek through the feature's
 * ExecuteFunction. Media player events come back through the dispatcher into the bindable slider
 * properties and the OnVideoTimeChanged callback. LoadVideo creates the player on its first call
 * and subscribes three handlers, and UnInitializeMediaPlayer removes them before quitting. Slider
 * positions are in steps of 100 ms, and unloading or teardown resets the slider to 0 of 10 and the
 * distance text to the placeholder.
 */
using System;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using LibVLCSharp.Shared;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Spirallo2.ViewModels
{
    [POCOViewModel]
    public class VideoPlayerViewModel
    {
        public const string EMPTY_VALUE = "--";
        /// <summary>
        /// Milliseconds per slider step. For example, a 65,432 ms video gives a maximum of 654, and
        /// slider value 654 seeks to 65,400 ms.
        /// </summary>
        private const int VIDEO_SHIFT_ACCURACY = 100;

        private IVideoPlayerFeature _videoPlayerFeature;
        private DevExpress.Mvvm.IDispatcherService _dispatcherService;
        private readonly ILogger<VideoPlayerViewModel> _logger;

        /// <summary>
        /// Read from the feature on every access, so these reflect its current state rather than a
        /// cached value.
        /// </summary>
        public bool IsVideoPlayerInitialized => _videoPlayerFeature.IsInitialized;
        public bool IsMediaLoaded => _videoPlayerFeature.IsMediaLoaded;

        [BindableProperty]
        public virtual string PlayPauseChkTxt { get; set; } = "\uEDB5";

        [BindableProperty]
        public virtual string MuteVideoTxt { get; set; } = "\uE198";

        [BindableProperty]
        public virtual bool PlayPauseChkChecked { get; set; } = false;

        [BindableProperty]
        public virtual int VideoTrackValue { get; set; } = 0;
        [BindableProperty]
        public virtual int VideoTrackMaximum { get; set; } = 10;

        [BindableProperty]
        public virtual string CurrentDistance { get; set; } = EMPTY_VALUE;

        // Delegate for external subscribers (View)
        public Action<long>? OnVideoTimeChanged { get; set; }

        /// <summary>
        /// Leaves every dependency unset, so members that read the feature need the injecting
        /// constructor instead.
        /// </summary>
        public VideoPlayerViewModel()
        {
        }

        public VideoPlayerViewModel(ILogger<VideoPlayerViewModel> logger,
            IVideoPlayerFeature videoPlayerFeature,
            IDispatcherService dispatcherService)
        {
            _logger = logger;

            // A null feature or dispatcher fails at construction. The logger may be null, which is
            // why every log call is null-conditional.
            _videoPlayerFeature = videoPlayerFeature ?? throw new ArgumentNullException(nameof(videoPlayerFeature));
            _dispatcherService = dispatcherService ?? throw new ArgumentNullException(nameof(dispatcherService));
            InitializeTranslation();

            _logger?.LogDebug("VideoPlayerViewModel initializing");
        }

        private void InitializeTranslation()
        {
        }

        /// <summary>
        /// Any exception is logged and turned into null, so LoadVideo gets null and skips
        /// subscribing to events.
        /// </summary>
        private MediaPlayer? InitializeMediaPlayer(string videoPath)
        {
            try
            {
                return _videoPlayerFeature.InitializeMediaPlayer(videoPath);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to initialize media player with video path: {VideoPath}", videoPath);
                return null;
            }
        }

        public MediaPlayer? GetMediaPlayer()
        {
            return _videoPlayerFeature.GetMediaPlayer();
        }

        /// <summary>
        /// Acts on the current PlayPauseChkChecked value: true sends PLAY_VIDEO and false sends
        /// STOP_VIDEO. Either way the flag is passed as text and the button glyph is switched.
        /// Nothing happens before the player is initialized.
        /// </summary>
        [Command]
        public void PlayPauseVideo()
        {
            if (!IsVideoPlayerInitialized)
                return;

            if (PlayPauseChkChecked)
            {
                _videoPlayerFeature.ExecuteFunction(enmVPFuncID.PLAY_VIDEO, PlayPauseChkChecked.ToString());
                PlayPauseChkTxt = "\uEDB4";
            }
            else
            {
                _videoPlayerFeature.ExecuteFunction(enmVPFuncID.STOP_VIDEO, PlayPauseChkChecked.ToString());
                PlayPauseChkTxt = "\uEDB5";
            }
        }

        /// <summary>
        /// Handlers are detached before QUIT, so no player event reaches this object after
        /// teardown. If no player exists, only the quit call and the resets run.
        /// </summary>
        public void UnInitializeMediaPlayer()
        {
            var mediaPlayer = GetMediaPlayer();
            if (mediaPlayer is not null)
            {
                mediaPlayer.TimeChanged -= MediaPlayer_TimeChanged;
                mediaPlayer.LengthChanged -= VideoLengthChanged;
                mediaPlayer.EndReached -= MediaPlayer_EndReached;
            }

            _videoPlayerFeature.ExecuteFunction(enmVPFuncID.QUIT, String.Empty);
            VideoTrackValue = 0;
            VideoTrackMaximum = 10;
            CurrentDistance = EMPTY_VALUE;
        }

        /// <summary>
        /// Clearing the check flag makes the next play toggle start from the unchecked state. The
        /// slider and distance resets run even when nothing was loaded.
        /// </summary>
        public void UnloadVideo()
        {
            if (IsVideoPlayerInitialized && IsMediaLoaded)
            {
                PlayPauseChkChecked = false;
                _videoPlayerFeature.UnLoadMedia();
            }

            VideoTrackValue = 0;
            VideoTrackMaximum = 10;
            CurrentDistance = EMPTY_VALUE;
        }

        [Command]
        public void VideoTrackScroll()
        {
            if (!IsVideoPlayerInitialized)
                return;

            // The slider value times 100 gives milliseconds, so value 250 seeks to 25,000 ms.
            var change = TimeSpan.FromMilliseconds(VideoTrackValue * VIDEO_SHIFT_ACCURACY);

            _videoPlayerFeature.ExecuteFunction(enmVPFuncID.SET_VIDEO_TIME, change.TotalMilliseconds.ToString());

            // Notify external subscribers that the video time changed so they can update related UI
            if (IsVideoPlayerInitialized)
                OnVideoTimeChanged?.Invoke(VideoTrackValue * VIDEO_SHIFT_ACCURACY);
        }

        private void VideoLengthChanged(object? sender, MediaPlayerLengthChangedEventArgs e)
        {
            if (_videoPlayerFeature.IsInitialized)
            {
                // Player events are raised on the player's own thread, so the bound properties are
                // updated through the dispatcher.
                _dispatcherService.BeginInvoke(() =>
                {
                    // Integer division drops the remainder, so a length of 65,432 ms gives a
                    // maximum of 654.
                    int max = (int)(e.Length / VIDEO_SHIFT_ACCURACY);
                    VideoTrackMaximum = max;
                });
            }
        }

        private void MediaPlayer_TimeChanged(object? sender, MediaPlayerTimeChangedEventArgs e)
        {
            if (GetMediaPlayer() != null)
            {
                // The time is copied before queuing so the deferred lambda uses this event's
                // value. The callback below runs right away on the event's thread, not through the
                // dispatcher.
                var timeMs = e.Time;
                _dispatcherService.BeginInvoke(() =>
                {
                    VideoTrackValue = (int)(timeMs / VIDEO_SHIFT_ACCURACY);
                });

                OnVideoTimeChanged?.Invoke(timeMs);
            }
        }

        /// <summary>
        /// At the end of playback the video is not stopped. It is unchecked, rewound to zero and
        /// reported as time 0, all on the dispatcher thread.
        /// </summary>
        private void MediaPlayer_EndReached(object? _, EventArgs __)
        {
            _logger?.LogDebug("Handle the end of the video playback. Set VideoTrackValue to 0 and restart video.");
            _dispatcherService.BeginInvoke(() =>
            {
                // Pause video and reset progress
                PlayPauseChkChecked = false;
                VideoTrackValue = 0;
                _videoPlayerFeature.ExecuteFunction(enmVPFuncID.SET_VIDEO_TIME, "0");
                OnVideoTimeChanged?.Invoke(0);
            });
        }

        /// <summary>
        /// The player receives the exact milliseconds, while the slider is rounded down to a step.
        /// For example, 12,345 ms seeks exactly and sets the slider to 123.
        /// </summary>
        public void SeekToTime(long timeMs)
        {
            if (!IsVideoPlayerInitialized)
                return;

            var change = TimeSpan.FromMilliseconds(timeMs);
            _videoPlayerFeature.ExecuteFunction(enmVPFuncID.SET_VIDEO_TIME, change.TotalMilliseconds.ToString());
            VideoTrackValue = (int)(timeMs / VIDEO_SHIFT_ACCURACY);

            // Notify that the time was set (useful when seeking from timeline)
            OnVideoTimeChanged?.Invoke(timeMs);
        }

        /// <summary>
        /// Returns a player only when this call creates one. An empty or whitespace path returns
        /// null, and so does loading into an already initialized player, whose existing instance
        /// GetMediaPlayer provides.
        /// </summary>
        public MediaPlayer? LoadVideo(string videoPath)
        {            
            MediaPlayer? mediaPlayer = null;
            
            if (string.IsNullOrWhiteSpace(videoPath))
            {
                _logger?.LogWarning("LoadVideo called with empty path.");
                return mediaPlayer;
            }

            if (IsVideoPlayerInitialized)
            {
                _videoPlayerFeature.LoadVideo(videoPath);
            }
            else
            {
                mediaPlayer = InitializeMediaPlayer(videoPath);
                if (mediaPlayer != null)
                {
                    // Subscribed only when the player is created, so later loads reuse these
                    // handlers without adding duplicates.
                    mediaPlayer.TimeChanged += MediaPlayer_TimeChanged;
                    mediaPlayer.LengthChanged += VideoLengthChanged;
                    mediaPlayer.EndReached += MediaPlayer_EndReached;
                }
            }

            return mediaPlayer;
        }
    }
}
