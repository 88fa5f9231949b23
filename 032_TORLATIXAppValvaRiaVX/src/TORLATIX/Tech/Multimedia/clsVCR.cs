/*
 * Wraps one selected grabber behind the recorder interface: a static, locked registry maps display
 * names to factories, Init builds the grabber for DeviceName and most members forward to it,
 * answering neutral values or ErrNotInitialized while none exists. Recording can add an index file
 * beside the clip, fed by OSDDistance and explicit entries and closed by StopRecord or Close. The
 * order the code expects is RegisterExternalGrabber, set DeviceName, Init, then device, recording
 * or overlay calls, and Close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Tech.Multimedia.GrabberSettings;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.Tech.Multimedia
{
	/// <summary>
	/// The program's video recorder: it chooses one of the grabbers registered with
	/// RegisterExternalGrabber by its display name and hands capture, recording and overlay calls to
	/// it. There are no built-in capture devices here; without a registered grabber whose
	/// initialisation succeeded, the device list is empty and Init answers ErrDeviceNotFound.
	/// </summary>
	public class clsVCR : IclsVCR
	{
		private sealed class GrabberRegistration
		{
			public string DisplayName;
			public Func<IBasicVideoGrabber> GrabberFactory;
			public Func<bool> Initialize;
			public Func<clsVCR, SettingsGrabber_Base> SettingsFactory;
		}

		/// <summary>
		/// Shared by all instances and guarded by locking the list itself; display names are unique
		/// in it.
		/// </summary>
		private static readonly List<GrabberRegistration> _registrations = new List<GrabberRegistration>();
		/// <summary>
		/// Each constructor takes the next number, so the first clsVCR gets InstanceID 1, the
		/// second 2.
		/// </summary>
		private static int _lastInstanceId;

		private IBasicVideoGrabber _grabber;
		private GrabberRegistration _grabberRegistration;
		private string _deviceName = string.Empty;
		private string _lastUsedDevice = string.Empty;
		private enmVideoLicenses _licenses;
		private int _recordingLine;
		private IndexFileWriter _indexFile;
		private double _osdDistance;

		public clsVCR()
		{
			InstanceID = ++_lastInstanceId;
		}

		/// <summary>
		/// Adds a grabber that lives outside this library (for example the Ethernet stream of the RPC
		/// server). It is offered as a device whenever initialize answers true.
		/// </summary>
		public static void RegisterExternalGrabber(string displayName, Func<IBasicVideoGrabber> grabberFactory, Func<bool> initialize, Func<clsVCR, SettingsGrabber_Base> settingsFactory)
		{
			if (string.IsNullOrEmpty(displayName))
				throw new ArgumentNullException(nameof(displayName));
			lock (_registrations)
			{
				// Registering a name again replaces the earlier entry and moves it to the end of
				// the list.
				_registrations.RemoveAll(r => r.DisplayName == displayName);
				// Only grabberFactory is required; initialize and settingsFactory may be null. A
				// null factory throws after the RemoveAll above has already dropped any earlier
				// entry of that name.
				_registrations.Add(new GrabberRegistration { DisplayName = displayName, GrabberFactory = grabberFactory ?? throw new ArgumentNullException(nameof(grabberFactory)), Initialize = initialize, SettingsFactory = settingsFactory });
			}
		}

		private static List<GrabberRegistration> AvailableGrabbers()
		{
			// Initialize runs on every query and inside the lock, so DeviceNames, DeviceNamesCOM
			// and Init each run every initializer again; a null Initialize always counts as
			// available. The copy lets callers work outside the lock.
			lock (_registrations)
				return _registrations.Where(r => r.Initialize == null || r.Initialize()).ToList();
		}

		/// <summary>
		/// The settings of the chosen grabber, or null when it has none.
		/// </summary>
		public SettingsGrabber_Base CreateSettings() => _grabberRegistration?.SettingsFactory?.Invoke(this);

		public event SomethingHappenedEvent SomethingHappened;

		private void Report(EventTypes evt, int value) => SomethingHappened?.Invoke(evt, value);

		public bool AutoStopDevice { get; set; } = true;
		public bool EnableNonValvaRiaDevices { get; set; }
		/// <summary>
		/// A new list is built on each read, and DeviceNamesCOM reads it again, so both reflect the
		/// initializers' current answers.
		/// </summary>
		public ArrayList DeviceNames => new ArrayList(AvailableGrabbers().Select(r => r.DisplayName).ToList());
		public string[] DeviceNamesCOM => DeviceNames.Cast<string>().ToArray();
		/// <summary>
		/// Always empty: there are no built-in capture devices to list.
		/// </summary>
		public string[] DeviceNamesWDMCOM => new string[0];
		/// <summary>
		/// Null becomes an empty string; since registration refuses empty names, Init then answers
		/// ErrDeviceNotFound.
		/// </summary>
		public string DeviceName { get => _deviceName; set => _deviceName = value ?? string.Empty; }
		public string LastUsedDevice => _lastUsedDevice;
		public int InstanceID { get; }
		public object GrabberObject => _grabber;

		public enmRetCodes Init(IntPtr hwnd)
		{
			// The current grabber is kept only while its registration's name equals DeviceName.
			// Example: after Init on "A", setting DeviceName to "B" makes the next Init close "A"
			// and build "B".
			if (_grabber == null || _grabberRegistration?.DisplayName != _deviceName)
			{
				// Close also ends any open index file and raises ShutdownExecuted if a grabber
				// existed, so a failed lookup below leaves no grabber at all.
				Close();
				var registration = AvailableGrabbers().FirstOrDefault(r => r.DisplayName == _deviceName);
				if (registration == null)
					return enmRetCodes.ErrDeviceNotFound;
				_grabberRegistration = registration;
				_grabber = registration.GrabberFactory();
				// The licences stored by EnabledLicenses before Init reach the new grabber here.
				_grabber.DeviceName = _deviceName;
				_grabber.EnabledLicenses = _licenses;
			}
			// Runs for a kept grabber too, so a second Init initialises the same grabber again.
			var result = _grabber.Init(hwnd);
			if (result == enmRetCodes.OK)
			{
				// LastUsedDevice and the InitExecuted event change only on success.
				_lastUsedDevice = _deviceName;
				Report(EventTypes.InitExecuted, 0);
			}
			return result;
		}

		public void Close()
		{
			StopIndexFile();
			if (_grabber == null)
				return;
			_grabber.Close();
			// ShutdownExecuted follows the null assignment, so handlers see State None, while the
			// registration is cleared only after the event and CreateSettings still works inside a
			// handler.
			_grabber = null;
			Report(EventTypes.ShutdownExecuted, 0);
			_grabberRegistration = null;
		}

		public enmRetCodes ChangeGrabberDevice(string deviceName, int fontSize)
		{
			// The window handle is taken before Close drops the grabber; with no grabber, Init
			// gets IntPtr.Zero.
			var handle = _grabber?.HWndVideo ?? IntPtr.Zero;
			Close();
			DeviceName = deviceName;
			var result = Init(handle);
			// On failure the font size is not applied and ovlFontSize keeps its old value.
			if (result == enmRetCodes.OK)
				ovlFontSize = fontSize;
			return result;
		}

		/// <summary>
		/// The shared guard: every wrapped call answers ErrNotInitialized while no grabber exists.
		/// </summary>
		private enmRetCodes OnGrabber(Func<IBasicVideoGrabber, enmRetCodes> call) => _grabber == null ? enmRetCodes.ErrNotInitialized : call(_grabber);

		public enmRetCodes StartDevice()
		{
			// DeviceStarted is raised only on OK; StopDevice below raises no event.
			var result = OnGrabber(g => g.StartDevice());
			if (result == enmRetCodes.OK)
				Report(EventTypes.DeviceStarted, 0);
			return result;
		}
		public enmRetCodes StopDevice() => OnGrabber(g => g.StopDevice());
		public enmRetCodes StartLiveVideo(IntPtr hwnd) => OnGrabber(g => g.StartLiveVideo(hwnd));
		public enmRetCodes StopLiveVideo() => OnGrabber(g => g.StopLiveVideo());
		public void Repaint() => _grabber?.Repaint();
		/// <summary>
		/// Without a grabber these getters answer 0, None, Size.Empty or empty strings and their
		/// setters drop the value; unlike EnabledLicenses, nothing is kept for a later grabber.
		/// </summary>
		public double AspectRatio { get => _grabber?.AspectRatio ?? 0; set { if (_grabber != null) _grabber.AspectRatio = value; } }
		public double DisplayAspectRatio => _grabber?.DisplayAspectRatio ?? 0;
		public enmGrabberStates State => _grabber?.State ?? enmGrabberStates.None;
		public Size ImageSize => _grabber?.ImageSize ?? Size.Empty;
		public Size LiveDisplaySize => _grabber?.LiveDisplaySize ?? Size.Empty;
		public int ImageWidth => ImageSize.Width;
		public int ImageHeight => ImageSize.Height;
		public Bitmap GetFrame() => _grabber?.GetFrame();
		/// <summary>
		/// Write-only: the value is stored so that Init can hand it to grabbers created later.
		/// </summary>
		public enmVideoLicenses EnabledLicenses { set { _licenses = value; if (_grabber != null) _grabber.EnabledLicenses = value; } }
		public int MinFrameIntervall => _grabber?.MinFrameIntervall ?? 0;
		public enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2) => OnGrabber(g => g.ExecuteFunction(f, o1, o2));

		// colour corrections
		public void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max)
		{
			// Out values must be assigned before the null-conditional call, which is skipped
			// without a grabber; with one, the grabber overwrites them.
			min = max = 0;
			_grabber?.ColorCorrectionGetRange(param, out min, out max);
		}
		public enmColorCorrections ColorCorrectionSupport() => _grabber?.ColorCorrectionSupport() ?? enmColorCorrections.None;
		public void ColorCorrectionSetValue(enmColorCorrections param, int value) => _grabber?.ColorCorrectionSetValue(param, value);
		public int ColorCorrectionGetValue(enmColorCorrections param) => _grabber?.ColorCorrectionGetValue(param) ?? 0;
		public int ColorCorrectionGetDefault(enmColorCorrections param) => _grabber?.ColorCorrectionGetDefault(param) ?? 0;

		/// <summary>
		/// Sets every supported colour correction back to the grabber's default.
		/// </summary>
		public void ColorCorrectionsReadSettings()
		{
			var supported = ColorCorrectionSupport();
			// Every enum value other than None whose bits are all in the supported set is reset;
			// without a grabber support is None, so nothing changes.
			foreach (enmColorCorrections c in Enum.GetValues(typeof(enmColorCorrections)))
				if (c != enmColorCorrections.None && supported.HasFlag(c))
					ColorCorrectionSetValue(c, ColorCorrectionGetDefault(c));
		}

		/// <summary>
		/// The grabber keeps its colour corrections itself; there is nothing to write here.
		/// </summary>
		public void ColorCorrectionsSaveSettings()
		{
		}

		/// <summary>
		/// These dialogs only show an information box naming DeviceName; NativeDeviceConfigDlg
		/// instead asks the grabber for its property page and answers ErrNotInitialized without
		/// one.
		/// </summary>
		public void DeviceColorCorrectionDlg(object owner, bool modal, Point StartUpPosition) => ShowNoDialog(owner, "colour correction");
		public void DeviceConfigDlg() => ShowNoDialog(null, "device configuration");
		public enmRetCodes NativeDeviceConfigDlg() => ExecuteFunction(enmGrabberFunctions.ShowCapturePropertyPage, null, null);
		public void DeviceOSDSettingsDlg(object owner, bool showModal) => ShowNoDialog(owner, "OSD settings");
		public void DeviceOSDSettingsDlgEx(object owner, bool showModal) => ShowNoDialog(owner, "OSD settings");
		public void dlgAdjustBlackBorders(object owner, bool showModal) => ShowNoDialog(owner, "black borders");

		private void ShowNoDialog(object owner, string what)
		{
			// An owner that is not a window becomes null through the as cast, and the box then
			// shows without an owner.
			MessageBox.Show(owner as IWin32Window, "The device \"" + _deviceName + "\" offers no " + what + " dialog.", "Video", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public void ReadGrabberBorders(out int borderLeft, out int borderTop, out int borderRight, out int borderBottom)
		{
			// Always zero borders: there is nothing to read them from.
			borderLeft = borderTop = borderRight = borderBottom = 0;
		}

		// recording
		public enmRetCodes StartRecord(ref string Filename)
		{
			if (_grabber == null)
				return enmRetCodes.ErrNotInitialized;
			// The grabber may change Filename through ref, and the index path is taken from the
			// returned name, for example clip.mp4 gives clip.idx, the file clsClipIndexData.Load
			// looks for.
			var result = _grabber.StartRecord(ref Filename);
			if (result == enmRetCodes.OK)
			{
				// EnableVideoIndexFile is read only at start, so changing it mid-recording has no
				// effect on the current clip.
				if (EnableVideoIndexFile)
					_indexFile = new IndexFileWriter(Path.ChangeExtension(Filename, ".idx"));
			}
			return result;
		}

		public enmRetCodes PauseRecord() => OnGrabber(g => g.PauseRecord());
		public enmRetCodes ResumeRecord() => OnGrabber(g => g.ResumeRecord());

		public enmRetCodes StopRecord()
		{
			var result = OnGrabber(g => g.StopRecord());
			// The index file is closed even when the grabber's StopRecord fails or no grabber
			// exists.
			StopIndexFile();
			return result;
		}

		private void StopIndexFile()
		{
			_indexFile?.Dispose();
			_indexFile = null;
		}

		public TimeSpan RecordingTime => _grabber?.RecordingTime ?? TimeSpan.Zero;
		/// <summary>
		/// Whole seconds, truncated: 90.9 s gives 90.
		/// </summary>
		public int RecordingTimeCOM => (int)RecordingTime.TotalSeconds;
		public double RecordingFileSize => _grabber?.RecordingFileSize ?? 0;
		public bool RecordingFileSizeAvailable => _grabber?.RecordingFileSizeAvailable ?? false;
		/// <summary>
		/// Without a grabber the extension reads as .mp4.
		/// </summary>
		public string RecordingFileExtension { get => _grabber?.RecordingFileExtension ?? ".mp4"; set { if (_grabber != null) _grabber.RecordingFileExtension = value; } }
		public enmGrabberStates RecordingLineState(int recordingLine) => recordingLine == 0 ? State : enmGrabberStates.None;
		/// <summary>
		/// The value is clamped to 0 through RecordingLineCount - 1; with one line, any value ends
		/// up 0, for example 3 gives Min(3, 0) = 0.
		/// </summary>
		public int RecordingLine { get => _recordingLine; set => _recordingLine = Math.Max(0, Math.Min(value, RecordingLineCount - 1)); }
		public int RecordingLineCount => 1;
		public bool EnableVideoIndexFile { get; set; }
		public double MainDistanceDirrenceToWriteIntoIndexFile { get; set; }

		/// <summary>
		/// The distance shown in the overlay; while recording with an index file, a line is written
		/// whenever it moved by at least MainDistanceDirrenceToWriteIntoIndexFile.
		/// </summary>
		public double OSDDistance
		{
			set
			{
				// Stored even when no index file is open, so a later WriteToIndexFile uses the
				// last distance.
				_osdDistance = value;
				// The time stamp is the grabber's recording time, TimeSpan.Zero without a grabber.
				_indexFile?.WriteDistance(RecordingTime, value, MainDistanceDirrenceToWriteIntoIndexFile);
			}
		}

		public int OSDDistanceUnit { set; private get; }

		/// <summary>
		/// Explicit entries ignore the minimum step and become the new baseline for the next
		/// distance comparison.
		/// </summary>
		public void WriteToIndexFile(double? panPosition = null, double? tiltPosition = null) => _indexFile?.WriteEntry(RecordingTime, _osdDistance, panPosition, tiltPosition);
		/// <summary>
		/// Invariant culture keeps a decimal point; clsClipIndexData.Load skips this line because
		/// its first field is not a number.
		/// </summary>
		public void WriteLaserCalibrationInfoToIndexFile(double slope, double intercept) => _indexFile?.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "LASERCALIBRATION;{0};{1}", slope, intercept));

		// pictures
		public enmPictureTypes GetPictureTypes() => _grabber?.GetPictureTypes() ?? enmPictureTypes.None;
		public enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality)
		{
			if (_grabber == null)
				return enmRetCodes.ErrNotInitialized;
			return _grabber.GrabPicture(ref Filename, PictureType, Quality);
		}

		// formats
		public string[] GetVideoFormats() => _grabber?.GetVideoFormats() ?? new string[0];
		public string VideoFormat { get => _grabber?.VideoFormat ?? string.Empty; set { if (_grabber != null) _grabber.VideoFormat = value; } }
		public string[] GetCodecs() => _grabber?.GetCodecs() ?? new string[0];
		public string Codec { get => _grabber?.Codec ?? string.Empty; set { if (_grabber != null) _grabber.Codec = value; } }
		public int CodecQuality { get => _grabber?.CodecQuality ?? 0; set { if (_grabber != null) _grabber.CodecQuality = value; } }
		public bool CodecConfigDlgAvailable => _grabber?.CodecConfigDlgAvailable ?? false;
		public void CodecConfigDlg() => _grabber?.CodecConfigDlg();
		public string[] GetVideoNorms() => _grabber?.GetVideoNorms() ?? new string[0];
		public string VideoNorm { get => _grabber?.VideoNorm ?? string.Empty; set { if (_grabber != null) _grabber.VideoNorm = value; } }
		public string[] GetInputChannelNames() => _grabber?.GetInputChannelNames() ?? new string[0];
		public string InputChannel { get => _grabber?.InputChannel ?? string.Empty; set { if (_grabber != null) _grabber.InputChannel = value; } }
		public string Framerate { get => _grabber?.Framerate ?? string.Empty; set { if (_grabber != null) _grabber.Framerate = value; } }

		// audio
		public bool AudioSampleGrabberEnabled { get => _grabber?.AudioSampleGrabberEnabled ?? false; set { if (_grabber != null) _grabber.AudioSampleGrabberEnabled = value; } }
		public void GetAudioLevels(out int peekL, out int peekR, out int avgL, out int avgR)
		{
			peekL = peekR = avgL = avgR = 0;
			if (_grabber != null && _grabber.AudioLevelFeaturesAvailable)
				_grabber.AudioGetRecLevels(out peekL, out peekR, out avgL, out avgR);
		}

		// overlay
		public bool ovlOverlayAvailable => _grabber?.ovlOverlayAvailable ?? false;
		public int ovlCols => _grabber?.ovlCols ?? 0;
		public int ovlRows => _grabber?.ovlRows ?? 0;
		public void ovlCls() => _grabber?.ovlCls();
		public void ovlWriteText(int col, int row, string Text) => _grabber?.ovlWriteText(col, row, Text);
		public void ovlSetDefaultColor(Color textColor, Color textBackColor) => _grabber?.ovlSetDefaultColor(textColor, textBackColor);
		public void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string Text) => _grabber?.ovlWriteTextWithColor(textColor, textBackColor, col, row, Text);
		public bool ovlEnable { get => _grabber?.ovlEnable ?? false; set { if (_grabber != null) _grabber.ovlEnable = value; } }
		public bool ovlAutoUpdate { get => _grabber?.ovlAutoUpdate ?? false; set { if (_grabber != null) _grabber.ovlAutoUpdate = value; } }
		public bool ovlTextBackIntensityAvailable => _grabber?.ovlTextBackIntensityAvailable ?? false;
		public int ovlTextBackIntensity { get => _grabber?.ovlTextBackIntensity ?? 0; set { if (_grabber != null) _grabber.ovlTextBackIntensity = value; } }
		/// <summary>
		/// Goes through ExecuteFunction, so it answers ErrNotInitialized without a grabber.
		/// </summary>
		public enmRetCodes ovlLoadCenteredImage(string Filename) => ExecuteFunction(enmGrabberFunctions.ovlLoadCenteredImage, Filename, null);
		public int ovlFontSize
		{
			get => _ovlFontSize;
			set
			{
				_ovlFontSize = value;
				// Kept even without a grabber, but Init does not send it again; only
				// ChangeGrabberDevice applies a font size to a new grabber.
				_grabber?.ExecuteFunction(enmGrabberFunctions.SetOvlFontSize, value, null);
			}
		}
		private int _ovlFontSize;
		public object ovlGDIFont { get; set; }
		public bool ovlGDIAvailable => _grabber?.ovlGDIAvailable ?? false;
		public float ovlRowToPixel => _grabber?.ovlRowToPixel ?? 0;
		public float ovlColToPixel => _grabber?.ovlColToPixel ?? 0;
		public Color TransparentColor => _grabber?.TransparentColor ?? Color.Empty;

		// GDI objects drawn over the live picture: only grabbers with GDI overlay take them
		private readonly List<object> _gdiObjects = new List<object>();
		/// <summary>
		/// An object is kept only while the grabber offers GDI overlay, and at most once; Move and
		/// SetValue only register it, their position and value are not stored.
		/// </summary>
		public void GDIObjectDraw(object go) { if (ovlGDIAvailable && !_gdiObjects.Contains(go)) _gdiObjects.Add(go); }
		public void GDIObjectRemove(object go) => _gdiObjects.Remove(go);
		public void GDIObjectMove(object go, Size ContainerSize, Point Pos) => GDIObjectDraw(go);
		public void GDIObjectSetValue(object go, int valIndex, float value) => GDIObjectDraw(go);

		/// <summary>
		/// The video index file beside a recording: one line per distance step or explicit entry.
		/// </summary>
		private sealed class IndexFileWriter : IDisposable
		{
			private readonly StreamWriter _writer;
			/// <summary>
			/// Null until the first entry, so the first distance is always written.
			/// </summary>
			private double? _lastDistance;

			public IndexFileWriter(string path)
			{
				// An existing file of that name is overwritten, and AutoFlush puts each line on
				// disk at once.
				_writer = new StreamWriter(path, false) { AutoFlush = true };
			}

			public void WriteLine(string line) => _writer.WriteLine(line);

			public void WriteDistance(TimeSpan time, double distance, double minimumStep)
			{
				// Example: step 0.5 and last 10.0, then 10.3 is skipped and 10.6 written; with a
				// step of 0 every distance is written.
				if (_lastDistance.HasValue && Math.Abs(distance - _lastDistance.Value) < minimumStep)
					return;
				WriteEntry(time, distance, null, null);
			}

			public void WriteEntry(TimeSpan time, double distance, double? pan, double? tilt)
			{
				_lastDistance = distance;
				// Milliseconds are truncated and a null pan or tilt prints empty, giving for
				// example 12345;10.6;;, of which clsClipIndexData reads the first two fields.
				WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};{1};{2};{3}", (long)time.TotalMilliseconds, distance, pan, tilt));
			}

			/// <summary>
			/// Disposing the writer closes the file; the index writer is not used after this.
			/// </summary>
			public void Dispose() => _writer.Dispose();
		}
	}
}
