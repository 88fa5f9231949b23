/*
 * Adapts a remote video grabber to the local IBasicVideoGrabber and IVideoGrabber interfaces. Each
 * remote operation blocks on its async call and casts the integer return code to enmRetCodes. On
 * an exception it gives E_GENERAL, null or a cached last value instead of throwing. Features the
 * remote side does not expose are answered with fixed values or no-op members. Overlay state lives
 * in a client-side OverlayRenderer that exists only after the server reports overlay support, and
 * each change it raises is uploaded back to the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Video;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder
{
    /// <summary>
    /// IBasicVideoGrabber implementation that forwards device, live video, recording
    /// and overlay calls to a remote video grabber service over RPC. Frames and overlay
    /// bitmaps are exchanged through temporary files.
    /// </summary>
    public class EthernetVideoGrabberProxy : IBasicVideoGrabber, IVideoGrabber
    {
        private readonly Func<IRpcClient> _rpcClientFactory;
        private IApiVideoGrabberService _service;
        /// <summary>
        /// Last state read from the server; State falls back to it when the call fails, so it holds
        /// the enum default until the first successful read.
        /// </summary>
        private enmGrabberStates _lastKnownState;
        private OverlayRenderer _overlayRenderer;
        /// <summary>
        /// Guards EnsureOverlayInfo so the server is asked about overlay support at most once per
        /// proxy.
        /// </summary>
        private bool _overlayInfoFetched;
        private bool _overlayAvailable;
        private bool _gdiAvailable;

        public EthernetVideoGrabberProxy(Func<IRpcClient> rpcClientFactory)
        {
            _rpcClientFactory = rpcClientFactory ?? throw new ArgumentNullException(nameof(rpcClientFactory));
        }

        /// <summary>
        /// The factory is invoked only while _service is still null: once a service is obtained it
        /// is reused, but if the factory or GetVideoGrabberService throws, the next access tries
        /// again.
        /// </summary>
        private IApiVideoGrabberService Service => _service ??= _rpcClientFactory().GetVideoGrabberService();

        // ---------------------------------------------------------------
        // Lifecycle
        // ---------------------------------------------------------------

        public enmRetCodes Init(IntPtr hwnd)
        {
            try
            {
                // The window handle is widened to 64 bits for the request whatever the process
                // bitness.
                var request = new VideoGrabberInitRequest { Hwnd = hwnd.ToInt64() };
                var response = Service.InitAsync(request).GetAwaiter().GetResult();
                // INITIALIZATION_COMPLETE fires only on an OK reply; the server's code is returned
                // either way, and an RPC exception yields E_GENERAL with no event.
                if (response.ReturnCode == (int)enmRetCodes.OK)
                    SomethingHappened?.Invoke(EventTypes.INITIALIZATION_COMPLETE, 0);
                return (enmRetCodes)response.ReturnCode;
            }
            catch (Exception)
            {
                return enmRetCodes.E_GENERAL;
            }
        }

        public void Close()
        {
            // Errors from the remote close are swallowed so that UNLOAD is raised in every case.
            try { Service.CloseAsync(new VideoGrabberRequest()).GetAwaiter().GetResult(); }
            catch { }
            SomethingHappened?.Invoke(EventTypes.UNLOAD, 0);
        }

        public enmRetCodes StartDevice()
        {
            try
            {
                var response = Service.StartDeviceAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                // DEVICE_STARTED is raised only on an OK reply; StopDevice and the live video and
                // recording calls below raise no events.
                if (response.ReturnCode == (int)enmRetCodes.OK)
                    SomethingHappened?.Invoke(EventTypes.DEVICE_STARTED, 0);
                return (enmRetCodes)response.ReturnCode;
            }
            catch (Exception)
            {
                return enmRetCodes.E_GENERAL;
            }
        }

        public enmRetCodes StopDevice()
        {
            try
            {
                var response = Service.StopDeviceAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                return (enmRetCodes)response.ReturnCode;
            }
            catch (Exception)
            {
                return enmRetCodes.E_GENERAL;
            }
        }

        public enmRetCodes StartLiveVideo(IntPtr hwnd)
        {
            try
            {
                var response = Service.StartLiveVideoAsync(new VideoGrabberStartLiveRequest { Hwnd = hwnd.ToInt64() }).GetAwaiter().GetResult();
                return (enmRetCodes)response.ReturnCode;
            }
            catch (Exception)
            {
                return enmRetCodes.E_GENERAL;
            }
        }

        public enmRetCodes StopLiveVideo()
        {
            try
            {
                var response = Service.StopLiveVideoAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                return (enmRetCodes)response.ReturnCode;
            }
            catch (Exception)
            {
                return enmRetCodes.E_GENERAL;
            }
        }

        public void Repaint()
        {
            // Failures are ignored and nothing is reported back to the caller.
            try { Service.RepaintAsync(new VideoGrabberRequest()).GetAwaiter().GetResult(); }
            catch { }
        }

        // ---------------------------------------------------------------
        // Recording
        // ---------------------------------------------------------------

        public enmRetCodes StartRecord(ref string Filename)
        {
            try
            {
                // Filename is sent unchanged; although it is taken by ref, it is never reassigned
                // here.
                var response = Service.StartRecordAsync(new VideoGrabberStartRecordRequest { Filename = Filename }).GetAwaiter().GetResult();
                return (enmRetCodes)response.ReturnCode;
            }
            catch (Exception)
            {
                return enmRetCodes.E_GENERAL;
            }
        }

        public enmRetCodes PauseRecord()
        {
            try
            {
                var response = Service.PauseRecordAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                return (enmRetCodes)response.ReturnCode;
            }
            catch (Exception)
            {
                return enmRetCodes.E_GENERAL;
            }
        }

        public enmRetCodes ResumeRecord()
        {
            try
            {
                var response = Service.ResumeRecordAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                return (enmRetCodes)response.ReturnCode;
            }
            catch (Exception)
            {
                return enmRetCodes.E_GENERAL;
            }
        }

        public enmRetCodes StopRecord()
        {
            try
            {
                var response = Service.StopRecordAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                return (enmRetCodes)response.ReturnCode;
            }
            catch (Exception)
            {
                return enmRetCodes.E_GENERAL;
            }
        }

        // ---------------------------------------------------------------
        // Frame / picture capture
        // ---------------------------------------------------------------

        public Bitmap GetFrame()
        {
            try
            {
                // The server returns the path of an image file rather than pixel data; an empty
                // path means no frame and gives null.
                var response = Service.GetFrameAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                if (!string.IsNullOrEmpty(response.FrameFilePath))
                {
                    Bitmap bmp;
                    // Copying into a second Bitmap and disposing the file-backed one releases the
                    // lock GDI+ keeps on the source file, which lets the following delete succeed.
                    using (var loaded = new System.Drawing.Bitmap(response.FrameFilePath))
                        bmp = new System.Drawing.Bitmap(loaded);
                    // The temporary frame file is deleted best-effort; a failed delete still
                    // returns the bitmap.
                    try { System.IO.File.Delete(response.FrameFilePath); } catch { }
                    return bmp;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality)
        {
            // Any GetFrame failure, whether an RPC error or an empty path, surfaces only as
            // E_GRAB_PIC.
            var bmp = GetFrame();
            if (bmp == null)
                return enmRetCodes.E_GRAB_PIC;

            ImageFormat format;
            string ext;
            // Every type other than BMP, PNG and TIFF falls back to JPEG; Quality is not used.
            switch (PictureType)
            {
                case enmPictureTypes.BMP: ext = ".bmp"; format = ImageFormat.Bmp; break;
                case enmPictureTypes.PNG: ext = ".png"; format = ImageFormat.Png; break;
                case enmPictureTypes.TIFF: ext = ".tiff"; format = ImageFormat.Tiff; break;
                default: ext = ".jpg"; format = ImageFormat.Jpeg; break;
            }

            // An extension is added only when the name has none, e.g. capture becomes capture.png
            // for PNG, while capture.dat keeps its name but is still written in the chosen format;
            // the final name returns through the ref parameter.
            if (!System.IO.Path.HasExtension(Filename))
                Filename = Filename + ext;

            // Unlike the remote calls, an exception from Save is not caught here and reaches the
            // caller.
            bmp.Save(Filename, format);
            bmp.Dispose();
            return enmRetCodes.OK;
        }

        public enmPictureTypes GetPictureTypes() => enmPictureTypes.BMP | enmPictureTypes.JPG | enmPictureTypes.PNG;

        // ---------------------------------------------------------------
        // State / info
        // ---------------------------------------------------------------

        public enmGrabberStates State
        {
            get
            {
                try
                {
                    // Each read of State is a blocking round trip; on failure the previous value
                    // is returned instead of an error.
                    var response = Service.GetStateAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                    _lastKnownState = (enmGrabberStates)response.State;
                }
                catch { }
                return _lastKnownState;
            }
        }

        /// <summary>
        /// Null is stored as an empty string, so DeviceName never returns null.
        /// </summary>
        public string DeviceName { get => _deviceName; set => _deviceName = value ?? ""; }
        private string _deviceName = "Ethernet Video Stream";

        /// <summary>
        /// Always reports true; assignments are ignored.
        /// </summary>
        public bool AutoStopDevice { get => true; set { } }
        public double AspectRatio { get => _aspectRatio; set => _aspectRatio = value; }
        private double _aspectRatio = 1.0;

        public double RecordingFileSize => 0;
        public bool RecordingFileSizeAvailable => false;

        public string RecordingFileExtension { get => _recordingFileExtension; set => _recordingFileExtension = value; }
        private string _recordingFileExtension = ".mp4";

        public TimeSpan RecordingTime
        {
            get
            {
                try
                {
                    var response = Service.GetRecordingTimeAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                    // The server sends the duration as ticks, e.g. 50,000,000 ticks is 5 seconds;
                    // as with State, a failed call returns the last value, initially zero.
                    _lastKnownRecordingTime = TimeSpan.FromTicks(response.RecordingTimeTicks);
                }
                catch { }
                return _lastKnownRecordingTime;
            }
        }
        private TimeSpan _lastKnownRecordingTime = TimeSpan.Zero;

        public int CodecQuality { get; set; }
        public bool CodecQualityAvailable => false;

        // ---------------------------------------------------------------
        // Overlay
        // ---------------------------------------------------------------

        public bool ovlOverlayAvailable
        {
            // Reading this runs the one-time overlay query; ovlCols, ovlRows and the other overlay
            // members only read the renderer and report defaults until this or ovlGDIAvailable has
            // been read.
            get { EnsureOverlayInfo(); return _overlayAvailable; }
        }

        public int ovlCols => _overlayRenderer?.Cols ?? 0;
        public int ovlRows => _overlayRenderer?.Rows ?? 0;

        public bool ovlEnable
        {
            get => _overlayRenderer?.Enabled ?? false;
            set
            {
                // The renderer and the server are updated independently: without a renderer only
                // the server call is made, and a failed server call still leaves the local flag
                // changed.
                if (_overlayRenderer != null) _overlayRenderer.Enabled = value;
                try { Service.OverlaySetEnableAsync(new VideoGrabberOverlaySetEnableRequest { Enable = value }).GetAwaiter().GetResult(); }
                catch { }
            }
        }

        public bool ovlAutoUpdate
        {
            get => _overlayRenderer?.AutoUpdate ?? true;
            // AutoUpdate and TextBackIntensity stay local and are not sent to the server; without
            // a renderer, assignments are dropped and the getters report true and 255.
            set { if (_overlayRenderer != null) _overlayRenderer.AutoUpdate = value; }
        }

        /// <summary>
        /// Unlike ovlOverlayAvailable, this reads the cached flag without querying, so it stays
        /// false until overlay info has been fetched.
        /// </summary>
        public bool ovlTextBackIntensityAvailable => _overlayAvailable;
        public int ovlTextBackIntensity
        {
            get => _overlayRenderer?.TextBackIntensity ?? 255;
            set { if (_overlayRenderer != null) _overlayRenderer.TextBackIntensity = value; }
        }

        // ---------------------------------------------------------------
        // Codec / Encoder configuration
        // ---------------------------------------------------------------

        public string VideoFormat { get; set; } = "";
        /// <summary>
        /// These codec and encoder settings are kept locally only; none of them is sent to the
        /// server.
        /// </summary>
        public string Codec { get; set; } = "H.264";
        public string VideoNorm { get; set; } = "";
        public string InputChannel { get; set; } = "";
        public string Framerate { get; set; } = "";

        public bool CodecConfigDlgAvailable => false;
        public bool AudioSampleGrabberEnabled { get; set; }

        public double DisplayAspectRatio => 1.0;
        public Size ImageSize => Size.Empty;
        public Size LiveDisplaySize => Size.Empty;

        public float ovlRowToPixel => _overlayRenderer?.RowToPixel ?? 1.0f;
        public float ovlColToPixel => _overlayRenderer?.ColToPixel ?? 1.0f;
        public Color TransparentColor => Color.Transparent;

        public bool ovlGDIAvailable
        {
            get { EnsureOverlayInfo(); return _gdiAvailable; }
        }

        public enmVideoLicenses EnabledLicenses { set { } }
        public int MinFrameIntervall => 100;
        public IntPtr HWndVideo => IntPtr.Zero;
        public bool LiveVideoDeinterlaceAvailable => false;
        public bool LiveVideoDeinterlace { get; set; }
        public int LiveVideoDeinterlaceMethod { get; set; }
        public bool AudioLevelFeaturesAvailable => false;
        public bool AudioDevicePresent => false;
        public double AudioInputLevel { get; set; }
        public string AudioInputChannel { get; set; }
        public bool DeviceRemoved => false;

        public enmVideoCodecs AllowedCodecs { get; set; }
        public int Bitrate { get; set; }
        public bool BitrateAvailable => false;
        public bool FramerateAvailable => false;

        /// <summary>
        /// Fixed single-entry lists describe the one device, codec and input channel on offer; a
        /// new ArrayList is built on each read.
        /// </summary>
        public ArrayList DeviceNames => new ArrayList { "Ethernet Video Stream" };
        public string[] GetVideoFormats() => new string[0];
        public string[] GetCodecs() => new[] { "H.264" };
        public string[] GetVideoNorms() => new string[0];
        public string[] GetInputChannelNames() => new[] { "UDP Stream" };

        public void CodecConfigDlg() { }
        public string[] GetCodecQualities() => new[] { "" };
        /// <summary>
        /// The bounds are fixed at 300000 and 6000000, and BitrateAvailable reports false.
        /// </summary>
        public void GetBitrateRange(out int min, out int max) { min = 300000; max = 6000000; }
        public string[] GetFramerates() => new string[0];

        public List<KeyValuePair<string, string>> GetEncoderProperties() => null;
        public int QueryFeature(enmGrabberFeatures f, int i1) => 0;
        /// <summary>
        /// No extended functions are supported, so every request returns E_INVALID_MODE.
        /// </summary>
        public enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2) => enmRetCodes.E_INVALID_MODE;
        /// <summary>
        /// Each recording line reports the overall grabber state, costing one server round trip per
        /// call.
        /// </summary>
        public enmGrabberStates RecordingLineState(int recordingLine) => State;
        public void AudioGetRecLevels(out int peekL, out int peekR, out int avgL, out int avgR) { peekL = peekR = avgL = avgR = 0; }
        public string[] GetAudioInputChannelNames() => new string[0];

        /// <summary>
        /// Color correction is unsupported: the range is fixed at 0 to 100, reads always return the
        /// midpoint 50, and writes are ignored.
        /// </summary>
        public void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max) { min = 0; max = 100; }
        public enmColorCorrections ColorCorrectionSupport() => enmColorCorrections.NONE;
        public void ColorCorrectionSetValue(enmColorCorrections param, int value) { }
        public int ColorCorrectionGetValue(enmColorCorrections param) => 50;
        public int ColorCorrectionGetDefault(enmColorCorrections param) => 50;

        // ---------------------------------------------------------------
        // Overlay operations — client-side rendering via OverlayRenderer,
        // overlay bitmaps sent to the server when they change.
        // ---------------------------------------------------------------

        private void EnsureOverlayInfo()
        {
            // Reached from the overlay availability getters; the renderer is created and its
            // change handler attached only when the server reports overlay support.
            if (_overlayInfoFetched) return;
            // Marked as fetched before the call, so a failed request is not retried and overlay
            // stays unavailable, with no renderer, for the life of this proxy.
            _overlayInfoFetched = true;
            try
            {
                var info = Service.GetOverlayInfoAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
                _overlayAvailable = info.OverlayAvailable;
                _gdiAvailable = info.GDIAvailable;
                if (_overlayAvailable)
                {
                    _overlayRenderer = new OverlayRenderer();
                    // From here on, each OverlayChanged raised by the renderer triggers a blocking
                    // upload of the whole overlay.
                    _overlayRenderer.OverlayChanged += OnOverlayChanged;
                }
            }
            catch { }
        }

        private void OnOverlayChanged(object sender, EventArgs e)
        {
            SendOverlayBitmapToServer();
        }

        private void SendOverlayBitmapToServer()
        {
            if (_overlayRenderer == null) return;
            try
            {
                var bgra = _overlayRenderer.GetOverlayBgraData();
                var size = _overlayRenderer.OverlaySize;

                // Each upload writes a new file in the system temp folder, named by a GUID in its
                // 32-digit N format plus .ovl.
                var tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".ovl");
                System.IO.File.WriteAllBytes(tempFile, bgra);

                // The server receives only the file path and the overlay size; any failure in
                // writing the file or in the call is ignored.
                Service.OverlayUpdateBitmapAsync(new VideoGrabberOverlayBitmapRequest
                {
                    BgraFilePath = tempFile,
                    Width = size.Width,
                    Height = size.Height,
                }).GetAwaiter().GetResult();
            }
            catch { }
        }

        /// <summary>
        /// Text and GDI drawing calls go to the renderer and do nothing until overlay support is
        /// confirmed; uploads come from OverlayChanged, not from these calls.
        /// </summary>
        public void ovlCls() { _overlayRenderer?.Clear(); }
        public void ovlWriteText(int col, int row, string Text) { _overlayRenderer?.WriteText(col, row, Text); }
        public void ovlSetDefaultColor(Color textColor, Color textBackColor) { _overlayRenderer?.SetDefaultColor(textColor, textBackColor); }
        public void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string Text) { _overlayRenderer?.WriteTextWithColor(textColor, textBackColor, col, row, Text); }
        public void ovlDeleteText(int col, int row, int length) { _overlayRenderer?.DeleteText(col, row, length); }

        public void GDIObjectDraw(GDIObject go) { _overlayRenderer?.GDIObjectDraw(go); }
        public void GDIObjectRemove(GDIObject go) { _overlayRenderer?.GDIObjectRemove(go); }
        public void GDIObjectMove(GDIObject go, Size ContainerSize, Point Pos) { _overlayRenderer?.GDIObjectMove(go, ContainerSize, Pos); }
        public void GDIObjectSetValue(GDIObject go, int valIndex, float value) { _overlayRenderer?.GDIObjectSetValue(go, valIndex, value); }
        public bool EnableVideoIndexFile { get; set; }
        /// <summary>
        /// Index file, bookmark and color correction dialog requests are accepted and ignored.
        /// </summary>
        public void WriteLaserCalibrationInfoToIndexFile(double slope, double intercept) { }
        public void AddVideoBookmark(object data) { }
        public void DeviceColorCorrectionDlg(System.Windows.Forms.IWin32Window owner, bool visible, Point position) { }

        // ---------------------------------------------------------------
        // Event
        // ---------------------------------------------------------------

        public event SomethingHappenedEvent SomethingHappened;
    }
}
