/*
 * Wraps a LibVLC media player behind numeric function ids. ExecuteFunction maps ids to initialize,
 * uninitialize, play, pause, stop and seek, and returns enmRetCodes instead of throwing. GetValue
 * and SetValue read the playback time and seek for ranges of ids. The LibVLC instance is created
 * on the first initialization and kept until Dispose, while the MediaPlayer and its Media come and
 * go with VP_SIFINIT and VP_SIFUNINIT. IsInitialized only means that a MediaPlayer exists.
 */
using System;
using LibVLCSharp.Shared;
using Microsoft.Extensions.Logging;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Spirallo2.Features
{
    public class VideoPlayerFeature : Interfaces.IVideoPlayerFeature, IVideoPlayer, IDisposable
    {
        /// <summary>
        /// Created lazily by InitializeMediaPlayer and reused across later initializations; only
        /// Dispose frees it.
        /// </summary>
        private LibVLC _vlc;
        /// <summary>
        /// Null means not initialized; every property and command checks it through IsInitialized.
        /// </summary>
        private MediaPlayer _mediaPlayer;
        private bool _disposed;
        private readonly ILogger<VideoPlayerFeature> _logger;
        #region Properties
        public bool IsInitialized => _mediaPlayer != null;
        public bool IsPlaying => IsInitialized && _mediaPlayer.IsPlaying;
        public bool IsMediaLoaded => IsInitialized && _mediaPlayer.Media != null;
        public int AudioTrackCount => IsInitialized ? _mediaPlayer.AudioTrackCount : 0;
        #endregion

        #region Implementation of IVideoPlayer
        /// <summary>
        /// gibt das Objekt zurück, dem der Hwnd-Wert des Player zugewiesen ist (meist ein Window- oder Panel-Objekt
        /// </summary>
        public IntPtr hWndVideo
        {
            // Without a player the getter reports IntPtr.Zero and the setter does nothing, so a
            // handle set before VP_SIFINIT is not stored.
            get => _mediaPlayer?.Hwnd ?? IntPtr.Zero;
            set
            {
                if (_mediaPlayer != null)
                    _mediaPlayer.Hwnd = value;
            }
        }
        /// <summary>
        /// gibt die Art der Initialisierung des Players zurück (15= SIF, 22 = IEFI, -1= nicht initialisiert
        /// </summary>
        public int UsedRenderer => -1;

        public VideoPlayerFeature(ILogger<VideoPlayerFeature> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// diese Prozedur führt eine Operation auseien, die in der vxOperating_IDs definiert ist
        /// z.B. 
        /// Rückgabewert: -1..10
        /// 0= alles OK, 3= Falscher Parameter, 8= (ungültige Operation, 6= ungültiger Objekt-Typ (NULL-Value)
        /// 1= unspedifischer Fehler
        /// zugehörige Operations-IDs:
        /// VP_SIFINIT(1): verlangt Panel-Handle in der Variable window_handle
        /// 
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="parameters"></param>
        /// <returns>
        /// 
        /// </returns>
        public enmRetCodes ExecuteFunction(enmVPFuncID funcID, string parameters)
        {
            // Before VP_SIFINIT, every other id, unknown ones included, gets RET_NULL_VALUE rather
            // than RET_INVALID_OPERATION.
            if (!IsInitialized && funcID != enmVPFuncID.VP_SIFINIT)
                return enmRetCodes.RET_NULL_VALUE;
            switch (funcID)
            {
                // Here the parameters string is the video file path. An empty path gives
                // RET_INVALID_PARAM and any other exception gives RET_UNKNOWN_FAILURE. If a player
                // already exists, the path is ignored and RET_OK is returned.
                case enmVPFuncID.VP_SIFINIT:
                    try
                    {
                        InitializeMediaPlayer(parameters);
                    }
                    catch (ArgumentException)
                    {
                        return enmRetCodes.RET_INVALID_PARAM;
                    }
                    catch (Exception)
                    {
                        return enmRetCodes.RET_UNKNOWN_FAILURE;
                    }
                    return enmRetCodes.RET_OK;

                case enmVPFuncID.VP_SIFUNINIT:
                    UnInitializeMediaPlayer();
                    return enmRetCodes.RET_OK;
                // Play and pause both go through RunVideo, which chooses what to do from the
                // current player state.
                case enmVPFuncID.VP_PLAY:
                    RunVideo(true, parameters);
                    return enmRetCodes.RET_OK;

                case enmVPFuncID.VP_PAUSE:
                    RunVideo(false, parameters);
                    return enmRetCodes.RET_OK;

                case enmVPFuncID.VP_STOP:
                    StopVideo();
                    return enmRetCodes.RET_OK;
                // The guard above ensures a player exists. The parameter is a time in milliseconds
                // parsed with the current culture, so "1500" seeks to 1.5 s; text that does not
                // parse gives RET_INVALID_PARAM.
                case var seekId when IsSeekFunction(seekId):
                    if (double.TryParse(parameters, out double time))
                    {
                        _mediaPlayer.SeekTo(TimeSpan.FromMilliseconds(time));
                        return enmRetCodes.RET_OK;
                    }
                    else
                    {
                        return enmRetCodes.RET_INVALID_PARAM;
                    }
                default:
                    return enmRetCodes.RET_INVALID_OPERATION;
            }
        }

        /// <summary>
        /// Seek ids are recognised by numeric value alone: 0, 3 to 6, 10 to 15 and 1000 to 1009
        /// inclusive, so 12 counts as a seek and 7 does not.
        /// </summary>
        private static bool IsSeekFunction(enmVPFuncID funcID)
        {
            var id = (int)funcID;
            return id == 0
                || (id >= 3 && id <= 6)
                || (id >= 10 && id <= 15)
                || (id >= 1000 && id <= 1009);
        }

        /// <summary>
        /// Erstellt den Mediaplayer für die Videodatei videoFilePath. NUR die Instanz wird initialisiert, die Bilder selbst werden erst nach dem
        /// Aufruf von VP_PLAY geladen und (wenn kein HWND angegeben ist) im Windows-MediaPlayer angezeigt.
        /// </summary>
        /// <param name="videoFilePath"></param>
        /// <returns></returns>
        public MediaPlayer InitializeMediaPlayer(string videoFilePath)
        {
            // An existing player is returned unchanged, and videoFilePath is then neither checked
            // nor loaded.
            if (!IsInitialized)
            {
                if (string.IsNullOrEmpty(videoFilePath))
                {
                    throw new ArgumentException("Video file path cannot be null or empty.", nameof(videoFilePath));
                }

                if (_vlc == null)
                {
                    _vlc = new LibVLC();
                }

                // The media is built from a local file path and attached but not played;
                // EnableMouseInput is set to false.
                _mediaPlayer = new MediaPlayer(new Media(_vlc, videoFilePath, FromType.FromPath))
                {
                    EnableMouseInput = false
                };
            }
            return _mediaPlayer;
        }

        /// <summary>
        /// Läd das Video videoFilePath in den VideoPlayer, sofern ein anderes MediaPlayer-Objekt vorhanden ist
        /// </summary>
        /// <param name="videoFilePath"></param>
        public void LoadVideo(string videoFilePath)
        {
            // Needs an existing player and throws ArgumentException, not
            // InvalidOperationException, when there is none.
            if (!IsInitialized)
            {
                throw new ArgumentException("Initialize the media player first.");
            }
            if (string.IsNullOrEmpty(videoFilePath))
            {
                throw new ArgumentException("Video file path cannot be null or empty.", nameof(videoFilePath));
            }
            _mediaPlayer.Media = new Media(_vlc, videoFilePath, FromType.FromPath);
        }

        // ReSharper disable once MemberCanBePrivate.Global
        /// <summary>
        /// gibt (wenn initialisiert) MediaPlayer-Objekt zurück
        /// </summary>
        /// <returns></returns>
        public MediaPlayer GetMediaPlayer()
        {
            return IsInitialized ? _mediaPlayer : null;
        }
        /// <summary>
        /// Gibt das Video frei
        /// </summary>

        private void RunVideo(bool play, string? parameter)
        {
            if (!IsInitialized)
            {
                return;
            }
            // Playing, Opening and Buffering react only to pause; Stopped, Ended and
            // NothingSpecial react only to play; Paused resumes on play; Error is only logged; any
            // other state does nothing.
            switch (_mediaPlayer.State)
            {
                case VLCState.Playing:
                case VLCState.Opening:
                case VLCState.Buffering:
                    if (!play)
                    {
                        // Pause() toggles, so it is called only in a running state, where it can
                        // only pause.
                        _mediaPlayer.Pause();
                    }
                    break;
                case VLCState.Stopped:
                case VLCState.Ended:
                case VLCState.NothingSpecial:
                    if (play)
                    {
                        _mediaPlayer.Play();
                    }
                    break;
                case VLCState.Paused:
                    if (play)
                    {
                        // Resuming from pause continues playback at the paused position.
                        _mediaPlayer.SetPause(false);
                    }
                    break;
                case VLCState.Error:
                    _logger.LogError("Cannot run video: media player is in error state.");
                    break;
            }
        }
        /***************************************************************************/
        /// <summary>
        /// Stoppt die Wiedergabe
        /// </summary>
        public void StopVideo()
        {
            // Only a playing player is stopped; a paused one stays paused, because IsPlaying is
            // false while paused.
            if (IsInitialized && _mediaPlayer.IsPlaying)
            {
                _mediaPlayer.Stop();
            }
        }

        /***************************************************************************/
        /// <summary>
        /// Gibt die Instanz des MediaPlayer-Objekts wieder frei
        /// </summary>
        public void UnInitializeMediaPlayer()
        {
            // The media is stopped and disposed first, then the player; the LibVLC instance stays
            // for the next VP_SIFINIT.
            UnLoadMedia();
            _mediaPlayer?.Dispose();
            _mediaPlayer = null;
        }

        public void UnLoadMedia()
        {
            // Playback stops before the Media is disposed and detached; afterwards IsMediaLoaded
            // is false.
            if (_mediaPlayer?.Media != null)
            {
                _mediaPlayer.Stop();
                _mediaPlayer.Media.Dispose();
                _mediaPlayer.Media = null;
            }
        }
        /***************************************************************************/
        /// <summary>
        /// Liest Videoeigenschaften aus und gibt diese zurück
        /// </summary>
        /// <returns></returns>
        public object GetValue(enmVPFuncID funcID)
        {
            switch (funcID)
            {
                // Ids 2000 to 2011 all return the same value, MediaPlayer.Time, the playback time
                // in milliseconds; any other id gives RET_INVALID_OPERATION. The result is boxed
                // as object, so callers must check whether they got a number or an enmRetCodes.
                case var getId when (int)getId >= 2000 && (int)getId <= 2011:
                    if (IsInitialized)
                    {
                        return _mediaPlayer.Time;
                    }
                    else
                    {
                        return enmRetCodes.RET_NULL_VALUE;
                    }
            }
            return enmRetCodes.RET_INVALID_OPERATION;
        }

        /// <summary>
        /// Setzt Videoeigenschaften
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="o"></param>
        public void SetValue(enmVPFuncID funcID, object o)
        {
            switch (funcID)
            {
                // Ids 1000 to 1009 seek. The value must be a boxed double of milliseconds, so a
                // boxed int or a string is ignored without error.
                case var setId when (int)setId >= 1000 && (int)setId <= 1009:
                    if (IsInitialized && o is double t)
                    {
                        _mediaPlayer.SeekTo(TimeSpan.FromMilliseconds(t));
                    }
                    break;
            }
        }
        /***************************************************************************/
        public void ReadLogSettings()
        {

        }
        #endregion
        /// <summary>
        /// Frees the player first and then the LibVLC instance; repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;

            if (IsInitialized)
            {
                UnInitializeMediaPlayer();
            }
            _vlc?.Dispose();
            _vlc = null;
            _disposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
