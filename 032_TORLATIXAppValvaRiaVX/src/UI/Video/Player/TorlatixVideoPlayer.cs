using TORLATIX.Core;
using TORLATIX.ValvaRia.Monitoring;
using System;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
    /// <summary>
    /// Wraps the multi-engine playback component and keeps its own state, because the engine
    /// reports reverse play as a negative rate.
    /// </summary>
    public class TorlatixVideoPlayer : IVideoPlayer, IDisposable
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.Video.Player.TorlatixVideoPlayer";

        private IclsVideoPlayback _player;
        private enmVPPlayerType? _playerType;
        private bool _isMediaOpened;

        private PictureBox _pictureBox;

        private VideoState? _previousState;
        private VideoState _state;

        public event EventHandler<VideoStateChangedEventArgs> VideoStateChanged;
        public event EventHandler<EventArgs> VideoClicked;
        public event EventHandler<EventArgs> VideoDoubleClicked;
        public event EventHandler<TimeSpan> VideoPositionChanged;
        public event EventHandler<EventArgs> VideoMouseMoved;

        private VideoPositionEventSource _videoPositionEventSource;
        private VideoSetPositionDispatcher _videoDispatcher;
        /// <summary>
        /// Report this playback rate to the outside world if player is inside a playing state (forward/reversed).
        /// We do this since internally we manipulate the playback rate when playing backwards (e.g. ElecardPlayer need to have it negative), but we want to hide this fact from the VideoContainer classes and external clients.
        /// </summary>
        private double _currentPlaybackRate = 1;

        private VideoState? _stateBeforePausing;

        private bool _isDisposed;

        /// <summary>
        /// Initializes a new instance of the TorlatixVideoPlayer class. Must call Init to finish initialization.
        /// </summary>
        public TorlatixVideoPlayer()
        {
            // In viewer mode Elecard is switched off and DirectShow and GStreamer are used
            // instead, as the comments below explain.
            if (Super.ViewerMode)
            {
                // in ViewerMode Elecard renders garbage if resolution is lower than original (blank layout only).
                // Elecard player does not support software rendering (seems to be medacodec only). with software rendering default it would use layout only rendering.
                // so we can't forcibly set SW or HW rendering explicitely.
                // GStreamer can do software rendering but it is bucky with big movie files very bad seeking times, switching positions in timeline takes too long.
                // so we use this for the viewer mode.
                // DirectShow also does not support software rendering but works better with high resolutions; fastest coding fallback, decided not to do a lot of QA for this version but use a stable alternative first.
                TORLATIX.Tech.Multimedia.clsVideoPlayback.EnablePlayerElecard = false;
                TORLATIX.Tech.Multimedia.clsVideoPlayback.EnablePlayerDirectShow = true;
                TORLATIX.Tech.Multimedia.clsVideoPlayback.EnablePlayerGStreamer = true;
            }

            // Polls the position every 250 ms; at the end of the video this stops playback, see
            // OnVideoPositionChanged.
            _videoPositionEventSource = new VideoPositionEventSource(this, TimeSpan.FromMilliseconds(250));
            _videoPositionEventSource.VideoPositionChanged += OnVideoPositionChanged;
            _state = VideoState.Closed;
        }

        /// <summary>
        /// Initializes the video player.
        /// </summary>
        /// <param name="control">Control to render video to.</param>
        /// <param name="playerType">Desired playback engine.</param>
        /// <param name="elecardPath"><see cref="null"/> or the elecard player installation folder path.</param>
        /// <returns><see cref="true"/> if the player gook initialized successfully; otherwise <see cref="false"/> - e.g. due to missing playback codecs.</returns>
        public bool Init(PictureBox control, enmVPPlayerType? playerType = null, string elecardPath = null)
        {
            // Init can run more than once; the old box's handlers are removed so its events are
            // not raised twice.
            if (_pictureBox != null)
            {
                UnregisterFromPictureBoxEvents(_pictureBox);
            }

            _pictureBox = control;
            _playerType = playerType;

            if (_player != null)
            {
                _player.ExecuteFunction(enmVPFuncID.vpfExit);
            }

            _player = new TORLATIX.Tech.Multimedia.clsVideoPlayback();
            // Reports the engine selected by default; the requested playerType only takes effect
            // when a file is opened.
            MonitoringConnector.VideoPlayerInfo(_player.CurrentPlayerType.ToString());

            _videoDispatcher = new VideoSetPositionDispatcher(_player, this);

            // First argument is RenderingControlHandle i.e. the HWND of the WinForms container control
            // Second is the path of elecard player, if it has been supplied

            string ctorArg = GetVideoPlayerInitArgument(control, playerType, elecardPath);

            // second parameter is unused, initial player type is determined within player code by checking the application settings
            var retCode = _player.ExecuteFunction(enmVPFuncID.vpfInit, ctorArg);

            if (retCode != enmRetCodes.vprcOk)
            {
                return false;
            }
            // Handlers are only attached when initialization succeeds.
            RegisterForPictureBoxEvents(_pictureBox);
            return true;
        }

        private void RegisterForPictureBoxEvents(PictureBox pictureBox)
        {
            pictureBox.MouseDown += OnPictureBoxClick;
            pictureBox.MouseMove += OnPictureBoxMouseMove;
            ((PictureBoxWithDoubleClick)pictureBox).DoubleClick += OnPictureBoxDoubleClick;
        }

        private void UnregisterFromPictureBoxEvents(PictureBox pictureBox)
        {
            pictureBox.MouseDown -= OnPictureBoxClick;
            pictureBox.MouseMove -= OnPictureBoxMouseMove;
            ((PictureBoxWithDoubleClick)pictureBox).DoubleClick -= OnPictureBoxDoubleClick;
        }

        private void OnPictureBoxMouseMove(object sender, MouseEventArgs e)
        {
            VideoMouseMoved?.Invoke(this, EventArgs.Empty);
        }

        private string GetVideoPlayerInitArgument(System.Windows.Forms.Control renderingControl, enmVPPlayerType? playerType, string elecardPath)
        {
            StringBuilder sb = new StringBuilder();
            // Reading Handle creates the control's window if it does not exist yet. The argument
            // is "hwnd" or "hwnd;elecardPath", for example "1234;C:\Elecard".
            sb.Append(renderingControl.Handle.ToString());

            if (elecardPath != null)
            {
                sb.AppendFormat(";{0}", elecardPath);
            }

            return sb.ToString();
        }

        private void OnPictureBoxClick(object sender, MouseEventArgs e)
        {
            VideoClicked?.Invoke(this, EventArgs.Empty);
        }

        private void OnPictureBoxDoubleClick(object sender, EventArgs e)
        {
            VideoDoubleClicked?.Invoke(this, EventArgs.Empty);
        }

        public VideoLoadResultType OpenFile(string path)
        {
            ThrowIfDisposed();
            enmRetCodes result = enmRetCodes.vprcOk;
            // With no type chosen, vptUnknow is passed and the engine picks for itself.
            if (_playerType != null)
            {
                result = _player.OpenMediaFile(path, _playerType.Value);
            }
            else
            {
                result = _player.OpenMediaFile(path, enmVPPlayerType.vptUnknow);
            }

            // State is refreshed from the engine even when opening fails, so listeners see Error
            // or Closed.
            _state = GetInternalPlayerState();
            EnsureStateChangedIsRaised();
            if (result != enmRetCodes.vprcOk)
            {
                if (result == enmRetCodes.vprcFileNotFound)
                {
                    return VideoLoadResultType.FileNotFound;
                }
                else if (result == enmRetCodes.vprcCodecNotSupported)
                {
                    return VideoLoadResultType.FileNotSupported;
                }
                return VideoLoadResultType.OtherError;
            }
            // Set only on success; after a failed open IsOpened stays false.
            _isMediaOpened = true;
            return VideoLoadResultType.Success;
        }

        public bool IsPlaying
        {
            get
            {
                ThrowIfDisposed();
                return _state == VideoState.Playing || _state == VideoState.PlayingBackwards;
            }
        }

        public bool IsOpened
        {
            get
            {
                return _isMediaOpened;
            }
        }

        public TimeSpan MediaPosition
        {
            get
            {
                ThrowIfDisposed();
                if (_player == null)
                {
                    return TimeSpan.Zero;
                }

                object ret = _player.GetValue(enmVPFuncID.vpfGetMediaPosition);

                double seconds;
                if (ret is double)
                {
                    seconds = (double)ret;
                }
                else
                {
                    return TimeSpan.Zero;
                }

                TimeSpan position = TimeSpan.FromSeconds(seconds);
                TimeSpan duration = TotalLength;
                // Clamped to the length, because the engine can report a little past the end.
                return position > duration ? duration : position;
            }
        }

        private void OnVideoPositionChanged(object sender, TimeSpan position)
        {
            if (_isDisposed)
            {
                return;
            }

            VideoPositionChanged?.Invoke(this, position);

            // Ensure restart when endReached. Elecards player seems always to restart where GraphEdit stays at end position.
            if (TotalLength == position)
            {
                Stop();
            }
        }

        /// <summary>
        /// Gets the total playing time of the video.
        /// </summary>
        public TimeSpan TotalLength
        {
            get
            {
                ThrowIfDisposed();
                if (_player == null)
                {
                    return TimeSpan.Zero;
                }

                object ret = _player.GetValue(enmVPFuncID.vpfGetMediaLength);
                if (ret is double)
                {
                    double seconds = (double)ret;
                    return TimeSpan.FromSeconds(seconds);
                }
                else
                {
                    return TimeSpan.Zero;
                }
            }
        }

        public VideoState State
        {
            get
            {
                return _state;
            }
        }

        private VideoState GetInternalPlayerState()
        {
            object result = _player.GetValue(enmVPFuncID.vpfGetGraphState);
            if (result == null)
            {
                return VideoState.Error;
            }


            switch ((enmVPGraphState)result)
            {
                case (enmVPGraphState.vpgsStarted):
                    {
                        // PlaybackRate returns the absolute value, so this check is never true;
                        // reverse play is tracked through _state instead.
                        if (PlaybackRate < 0)
                        {
                            return VideoState.PlayingBackwards;
                        }
                        return VideoState.Playing;
                    }

                case (enmVPGraphState.vpgsStopped):
                    {
                        return VideoState.Stopped;
                    }
                case (enmVPGraphState.vpgsPaused):
                    {
                        return VideoState.Paused;
                    }
                case (enmVPGraphState.vpgsError):
                    {
                        return VideoState.Error;
                    }
                default:
                    {
                        return VideoState.Closed;
                    }
            }
        }

        private void EnsureStateChangedIsRaised()
        {
            VideoState currentState = State;
            // Listeners are only notified on a real change; the first call passes null as the
            // previous state.
            if (_previousState == currentState)
            {
                return;
            }

            VideoStateChanged?.Invoke(this, new VideoStateChangedEventArgs(_previousState, currentState));
            _previousState = currentState;
        }

        public void Close()
        {
            ThrowIfDisposed();
            _state = VideoState.Closed;
            _player.ExecuteFunction(enmVPFuncID.vpfClose);
            _isMediaOpened = false;
            EnsureStateChangedIsRaised();
        }

        public void TogglePlaying()
        {
            if (IsPlaying)
            {
                Pause();
                return;
            }

            // With no earlier pause on record, resuming means forward play.
            if (!_stateBeforePausing.HasValue)
            {
                // Player was never paused before, and is not playing right now, so we just play if anything
                Play();
                return;
            }

            // Player was playing previously, so we will resume
            if (_stateBeforePausing.Value == VideoState.PlayingBackwards)
            {
                PlayReverse();
                return;
            }
            Play();
        }

        public void Pause()
        {
            ThrowIfDisposed();
            // Remembered so TogglePlaying resumes in the same direction; pausing twice records
            // Paused.
            _stateBeforePausing = _state;
            _state = VideoState.Paused;
            _player.ExecuteFunction(enmVPFuncID.vpfPause);
            EnsureStateChangedIsRaised();
        }

        public void Play()
        {
            ThrowIfDisposed();
            // Deferred until a pending seek has been applied, so playback starts from the
            // requested position.
            _videoDispatcher.ScheduleActionToExecuteAfterPositionIsSet(() =>
            {
                // The stored rate is always positive, so it is applied again before every play in
                // case reverse play left it negative.
                SetPlaybackRateInternal(_currentPlaybackRate);
                _state = VideoState.Playing;
                _player.ExecuteFunction(enmVPFuncID.vpfPlay);
                EnsureStateChangedIsRaised();
            });
        }

        public void PlayReverse()
        {
            ThrowIfDisposed();
            _videoDispatcher.ScheduleActionToExecuteAfterPositionIsSet(() =>
            {
                // Reverse play means the same speed with a negative sign; for example rate 2 is
                // sent as -2.
                SetPlaybackRateInternal(-_currentPlaybackRate);
                _state = VideoState.PlayingBackwards;
                _player.ExecuteFunction(enmVPFuncID.vpfPlay);
                EnsureStateChangedIsRaised();
            });
        }

        public void Stop()
        {
            ThrowIfDisposed();
            _state = VideoState.Stopped;
            _player.ExecuteFunction(enmVPFuncID.vpfStop);
            EnsureStateChangedIsRaised();
        }

        public void SetVideoPosition(TimeSpan position)
        {
            ThrowIfDisposed();
            _videoDispatcher.DispatchSetPosition(position);
            // The position event follows at once, so the UI updates without waiting for the next
            // poll.
            _videoPositionEventSource.UpdatePosition(position);
        }

        public void SetPlaybackRate(double playbackRate)
        {
            ThrowIfDisposed();
            // Zero and negative rates are rejected; direction is only set through Play and
            // PlayReverse.
            if (playbackRate <= 0)
            {
                throw new InvalidOperationException(Translation.Msg(nameof(TorlatixVideoPlayer), "MsgInvalidPlaybackRate", "Cannot set playback rate to value lower than 0, to play backwards call PlayReverse"));
            }
            _currentPlaybackRate = playbackRate;

            // Speed changes while running backwards keep the direction, so the sign is applied
            // again.
            if (State == VideoState.PlayingBackwards)
            {
                // when playing backwards we keep track of the actual speed, but apply the negative playback rate since it is required by the player
                SetPlaybackRateInternal(-playbackRate);
            }
            else
            {
                SetPlaybackRateInternal(playbackRate);
            }

        }

        private void SetPlaybackRateInternal(double playbackRate)
        {
            _player.SetValue(enmVPFuncID.vpfSetPlayingPeriod, playbackRate);
        }

        public double PlaybackRate
        {
            get
            {
                ThrowIfDisposed();
                object result = _player.GetValue(enmVPFuncID.vpfGetPlayingPeriod);
                if (result is double)
                {
                    // The absolute value is returned so callers never see the negative internal
                    // rate; if the engine gives no number, 1 is returned.
                    return Math.Abs((double)result);
                }
                return 1;
            }
        }

        public void ShowProperties()
        {
            ThrowIfDisposed();
            _player.ExecuteFunction(enmVPFuncID.vpfShowProperties, "");
        }

        public void UpdateVideoSizeToControlSize()
        {
            ThrowIfDisposed();
            _player.ExecuteFunction(enmVPFuncID.vpfUpdateVideoSize);
        }

        public bool PauseNeedsUpdateVideoSize
        {
            get
            {
                // Casts directly: throws if the engine returns something that is not a bool.
                return (bool)_player.GetValue(enmVPFuncID.vpfpPauseNeedsUpdateVideoSize);
            }
        }

        public bool UnlockLicense()
        {
            ThrowIfDisposed();
            enmRetCodes result = _player.ExecuteFunction(enmVPFuncID.vpfUnlockLicense);

            return result == enmRetCodes.vprcOk;
        }

        public Bitmap GetFrame()
        {
            object frame = _player.GetValue(enmVPFuncID.vpfGetFrame);
            if (frame != null)
            {
                return (Bitmap)frame;
            }
            return null;
        }

        public bool GrabPicture(string targetFilePath)
        {
            ThrowIfDisposed();
            try
            {
                // Engine exceptions are shown to the user through ProgressNotification and
                // reported as false, so callers see no exception.
                return _player.ExecuteFunction(enmVPFuncID.vpfGrabPicture, targetFilePath) == enmRetCodes.vprcOk;
            }
            catch (Exception ex)
            {
                TORLATIX.Core.ProgressNotification.ProgressException(this, new TORLATIXGeneralException(Translation.Msg(CLASS_NAME, "PhotoFromPlaybackVideo_ErrGrab", "Taking photo from video playback failed"), ex));
                return false;
            }
        }

        public void RedrawCurrentFrame()
        {
            ThrowIfDisposed();

            // While playing, frames refresh on their own.
            if (IsPlaying)
            {
                return;
            }

            var savedPosition = this.MediaPosition;
            // Setting the same position again makes a paused engine render that frame.
            this.SetVideoPosition(savedPosition);

            // When position is 0 seconds. changing position does not render picture.
            // When current position is 0 seconds the best way is to start playing, stop and set position to 0 second.
            if (savedPosition == TimeSpan.Zero)
            {
                // A short play then pause makes the engine render something at position 0; the
                // seek afterwards returns it to the start.
                _player.ExecuteFunction(enmVPFuncID.vpfPlay);
                _player.ExecuteFunction(enmVPFuncID.vpfPause);
                this.SetVideoPosition(savedPosition);
            }
        }

        private void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(nameof(TorlatixVideoPlayer));
            }
        }

        public void Dispose()
        {
            ThrowIfDisposed();
            IclsVideoPlayback p = _player;
            
            if (_pictureBox != null)
            {
                UnregisterFromPictureBoxEvents(_pictureBox);
            }

            // Read before the player is released; this needs _pictureBox, so Dispose throws if
            // Init never ran.
            var currentPlayerType = p.CurrentPlayerType;
            var isVisible = _pictureBox.Visible;
            // elecard player is crashed and most likely released for some reason. No explanation, how can it be.
            // One explanation only - definetely disposing of video playback object just right now is not correct
            if (currentPlayerType == enmVPPlayerType.vptElecard && !isVisible)
            {
                // Elecard with a hidden picture box exits on a worker thread and Dispose does not
                // wait for it; the comment above records crashes when it exits inline.
                Task.Run(() =>
                {
                    p.ExecuteFunction(enmVPFuncID.vpfExit);
                });
            }
            else
            {
                p.ExecuteFunction(enmVPFuncID.vpfExit);
            }

            _videoPositionEventSource.VideoPositionChanged -= OnVideoPositionChanged; // otherwise if position timer still ticks, it might raise the event reading the position of the disposed player
            _videoPositionEventSource.Dispose();

            // Cleared only after exit is requested, so position and length getters return zero
            // instead of calling a released engine.
            this._player = null;
            _isDisposed = true;
        }

        public enmVPPlayerType? CurrentPlayerType
        {
            get
            {
                ThrowIfDisposed();
                return _player.CurrentPlayerType;
            }
        }

        public enmVPPlayerType? ApplicationPlayerType
        {
            get
            {
                ThrowIfDisposed();
                return _player.ApplicationPlayerType;
            }
            set
            {
                ThrowIfDisposed();
                // Null becomes the enum's default value.
                _player.ApplicationPlayerType = value.GetValueOrDefault();
            }
        }


        /// <summary>
        /// Lists the engines whose enable flags are set, in the fixed order Elecard, DirectShow,
        /// GStreamer, VLC.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<enmVPPlayerType> GetAvailablePlayers()
        {
            var players = new System.Collections.Generic.List<enmVPPlayerType>();
            if (TORLATIX.Tech.Multimedia.clsVideoPlayback.EnablePlayerElecard)
            {
                players.Add(enmVPPlayerType.vptElecard);
            }
            if (TORLATIX.Tech.Multimedia.clsVideoPlayback.EnablePlayerDirectShow)
            {
                players.Add(enmVPPlayerType.vptDirectShow);
            }
            if (TORLATIX.Tech.Multimedia.clsVideoPlayback.EnablePlayerGStreamer)
            {
                players.Add(enmVPPlayerType.vptGStreamer);
            }
            // usually not enabled
            if (TORLATIX.Tech.Multimedia.clsVideoPlayback.EnablePlayerVLC)
            {
               players.Add(enmVPPlayerType.vptVLC);
            }
            return players;
        }
    }
}
