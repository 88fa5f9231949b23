// Stand-in for ValvaRia.Gstreamer.StreamRecorder: a grabber without a camera that keeps device, live and record state, record timing and the text/bitmap overlay.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using TORLATIX.Core.Logs;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Gstreamer.StreamRecorder
{
    /// <summary>
    /// Follows the grabber call order (Init, StartDevice, StartLiveVideo, StartRecord, Pause/Resume,
    /// StopRecord, StopDevice, Close) and answers as a device that receives no frames.
    /// </summary>
    public class GstreamerRecorder : IBasicVideoGrabber
    {
        private const int OverlayCols = 40;
        private const int OverlayRows = 16;

        private static GstreamerRecorderOptions? _preInitializedOptions;

        private readonly GstreamerRecorderOptions _options;
        private readonly ILogger _logger;
        private readonly Action<string>? _diagnostics;
        private readonly bool _diagnosticsEnabled;
        private readonly Stopwatch _recordWatch = new Stopwatch();
        private readonly char[,] _overlayText = new char[OverlayCols, OverlayRows];
        private enmGrabberStates _state;
        private byte[]? _overlayBitmap;

        public GstreamerRecorder(GstreamerRecorderOptions options, ILogger logger)
            : this(options, logger, null, false)
        {
        }

        public GstreamerRecorder(GstreamerRecorderOptions options, ILogger logger, Action<string>? diagnostics, bool diagnosticsEnabled)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _diagnostics = diagnostics;
            _diagnosticsEnabled = diagnosticsEnabled;
            ovlCls();
        }

        /// <summary>
        /// Checks the stream options once before the first recorder is made.
        /// </summary>
        public static void PreInitialize(GstreamerRecorderOptions options)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));
            if (string.IsNullOrWhiteSpace(options.Address) || options.Port < 1 || options.Port > 65535)
                throw new ArgumentException($"Invalid stream address {options.Address}:{options.Port}.", nameof(options));
            _preInitializedOptions = options.Clone();
        }

        public static bool IsPreInitialized => _preInitializedOptions != null;

        public string DeviceName { get; set; } = "GStreamer";
        public bool AutoStopDevice { get; set; }
        public enmGrabberStates State => _state;
        public bool DeviceRemoved => false;
        public IntPtr HWndVideo { get; private set; }

        private bool Has(enmGrabberStates flag) => (_state & flag) == flag;

        public enmRetCodes Init(IntPtr hwnd)
        {
            HWndVideo = hwnd;
            _state = enmGrabberStates.DeviceValid | enmGrabberStates.Initialized;
            _logger.Info("Recorder initialized for {0}:{1}", _options.Address, _options.Port);
            return enmRetCodes.NoError;
        }

        public void Close()
        {
            _recordWatch.Reset();
            _state = enmGrabberStates.None;
            HWndVideo = IntPtr.Zero;
        }

        public enmRetCodes StartDevice()
        {
            if (!Has(enmGrabberStates.Initialized))
                return enmRetCodes.ErrNotInitialized;
            _state |= enmGrabberStates.DeviceRunning;
            return enmRetCodes.NoError;
        }

        public enmRetCodes StopDevice()
        {
            if (!Has(enmGrabberStates.DeviceRunning))
                return enmRetCodes.ErrFunctionNotAllowed;
            _recordWatch.Stop();
            _state &= ~(enmGrabberStates.DeviceRunning | enmGrabberStates.LiveVideo | enmGrabberStates.Recording | enmGrabberStates.RecordingPaused);
            return enmRetCodes.NoError;
        }

        public enmRetCodes StartLiveVideo(IntPtr hwnd)
        {
            if (!Has(enmGrabberStates.DeviceRunning))
                return enmRetCodes.ErrFunctionNotAllowed;
            HWndVideo = hwnd;
            _state |= enmGrabberStates.LiveVideo;
            return enmRetCodes.NoError;
        }

        public enmRetCodes StopLiveVideo()
        {
            if (!Has(enmGrabberStates.LiveVideo))
                return enmRetCodes.ErrFunctionNotAllowed;
            _state &= ~enmGrabberStates.LiveVideo;
            if (AutoStopDevice && !Has(enmGrabberStates.Recording))
                return StopDevice();
            return enmRetCodes.NoError;
        }

        /// <summary>
        /// A name without extension gets RecordingFileExtension; the name used is handed back.
        /// </summary>
        public enmRetCodes StartRecord(ref string Filename)
        {
            if (!Has(enmGrabberStates.DeviceRunning) || Has(enmGrabberStates.Recording))
                return enmRetCodes.ErrFunctionNotAllowed;
            if (string.IsNullOrWhiteSpace(Filename))
                return enmRetCodes.ErrInvalidParameter;
            if (string.IsNullOrEmpty(Path.GetExtension(Filename)))
                Filename += RecordingFileExtension;
            _recordWatch.Restart();
            _state |= enmGrabberStates.Recording;
            return enmRetCodes.NoError;
        }

        public enmRetCodes PauseRecord()
        {
            if (!Has(enmGrabberStates.Recording) || Has(enmGrabberStates.RecordingPaused))
                return enmRetCodes.ErrFunctionNotAllowed;
            _recordWatch.Stop();
            _state |= enmGrabberStates.RecordingPaused;
            Trace("pause at " + _recordWatch.Elapsed);
            return enmRetCodes.NoError;
        }

        public enmRetCodes ResumeRecord()
        {
            if (!Has(enmGrabberStates.RecordingPaused))
                return enmRetCodes.ErrFunctionNotAllowed;
            _recordWatch.Start();
            _state &= ~enmGrabberStates.RecordingPaused;
            Trace("resume at " + _recordWatch.Elapsed);
            return enmRetCodes.NoError;
        }

        public enmRetCodes StopRecord()
        {
            if (!Has(enmGrabberStates.Recording))
                return enmRetCodes.ErrFunctionNotAllowed;
            _recordWatch.Stop();
            _state &= ~(enmGrabberStates.Recording | enmGrabberStates.RecordingPaused);
            return enmRetCodes.NoError;
        }

        private void Trace(string text)
        {
            if (_diagnosticsEnabled)
                _diagnostics?.Invoke(text);
        }

        public TimeSpan RecordingTime => _recordWatch.Elapsed;
        public double RecordingFileSize => 0;
        public bool RecordingFileSizeAvailable => false;
        public string RecordingFileExtension { get; set; } = ".mp4";
        public List<KeyValuePair<string, string>> GetEncoderProperties() => new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("address", _options.Address),
            new KeyValuePair<string, string>("port", _options.Port.ToString()),
            new KeyValuePair<string, string>("multicast-iface", _options.MulticastInterface)
        };

        /// <summary>
        /// No camera: no frame is ever received.
        /// </summary>
        public Bitmap? GetFrame() => null;

        public void Repaint() => Trace("repaint");

        public Size ImageSize => new Size(1280, 720);
        public Size LiveDisplaySize => Has(enmGrabberStates.LiveVideo) ? ImageSize : Size.Empty;
        public double AspectRatio { get; set; } = 16.0 / 9.0;
        public double DisplayAspectRatio => AspectRatio;

        // Overlay: a text grid kept in memory, plus the last BGRA bitmap handed in.
        public bool ovlOverlayAvailable => true;
        public int ovlCols => OverlayCols;
        public int ovlRows => OverlayRows;
        public float ovlColToPixel => (float)ImageSize.Width / OverlayCols;
        public float ovlRowToPixel => (float)ImageSize.Height / OverlayRows;
        public bool ovlGDIAvailable => false;
        public bool ovlEnable { get; set; } = true;
        public bool ovlAutoUpdate { get; set; } = true;
        public bool ovlTextBackIntensityAvailable => true;
        public int ovlTextBackIntensity { get; set; }
        public Color TransparentColor => Color.Black;
        public Color OverlayTextColor { get; private set; } = Color.White;
        public Color OverlayTextBackColor { get; private set; } = Color.Black;

        public void ovlCls()
        {
            for (int col = 0; col < OverlayCols; col++)
                for (int row = 0; row < OverlayRows; row++)
                    _overlayText[col, row] = ' ';
        }

        /// <summary>
        /// Text past the right edge or outside the grid is cut off.
        /// </summary>
        public void ovlWriteText(int col, int row, string Text)
        {
            if (row < 0 || row >= OverlayRows || Text == null)
                return;
            for (int i = 0; i < Text.Length && col + i < OverlayCols; i++)
                if (col + i >= 0)
                    _overlayText[col + i, row] = Text[i];
        }

        public void ovlSetDefaultColor(Color textColor, Color textBackColor)
        {
            OverlayTextColor = textColor;
            OverlayTextBackColor = textBackColor;
        }

        public void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string Text)
        {
            ovlSetDefaultColor(textColor, textBackColor);
            ovlWriteText(col, row, Text);
        }

        public void ovlDeleteText(int col, int row, int length) => ovlWriteText(col, row, new string(' ', Math.Max(0, length)));

        /// <summary>
        /// The overlay text of one row, as written.
        /// </summary>
        public string GetOverlayLine(int row)
        {
            var chars = new char[OverlayCols];
            for (int col = 0; col < OverlayCols; col++)
                chars[col] = _overlayText[col, row];
            return new string(chars);
        }

        /// <summary>
        /// Takes a BGRA overlay image (4 bytes a pixel) for the stream.
        /// </summary>
        public void UpdateOverlayBitmap(byte[] bgraData, int width, int height)
        {
            if (bgraData == null)
                throw new ArgumentNullException(nameof(bgraData));
            if (width <= 0 || height <= 0 || bgraData.Length != width * height * 4)
                throw new ArgumentException($"Expected {width}x{height} BGRA pixels.", nameof(bgraData));
            _overlayBitmap = (byte[])bgraData.Clone();
            OverlayBitmapSize = new Size(width, height);
        }

        public Size OverlayBitmapSize { get; private set; }
        public bool HasOverlayBitmap => _overlayBitmap != null;

        // Capture settings of the network stream: fixed by the sender, nothing to choose.
        public bool LiveVideoDeinterlaceAvailable => false;
        public bool LiveVideoDeinterlace { get; set; }
        public int LiveVideoDeinterlaceMethod { get; set; }
        public void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max) { min = 0; max = 0; }
        public enmColorCorrections ColorCorrectionSupport() => enmColorCorrections.None;
        public void ColorCorrectionSetValue(enmColorCorrections param, int value) => throw new NotSupportedException();
        public int ColorCorrectionGetValue(enmColorCorrections param) => 0;
        public int ColorCorrectionGetDefault(enmColorCorrections param) => 0;
        public bool AudioLevelFeaturesAvailable => false;
        public bool AudioDevicePresent => false;
        public bool AudioSampleGrabberEnabled { get; set; }
        public double AudioInputLevel { get; set; }
        public void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR) { peekL = peekR = avgL = avgR = 0; }
        public string[] GetAudioInputChannelNames() => new string[0];
        public string AudioInputChannel { get; set; } = "";
        public enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2) => enmRetCodes.ErrFunctionNotSupported;
        public int QueryFeature(enmGrabberFeatures f, int i1) => 0;
        public string[] GetVideoNorms() => new string[0];
        public string VideoNorm { get; set; } = "";
        public string[] GetInputChannelNames() => new[] { _options.Address + ":" + _options.Port };
        public string InputChannel { get; set; } = "";
        public string[] GetVideoFormats() => new string[0];
        public string VideoFormat { get; set; } = "";
        public string[] GetCodecs() => new[] { "H264" };
        public string Codec { get; set; } = "H264";
        public string[] GetCodecQualities() => new string[0];
        public int CodecQuality { get; set; }
        public bool CodecQualityAvailable => false;
        public enmVideoCodecs AllowedCodecs { get; set; } = enmVideoCodecs.H264;
        public void CodecConfigDlg() => throw new NotSupportedException();
        public bool CodecConfigDlgAvailable => false;
        public int Bitrate { get; set; }
        public void GetBitrateRange(out int min, out int max) { min = 0; max = 0; }
        public bool BitrateAvailable => false;
        public bool FramerateAvailable => false;
        public string[] GetFramerates() => new string[0];
        public string Framerate { get; set; } = "";
        public enmPictureTypes GetPictureTypes() => enmPictureTypes.None;
        public enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality) => enmRetCodes.ErrFunctionNotSupported;
        public int MinFrameIntervall => 40;
        public enmVideoLicenses EnabledLicenses { set { } }
    }
}
