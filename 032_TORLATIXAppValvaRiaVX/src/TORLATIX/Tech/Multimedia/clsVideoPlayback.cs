// Stand-in for the multi-engine video playback component (Elecard, DirectShow, GStreamer, VLC engines): every engine
// plays over the served LibVLCSharp (Debian's libvlc), drawing into the window of the control given at Init.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using LibVLCSharp.Shared;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.Tech.Multimedia
{
	public class clsVideoPlayback : IclsVideoPlayback
	{
		/// <summary>Engines offered for choice; they all play through libvlc here.</summary>
		public static bool EnablePlayerElecard { get; set; }
		public static bool EnablePlayerDirectShow { get; set; }
		public static bool EnablePlayerGStreamer { get; set; }
		public static bool EnablePlayerVLC { get; set; } = true;

		private LibVLC _vlc;
		private MediaPlayer _mediaPlayer;
		private double _playbackRate = 1;
		private long? _pendingTimeMs;

		public enmVPPlayerType CurrentPlayerType => enmVPPlayerType.VLC;

		public enmVPPlayerType ApplicationPlayerType { get; set; } = enmVPPlayerType.VLC;

		public enmRetCodes ExecuteFunction(enmVPFuncID funcID) => ExecuteFunction(funcID, null);

		public enmRetCodes ExecuteFunction(enmVPFuncID funcID, string parameters)
		{
			if (funcID == enmVPFuncID.Init)
				return Init(parameters);
			if (_mediaPlayer == null)
				return enmRetCodes.ErrNotInitialized;

			switch (funcID)
			{
				case enmVPFuncID.UnInit:
					CloseMedia();
					_mediaPlayer.Dispose();
					_mediaPlayer = null;
					_vlc.Dispose();
					_vlc = null;
					return enmRetCodes.OK;
				case enmVPFuncID.CloseMediaFile:
					CloseMedia();
					return enmRetCodes.OK;
				case enmVPFuncID.Run:
					if (_mediaPlayer.Media == null)
						return enmRetCodes.ErrFunctionNotAllowed;
					if (_mediaPlayer.State == VLCState.Paused)
					{
						_mediaPlayer.SetPause(false);
						return enmRetCodes.OK;
					}
					return _mediaPlayer.Play() ? enmRetCodes.OK : enmRetCodes.ErrUnspecified;
				case enmVPFuncID.Pause:
					_mediaPlayer.SetPause(true);
					return enmRetCodes.OK;
				case enmVPFuncID.Stop:
					_mediaPlayer.Stop();
					return enmRetCodes.OK;
				case enmVPFuncID.UpdateVideoSize:
				case enmVPFuncID.UpdateVideoPos:
					// libvlc scales the picture to its window itself.
					return enmRetCodes.OK;
				case enmVPFuncID.GrabPicture:
					if (_mediaPlayer.Media == null || string.IsNullOrEmpty(parameters))
						return enmRetCodes.ErrFunctionNotAllowed;
					return _mediaPlayer.TakeSnapshot(0, parameters, 0, 0) && File.Exists(parameters) ? enmRetCodes.OK : enmRetCodes.E_GRAB_PIC;
				default:
					// No engine licence to unlock, no property page, graph or spheric view here.
					return enmRetCodes.ErrFunctionNotSupported;
			}
		}

		/// <summary>parameters: the window handle of the rendering control, optionally followed by ";" and the Elecard folder (unused).</summary>
		private enmRetCodes Init(string parameters)
		{
			if (!long.TryParse((parameters ?? string.Empty).Split(';')[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out long handle))
				return enmRetCodes.ErrInvalidParameter;
			if (_mediaPlayer == null)
			{
				LibVLCSharp.Shared.Core.Initialize();
				_vlc = new LibVLC();
				_mediaPlayer = new MediaPlayer(_vlc) { EnableMouseInput = false, EnableKeyInput = false };
				// libvlc's event thread must not call back into the player: the seek runs on a pool thread.
				_mediaPlayer.Playing += (s, e) => System.Threading.ThreadPool.QueueUserWorkItem(_ => ApplyPendingTime());
			}
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				_mediaPlayer.XWindow = (uint)handle;
			else
				_mediaPlayer.Hwnd = new IntPtr(handle);
			return enmRetCodes.OK;
		}

		public enmRetCodes OpenMediaFile(string filePath, enmVPPlayerType filePlayerType = enmVPPlayerType.none)
		{
			if (_mediaPlayer == null)
				return enmRetCodes.ErrNotInitialized;
			if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
				return enmRetCodes.vprcFileNotFound;

			CloseMedia();
			var media = new Media(_vlc, filePath, FromType.FromPath);
			var parsed = media.Parse(MediaParseOptions.ParseLocal, 5000).GetAwaiter().GetResult();
			if (parsed != MediaParsedStatus.Done || media.Duration <= 0)
			{
				media.Dispose();
				return enmRetCodes.vprcCodecNotSupported;
			}
			_mediaPlayer.Media = media;
			return enmRetCodes.OK;
		}

		private void CloseMedia()
		{
			var media = _mediaPlayer.Media;
			if (media == null)
				return;
			_mediaPlayer.Stop();
			_mediaPlayer.Media = null;
			media.Dispose();
			_pendingTimeMs = null;
		}

		/// <summary>A position set while stopped is taken up when playing starts (libvlc seeks only a playing or paused media).</summary>
		private void ApplyPendingTime()
		{
			var time = _pendingTimeMs;
			_pendingTimeMs = null;
			var player = _mediaPlayer;
			if (time.HasValue && player != null)
				player.Time = time.Value;
		}

		public object GetValue(enmVPFuncID funcID)
		{
			if (_mediaPlayer == null)
				return null;
			switch (funcID)
			{
				case enmVPFuncID.GetDStreamPos:
					return (_pendingTimeMs ?? Math.Max(0, _mediaPlayer.Time)) / 1000.0;
				case enmVPFuncID.GetDStreamDuration:
					return _mediaPlayer.Media == null ? 0.0 : Math.Max(0, _mediaPlayer.Media.Duration) / 1000.0;
				case enmVPFuncID.GetDPlaybackRate:
					return _playbackRate;
				case enmVPFuncID.GetLGraphState:
					return GraphState();
				case enmVPFuncID.GetBIsInitialized:
					return true;
				case enmVPFuncID.GetBIsStreamLoaded:
					return _mediaPlayer.Media != null;
				case enmVPFuncID.GetAFilename:
					return _mediaPlayer.Media == null ? null : new Uri(_mediaPlayer.Media.Mrl).LocalPath;
				case enmVPFuncID.GetBPauseNeedsUpdateVideoSize:
					return false;
				case enmVPFuncID.GetBmpImageData:
					return GetFrame();
				default:
					return null;
			}
		}

		private enmVPGraphState GraphState()
		{
			if (_mediaPlayer.Media == null)
				return enmVPGraphState.NONE;
			switch (_mediaPlayer.State)
			{
				case VLCState.Opening:
				case VLCState.Buffering:
				case VLCState.Playing:
					return enmVPGraphState.RUNNING;
				case VLCState.Paused:
					return enmVPGraphState.PAUSED;
				case VLCState.Error:
					return enmVPGraphState.ERROR;
				default:
					return enmVPGraphState.STOPPED;
			}
		}

		/// <summary>The shown frame (a snapshot through a temporary file); null when nothing is shown.</summary>
		private Bitmap GetFrame()
		{
			if (_mediaPlayer.Media == null || _mediaPlayer.State == VLCState.Stopped || _mediaPlayer.State == VLCState.NothingSpecial)
				return null;
			string file = Path.Combine(Path.GetTempPath(), "vx-frame-" + Guid.NewGuid().ToString("N") + ".png");
			try
			{
				if (!_mediaPlayer.TakeSnapshot(0, file, 0, 0) || !File.Exists(file))
					return null;
				using (var image = Image.FromFile(file))
					return new Bitmap(image);
			}
			finally
			{
				if (File.Exists(file))
					File.Delete(file);
			}
		}

		public void SetValue(enmVPFuncID funcID, object o)
		{
			if (_mediaPlayer == null)
				return;
			switch (funcID)
			{
				case enmVPFuncID.SetDPlaybackRate:
					// libvlc plays forward only: a negative (reverse) rate plays forward at its size.
					_playbackRate = Convert.ToDouble(o, CultureInfo.InvariantCulture);
					_mediaPlayer.SetRate((float)Math.Abs(_playbackRate));
					break;
				case enmVPFuncID.SetDStreamPos:
					long ms = (long)(Convert.ToDouble(o, CultureInfo.InvariantCulture) * 1000);
					if (_mediaPlayer.State == VLCState.Playing || _mediaPlayer.State == VLCState.Paused)
						_mediaPlayer.Time = ms;
					else
						_pendingTimeMs = ms;
					break;
				case enmVPFuncID.SetLVolume:
					_mediaPlayer.Volume = Convert.ToInt32(o, CultureInfo.InvariantCulture);
					break;
			}
		}

		public void PresetElecardPath(string pathToElecard)
		{
			// No Elecard engine here.
		}
	}
}
