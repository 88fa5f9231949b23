/*
 * Wraps a capture component behind IVideoRecorder and binds it to a PictureBox that shows the
 * image, forwarding that control's mouse and double-click events as recorder events. Callers pick
 * a device and call Init, which also starts Super's communication layer with the component, then
 * StartDevice, then the recording calls. Each successful step updates an internal state, and every
 * change of state raises StateChanged through the control's Invoke. While the state is Recording,
 * a 100 ms interval source polls time and file size and raises ProgressChanged. A static method
 * separately registers an Ethernet stream grabber whose settings are read and written over an RPC
 * client.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Helpers;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.Core.Logs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using CalveFen.Rpc.ClientNet48;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Video;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder
{
    internal class TorlatixVideoRecorder : IVideoRecorder, IDisposable
    {
        /// <summary>
        /// Set to null when Init fails and after Dispose; members other than GetFrame and Dispose
        /// dereference it without a null check, so they need a successful Init first.
        /// </summary>
        private global::ValvaRia.VideoInterfaces.IclsVCR _vcr;
        /// <summary>
        /// Changed only through ChangeState, and only after a successful call made through this
        /// class.
        /// </summary>
        private VideoRecorderState _state;
        /// <summary>
        /// Rendering target whose handle the component draws into; SetRenderingControl replaces it
        /// and moves the event subscriptions along with it.
        /// </summary>
        private PictureBox _pictureBox;

        /// <summary>
        /// Started and stopped only by ChangeState, so ticks run exactly while State is Recording.
        /// </summary>
        private readonly IntervalEventSource _recordingProgressChangedEventSource;
        private readonly ILogger _logger;

        /// <summary>
        /// A non-null control must be a PictureBoxWithDoubleClick, or the cast in
        /// RegisterForPictureBoxEvents throws; a null control skips the subscriptions.
        /// </summary>
        public TorlatixVideoRecorder(PictureBox pictureBox)
        {
            _pictureBox = pictureBox;
            RegisterForPictureBoxEvents(_pictureBox);

            // This runs before _recordingProgressChangedEventSource is assigned, and it reaches
            // that field only when NotInitialized differs from the default state value.
            ChangeState(VideoRecorderState.NotInitialized);

            _recordingProgressChangedEventSource = new IntervalEventSource(TimeSpan.FromMilliseconds(100), OnRecordingIntervalTick);
            _vcr = new Tech.Multimedia.clsVCR();
            // Licenses are read once, at construction.
            _vcr.EnabledLicenses = GetLicensesForRecording();
            _logger = Logger.Get<TorlatixVideoRecorder>(VXComponent.Video);
        }

        void _pictureBox_Move(object sender, EventArgs e)
        {
            SetAIPanelPosition();
        }

        void _pictureBox_Resize(object sender, EventArgs e)
        {
            SetAIPanelPosition();
        }

        private void SetAIPanelPosition()
        {
        }

        public global::ValvaRia.VideoInterfaces.IclsVCR VCR
        {
            get { return _vcr; }
        }

        /// <summary>
        /// Builds a new list on every read by casting each device name to string.
        /// </summary>
        public IReadOnlyList<string> RecordingDevices
        {
            get { return _vcr.DeviceNames.Cast<string>().ToList(); }
        }

        public bool IsRecording
        {
            // Reads the component's flags directly, so it can disagree with State, which follows
            // only successful calls made through this class.
            get { return _vcr.State.HasFlag(global::ValvaRia.VideoInterfaces.enmGrabberStates.stRecord); }
        }

        public TimeSpan RecordingTime
        {
            get { return _vcr.RecordingTime; }
        }

        public bool IsRecordingFileSizeAvailable
        {
            get { return _vcr.RecordingFileSizeAvailable; }
        }

        public double RecordingFileSize
        {
            get { return _vcr.RecordingFileSize; }
        }

        public string DeviceName
        {
            get { return _vcr.DeviceName; }
        }

        public string DeviceFramerate
        {
            get { return _vcr.Framerate; }
            set { _vcr.Framerate = value; }
        }

        public bool EnableVideoIndexFile
        {
            get { return _vcr.EnableVideoIndexFile; }
            set { _vcr.EnableVideoIndexFile = value; }
        }

        public string RecordingFileExtension
        {
            get { return _vcr.RecordingFileExtension; }
            set { _vcr.RecordingFileExtension = value; }
        }

        public double MainDistanceDirrenceToWriteIntoIndexFile
        {
            get { return _vcr.MainDistanceDirrenceToWriteIntoIndexFile; }
            set { _vcr.MainDistanceDirrenceToWriteIntoIndexFile = value; }
        }

        public VideoRecorderState State
        {
            get { return _state; }
        }

        /// <summary>
        /// Repeated calls with the same state are no-ops, so they neither raise the event nor
        /// restart the ticks. Entering Recording starts the ticks and any other state stops them:
        /// for example, Recording to Paused stops them and Paused to Recording starts them again.
        /// </summary>
        private void ChangeState(VideoRecorderState newState)
        {
            if (_state != newState)
            {
                if (newState == VideoRecorderState.Recording)
                {
                    _recordingProgressChangedEventSource.StartEmittingEvent();
                }
                else
                {
                    _recordingProgressChangedEventSource.StopEmittingEvent();
                }

                _state = newState;
                if (StateChanged != null && _pictureBox != null)
                {
                    // Control.Invoke runs the handlers synchronously on the control's thread and
                    // needs its window handle to exist.
                    _pictureBox.Invoke(StateChanged, this, newState);
                }
            }
        }

        private void OnRecordingIntervalTick()
        {
            // Raised without Control.Invoke, unlike StateChanged, so it runs on whatever thread
            // the interval source calls back on.
            ProgressChanged?.Invoke(this, new RecordingProgressEventArgs(RecordingTime, IsRecordingFileSizeAvailable, RecordingFileSize));
        }

        /// <summary>
        /// Assigns the device, then attaches the component to the control's handle. On a non-OK
        /// code or an exception, the component is dropped and the communication layer is started
        /// with null; on success it is started with the component. State is not changed here.
        /// </summary>
        public virtual RecorderResult Init(string deviceName)
        {
            try
            {
                _vcr.DeviceName = deviceName;

                // A null control throws at this point, and the catch block reports that as a
                // failure.
                var result = _vcr.Init(_pictureBox.Handle);

                if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.OK)
                {
                    _vcr = null;
                    Super.StartValvaRiaCOMM(null);
                    return RecorderResult.Failure(result.ToString());
                }

                Super.StartValvaRiaCOMM(_vcr);
                return RecorderResult.Success;
            }
            catch (Exception ex)
            {
                _vcr = null;
                Super.StartValvaRiaCOMM(null);
                return RecorderResult.Failure(ex.Message);
            }
        }

        /// <summary>
        /// Does the same, but with an explicit window handle, and after a successful start it
        /// passes startingParameters unchanged to the communication instance.
        /// </summary>
        public RecorderResult Init(string deviceName, IntPtr handle, Dictionary<string, Dictionary<string, int>> startingParameters)
        {
            try
            {
                _vcr.DeviceName = deviceName;

                var result = _vcr.Init(handle);

                // Unlike the other overload, this failure path does not call
                // StartValvaRiaCOMM(null).
                if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.OK)
                {
                    _vcr = null;
                    return RecorderResult.Failure(result.ToString());
                }

                Super.StartValvaRiaCOMM(_vcr);
                // If this throws, the catch drops the component and restarts the communication
                // layer with null, even though the start above succeeded.
                Super.ValvaRiaCOMMInstance.SetConfigParametersToDevices(startingParameters);

                return RecorderResult.Success;
            }
            catch (Exception ex)
            {
                _vcr = null;
                Super.StartValvaRiaCOMM(null);
                return RecorderResult.Failure(ex.Message);
            }
        }

        /// <summary>
        /// ORs one flag into a bitmask for each licensed module. For example, VGA and Sector
        /// licensed but not Panoramic gives vlVideoVGA | vlVideoSector, and nothing licensed gives
        /// vlNone.
        /// </summary>
        private enmVideoLicenses GetLicensesForRecording()
        {
            var license = ValvaRiaCommon.Application.Environment.CurrentLicense;

            enmVideoLicenses availableVideoLicensesThisProgram = enmVideoLicenses.vlNone;
            if (license.CheckModule(Modules.VideoVGA).Value == LicResult.Yes)
            {
                availableVideoLicensesThisProgram |= enmVideoLicenses.vlVideoVGA;
            }
            if (license.CheckModule(Modules.VideoPanoramic).Value == LicResult.Yes)
            {
                availableVideoLicensesThisProgram |= enmVideoLicenses.vlVideoPanoramic;
            }
            if (license.CheckModule(Modules.VideoSector).Value == LicResult.Yes)
            {
                availableVideoLicensesThisProgram |= enmVideoLicenses.vlVideoSector;
            }

            return availableVideoLicensesThisProgram;
        }

        public event EventHandler<EventArgs> VideoClicked;

        public event EventHandler<EventArgs> VideoDoubleClicked;

        public event EventHandler<EventArgs> VideoMouseMoved;

        public event EventHandler<VideoRecorderState> StateChanged;

        public event EventHandler<RecordingProgressEventArgs> ProgressChanged;

        /// <summary>
        /// The double-click subscription goes through a cast, so a plain PictureBox throws
        /// InvalidCastException after the first four handlers are already attached.
        /// </summary>
        private void RegisterForPictureBoxEvents(PictureBox pictureBox)
        {
            if (pictureBox == null)
            {
                return;
            }

            pictureBox.Resize += _pictureBox_Resize;
            pictureBox.Move += _pictureBox_Move;
            pictureBox.MouseDown += OnPictureBoxClick;
            pictureBox.MouseMove += OnPictureBoxMouseMove;
            ((PictureBoxWithDoubleClick)pictureBox).DoubleClick += OnPictureBoxDoubleClick;
        }

        /// <summary>
        /// Removes exactly the handlers that RegisterForPictureBoxEvents adds, so switching
        /// controls leaves no subscription on the old one.
        /// </summary>
        private void UnregisterFromPictureBoxEvents(PictureBox pictureBox)
        {
            if (pictureBox == null)
            {
                return;
            }

            pictureBox.Resize -= _pictureBox_Resize;
            pictureBox.Move -= _pictureBox_Move;
            pictureBox.MouseDown -= OnPictureBoxClick;
            pictureBox.MouseMove -= OnPictureBoxMouseMove;
            ((PictureBoxWithDoubleClick)pictureBox).DoubleClick -= OnPictureBoxDoubleClick;
        }

        private void OnPictureBoxMouseMove(object sender, MouseEventArgs e)
        {
            VideoMouseMoved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wired to MouseDown, so it fires on the press of any button rather than on a completed
        /// click.
        /// </summary>
        private void OnPictureBoxClick(object sender, MouseEventArgs e)
        {
            VideoClicked?.Invoke(this, EventArgs.Empty);
        }

        private void OnPictureBoxDoubleClick(object sender, EventArgs e)
        {
            VideoDoubleClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The fullscreen handler calls this after the control returns to its panel, so the video
        /// fits the new size.
        /// </summary>
        public void UpdateVideoSizeToControlSize()
        {
            _vcr.Repaint();
            SetAIPanelPosition();
        }

        public void OpenColorCorrectionDialog(IWin32Window ownerWindow)
        {
            _vcr.DeviceColorCorrectionDlg(ownerWindow, true, Point.Empty);
        }

        /// <summary>
        /// Passing the same control, compared by handle, changes nothing. Otherwise the
        /// subscriptions move to the new control and the component is re-initialized on its handle;
        /// that return code is ignored and State is left unchanged.
        /// </summary>
        public void SetRenderingControl(PictureBox renderingControl)
        {
            if (_pictureBox == null || _pictureBox.Handle != renderingControl.Handle)
            {
                UnregisterFromPictureBoxEvents(_pictureBox);
                _pictureBox = renderingControl;
                RegisterForPictureBoxEvents(_pictureBox);
                _vcr.Init(renderingControl.Handle);
            }
        }

        /// <summary>
        /// On OK the state becomes Playing, which also stops the progress ticks; on failure the
        /// state stays as it was and the return code's name is the message.
        /// </summary>
        public RecorderResult StartDevice()
        {
            var result = _vcr.StartDevice();

            if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.OK)
            {
                return RecorderResult.Failure(result.ToString());
            }

            ChangeState(VideoRecorderState.Playing);

            return RecorderResult.Success;
        }

        /// <summary>
        /// fileName is passed by ref, so any value the component writes back reaches the caller.
        /// </summary>
        public RecorderResult StartRecording(ref string fileName)
        {
            var result = _vcr.StartRecord(ref fileName);

            var license = TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense;
            if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.OK)
			{
                return RecorderResult.Failure(result.ToString());
            }
            // Calibration is written before the state changes, and failures there are only logged,
            // so they never fail the recording.
            if (license.CheckModule(Modules.AccusticalLaser).Value == LicResult.Yes)
            {
				AddLaserCalibrationToIndexFile(_vcr, Super.ValvaRiaCOMM, _logger);
			}
			ChangeState(VideoRecorderState.Recording);

            return RecorderResult.Success;
        }

		/// <summary>
		/// A successful stop returns to Playing, which stops the progress ticks.
		/// </summary>
		public RecorderResult StopRecording()
        {
            var result = _vcr.StopRecord();

            if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.OK)
            {
                return RecorderResult.Failure(result.ToString());
            }

            ChangeState(VideoRecorderState.Playing);

            return RecorderResult.Success;
        }

        /// <summary>
        /// Pausing stops the progress ticks; ResumeRecording restarts them by returning to
        /// Recording.
        /// </summary>
        public RecorderResult PauseRecording()
        {
            var result = _vcr.PauseRecord();

            if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.OK)
            {
                return RecorderResult.Failure(result.ToString());
            }

            ChangeState(VideoRecorderState.Paused);

            return RecorderResult.Success;
        }

        public RecorderResult ResumeRecording()
        {
            var result = _vcr.ResumeRecord();

            if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.OK)
            {
                return RecorderResult.Failure(result.ToString());
            }

            ChangeState(VideoRecorderState.Recording);

            return RecorderResult.Success;
        }

        public bool IsPictureTypeSupported(PictureType pictureType)
        {
            var supportedPictureTypes = _vcr.GetPictureTypes();
            return supportedPictureTypes.HasFlag(pictureType.ToClsPictureType());
        }

        public RecorderResult GrabPicture(ref string path, PictureType pictureType, int quality)
        {
            var result = _vcr.GrabPicture(ref path, pictureType.ToClsPictureType(), quality);

            if (result != global::ValvaRia.VideoInterfaces.enmRetCodes.OK)
            {
                return RecorderResult.Failure(result.ToString());
            }
            return RecorderResult.Success;
        }

        /// <summary>
        /// Gets current frame from device. If device isn't playing, returns null
        /// Caller must dispose the Bitmap himself!
        /// </summary>
        public Bitmap GetFrame()
        {
            return _vcr?.GetFrame();
        }

        /// <summary>
        /// Disposes the tick source first, then stops live video, then the device, then closes the
        /// component. An exception in any of these steps is logged and skips the remaining ones.
        /// The reference is dropped and the control events are unsubscribed either way.
        /// </summary>
        public void Dispose()
        {
            _recordingProgressChangedEventSource.Dispose();
            try
            {
                if (_vcr != null)
                {
                    this._vcr.StopLiveVideo();
                    this._vcr.StopDevice();
                    this._vcr.Close();
                }
            }
            catch (Exception e)
            {
                _logger.Exception(e, "Exception while stopping video");
            }

            this._vcr = null;
            UnregisterFromPictureBoxEvents(_pictureBox);
        }

		/// <summary>
		/// Writes slope and intercept only when both reads succeed and the slope's magnitude
		/// exceeds 1e-15; for example, a slope of 0.0 logs a warning and writes nothing. Every
		/// failure is logged and none is thrown.
		/// </summary>
		private static void AddLaserCalibrationToIndexFile(global::ValvaRia.VideoInterfaces.IclsVCR vcr, ValvaRiaCOMM_V4.ValvaRiaCOMM valvaRiaCOMM, ILogger logger)
		{
			if (valvaRiaCOMM != null)
			{
				try
				{
					var laserSlope = valvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.ccLaserSlope, out var laserSlopeRetrieved);
					var laserIntercept = valvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.ccLaserIntercept, out var laserInterceptRetrieved);

					if (laserSlopeRetrieved && laserInterceptRetrieved && Math.Abs(laserSlope) > 1e-15)
					{
						vcr.WriteLaserCalibrationInfoToIndexFile(laserSlope, laserIntercept);
						logger.Info("Laser calibration values added to index file");
					}
					else
					{
						logger.Warning($"Spirallo is licensed, but laser calibration values are not available. LaserSlopeRetrieved={laserSlopeRetrieved}, LaserInterceptRetrieved={laserInterceptRetrieved}");
					}
				}
				catch (Exception e)
				{
					logger.Exception(e, "Cannot save laser calibration values in index file");
				}
			}
			else
			{
				logger.Warning("Video recording started, but ValvaRiaCOMM instance is null => cannot get laser calibration values");
			}
		}

		/// <summary>
		/// Registers Ethernet Video stream to core video grabber.
		/// </summary>
		public static void RegisterEthernetVideoStreamGrabber()
		{
			// The proxy receives a factory instead of the client, so the shared RPC instance is
			// looked up each time the proxy invokes it.
			Func<global::ValvaRia.VideoInterfaces.IBasicVideoGrabber> grabberFactory = () => new EthernetVideoGrabberProxy(() => ValvaRiaRpcClient.Instance);

			// Returns false when there is no license object, when the VideoFromNetwork feature is
			// missing, or when the RPC client fails to start; the out value of TryStart is
			// discarded.
			Func<bool> initializeEthernetVideoStreamGrabber = () =>
			{
				try
				{
					var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
					if (license == null)
						return false;

					var isLicensed = license.CheckFeature((int)Features.VideoFromNetwork).Value == LicResult.Yes;
					if (!isLicensed)
						return false;

					return ValvaRiaRpcClient.Instance.TryStart(out _);
				}
				catch
				{
					// During installer/build processes the ValvaRia common/licensing objects
					// used above may throw NullReferenceException or other exceptions.
					// In these contexts the grabber is not needed — return false.
					return false;
				}
			};

			// Each call fetches the RPC client and its video grabber service, and the two
			// delegates below capture that service.
			Func<Tech.Multimedia.clsVCR, Tech.Multimedia.GrabberSettings.SettingsGrabber_Base> settingsGrabberFactory = (vcr) =>
			{
				var client = ValvaRiaRpcClient.Instance;
				var videoGrabberService = client.GetVideoGrabberService();
				Func<List<Tech.Multimedia.GrabberSettings.Settings_EthernetVideoStream.SettingDescriptorInfo>> getSettingsAsync = () =>
				{
					// GetAwaiter().GetResult() blocks the calling thread until the reply arrives
					// and rethrows a failure unwrapped instead of as an AggregateException.
					var response = ((IApiVideoGrabberSettingsFeature)videoGrabberService).GetSettingsAsync(new VideoGrabberRequest()).GetAwaiter().GetResult();
					var result = new List<Tech.Multimedia.GrabberSettings.Settings_EthernetVideoStream.SettingDescriptorInfo>();
					foreach (var descriptor in response.Settings)
					{
						// Copies every descriptor field, converting the type enum to its integer
						// value.
						result.Add(new Tech.Multimedia.GrabberSettings.Settings_EthernetVideoStream.SettingDescriptorInfo
						{
							Key = descriptor.Key,
							DisplayName = descriptor.DisplayName,
							Type = (int)descriptor.Type,
							CurrentValue = descriptor.CurrentValue,
							DefaultValue = descriptor.DefaultValue,
							MinValue = descriptor.MinValue,
							MaxValue = descriptor.MaxValue,
							EnumValues = descriptor.EnumValues
						});
					}
					return result;
				};

				// Sends all pairs in one request in their list order and blocks until the call
				// completes.
				Action<List<KeyValuePair<string, string>>> saveSettingsAsync = (values) =>
				{
					var request = new VideoGrabberSetSettingsRequest();
					foreach (var kv in values)
					{
						request.Values.Add(new CalveFen.Api.FeatureInterfaces.Video.SettingValue { Key = kv.Key, Value = kv.Value });
					}
					((IApiVideoGrabberSettingsFeature)videoGrabberService).SetSettingsAsync(request).GetAwaiter().GetResult();
				};

				return new Tech.Multimedia.GrabberSettings.Settings_EthernetVideoStream(getSettingsAsync, saveSettingsAsync);
			};

			// Only hands over the factories; nothing here creates a grabber or contacts the RPC
			// client.
			Tech.Multimedia.clsVCR.RegisterExternalGrabber(
				displayName: "Ethernet Video Stream",
				grabberFactory: grabberFactory,
				initialize: initializeEthernetVideoStreamGrabber,
				settingsFactory: settingsGrabberFactory);
		}
	}
}
