/*
 * Hosts the video area of the application as a partial WinForms user control that switches between
 * a live recorder, a file player and a photo view, tracked in _currentMode. Its public properties
 * report recorder and player state and read "don't ask" and timing options fresh from the
 * application configuration on every access. Initialize builds and wires the controls once:
 * tooltips, the on-screen overlay context menu, event handlers and the two fullscreen handlers. At
 * run time the shared ValvaRiaCOMM event callback updates the overlay, the arrow command and the
 * distance counter, and clicks in the overlay menu are pushed back to ValvaRiaCOMM. Dispose undoes
 * this wiring and stops video in a fixed order, guarded so it runs only once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.SHARED;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRiaCOMM_V4;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using ValvaRia.VideoInterfaces;
using IVideoPlayer = TORLATIX.App.ValvaRia.VX.UI.Video.Player.IVideoPlayer;
using EventTypes = TORLATIX.ValvaRiaCOMM_V4.ValvaRiaCOMM.EventTypes;
using VCRState = ValvaRia.VideoInterfaces.enmGrabberStates;
using Infragistics.Win.UltraWinEditors;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.App.ValvaRia.VX.UI.Video;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.App.ValvaRia.VX.UI.VideoPlayback;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class VideoContainer : UserControl
	{
		/// <summary>
		/// True only when a recorder exists, it has a VCR, and the VCR state is Connected or any
		/// state declared after it in the grabber-state enum, so the result depends on that enum's
		/// ordering; a null recorder makes the null-conditional yield null and the result false.
		/// </summary>
		public bool IsRecorderActive
		{
			get
			{
				return _recorder?.VCR != null && _recorder.VCR.State >= VCRState.Connected;
			}
		}

		public event EventHandler<VideoPositionChangedEventArgs> VideoPositionChanged;

		public bool IsSynchronizationEnabled
		{
			get
			{
				// Reads the checkbox directly, so it always matches what the user currently sees.
				return checkEnableSynchronization.Checked;
			}
		}

		public bool CanResumeVideoOnDistanceChange
		{
			get
			{
				// True only when the "don't ask to restore paused recording" setting is false (a
				// missing setting counts as false) and m_SuspendResumeVideoRecordingQuestion is
				// false; while that field keeps its initial true value, this returns false.
				return !TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingBool(
						   "GeneralSettings_DontAskToRestorePausedRecordingOnCameraMove", false) &&
					   !m_SuspendResumeVideoRecordingQuestion;
			}
		}

		public bool SkipMessageStopVideoAtEndOfInspection
		{
			get
			{
				// Read from configuration on each access rather than cached, so a changed setting
				// applies at the next check; a missing setting yields false.
				return TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingBool(
					"GeneralSettings_DontAskToEndRecordingOnInspectionEnd", false);
			}
		}

		public bool SkipMessageStartVideoAtBeginOfInspection
		{
			get
			{
				return TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingBool(
					"GeneralSettings_DontAskToStartRecordingOnInspectionStart", false);
			}
		}

		public int VideoFollowTime
		{
			get
			{
				// A missing setting yields 0; the value is re-read from configuration on every
				// access.
				return TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingInt(
					"GeneralSettings_VideoFollowTime", 0);
			}
		}

		public bool IsVideoRecording
		{
			get
			{
				return _recorder != null && _recorder.IsRecording;
			}
		}

		public bool IsVideoPaused
		{
			get
			{
				// The recorder takes precedence: whenever _recorder is set, the player's state is
				// ignored even if a player also exists, and with neither present the video counts
				// as not paused.
				if (_recorder != null)
				{
					return _recorder.State == VideoRecorderState.Paused;
				}
				else if (_player != null)
				{
					return _player.State == VideoState.Paused;
				}
				else
				{
					return false;
				}

			}
		}

		public bool IsCurrentMultilineVideoPaused
		{
			get
			{
				// Without any multi-line recording this short-circuits to false, so
				// HasCurrentLinePaused is only consulted when one exists.
				if (VideoRecording.HasMultiLineRecording() == false)
					return false;

				return VideoRecording.HasCurrentLinePaused();
			}
		}

		#region private-variables

		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.VideoContainer";
		private const string CLASSNAME_LOG = "VX.VideoContainer";

		private const string CloseLiveVideo = "LVID_CLOSE";
		private const string RecordLiveVideo = "LVID_RECORD";
		private const string PauseLiveVideo = "LVID_PAUSE";
		private const string StopLiveVideo = "LVID_STOP";
		private const string TakeVideoPhoto = "TAKE_PHOTO";
		private const string AnalyzeVideoPhoto = "ANALYZE_PHOTO";
		private const string OpenPhotoAssistant = "PHOTO_ASSISTANT";
		private const string OpenDrawingTool = "DRAWING_TOOL";
		private const string SetArrow = "SET_ARROW";
		private const string RecordingStatus = "REC_ON_IMAGE";
		private const string ColorCorrection = "COLOR_CORRECTION";
		private const string FullScreenRecording = "FULLSCREEN";
		private const string MaximizeMinimize = "MAXIMIZE";

		private bool m_appIdleLiveVideo = false;

		private IVideoPlayer _player;

		private IVideoRecorder _recorder;

		private ContainerMode _currentMode;

		/// <summary>
		/// Replaced in Initialize outside design mode: a release type of "STAGE" gives "_STAGE",
		/// "DEV" gives "_DEV", and any other value or a missing attribute gives an empty suffix;
		/// only in design mode does "_DEV" remain.
		/// </summary>
		private string _pictureSuffix = "_DEV";

		private Image m_InitImage;

		private UpdatePlayerPlaybackPositionMode _updatePlayerPlaybackPositionMode;

		private List<VideoContainerPhotoViewModel> m_PhotoList = new List<VideoContainerPhotoViewModel>();
		private int m_PhotoListCurrentIndex = -1; // -1 invalid index

		private string m_RecordFile = "";
		private string m_RecordFileNameOnly = "";
		private string m_RecordFilePhotoExtension = "";

		private string m_LastRecordedFile = "";

		private string m_CurrentPlaybackVideofile = "";

		private PictureType m_RecordFilePictureType;

		private clsClipIndexData m_CurrentPlaybackIndexData;

		private System.Data.Entity.Core.Objects.DataClasses.EntityObject m_CurrentEntityObject;
		private UltraToolTipManager m_ToolTip = new UltraToolTipManager();

		private ContextMenu m_ContextMenuOSDMouseObjects;

		private String trackbarPlaybackSpeedTip;

		private VideoState _videoStateBeforeDrag;
		private bool m_ChangingPlayerType;

		private bool _stopVideoAfterTimeout = false;  // By default, do not stop recording after timeout

		private double m_DistanceCounter;

		private System.Timers.Timer m_DistanceCounterTimer;
		private System.Timers.Timer m_AudioMeterTimer;

		private bool m_stopVideoOnObservationDialogClose = false;  // This field is used only to determine if the video should stop when the dialog closes.
		/// <summary>
		/// Field initializers run before the constructor body, so this copies the UI setting's
		/// value once at construction; later changes to the setting do not reach an existing
		/// container.
		/// </summary>
		public bool IsVideoPromptEnabled { get; set; } = UISettings.Current.LiveVideo_ShowVideoPrompts;

		/// <summary>
		/// Starts true, which keeps CanResumeVideoOnDistanceChange false until this is cleared.
		/// </summary>
		private bool m_SuspendResumeVideoRecordingQuestion = true;

		// JogShuttle
		private bool m_JogShuttleInitialised = false;
		private bool m_JogShuttleActivate = true;
		/// <summary>
		/// Down/up and right/left offsets are paired with opposite signs and equal size: 30 and
		/// -30, 10 and -10.
		/// </summary>
		private int m_StickDownOfs = 30;
		private int m_StickUpOfs = -30;
		private int m_StickRightOfs = 10;
		private int m_StickLeftOfs = -10;

		private VideoFullscreenHandler _fullscreenHandler;

		private VideoRecordingFullscreenHandler _videoRecordingFullscreenHandler;
		private const string CLASSNAME_VideoRecordingFullscreenHandler = "VideoRecordingFullscreenHandler";
		private VideoControlStateProvider _videoControlsStateProvider = new VideoControlStateProvider();

		private bool trackBarPlaybackCurrentPositionMouseDownPressed;
		/// <summary>
		/// Set at the start of Dispose so a second call, including one triggered during teardown,
		/// returns at once.
		/// </summary>
		private bool IsDisposed_VideoContainer;
		private bool m_VideoRecordingDisabled;

		#endregion

		#region controls

		private System.Windows.Forms.CheckBox checkEnableSynchronization;
		private System.Windows.Forms.SplitContainer splitMain;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabFunctionsMain;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private System.Windows.Forms.TableLayoutPanel progressBarTablePanel;
		private System.Windows.Forms.TableLayoutPanel playbackTablePanel;
		private System.Windows.Forms.TableLayoutPanel videoControlTablePanel;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutCmdPanel;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.Misc.UltraButton cmdNoneStartLiveVideo;
		private System.Windows.Forms.Panel panelBlink;
		private System.Windows.Forms.Panel panelContainerObject;
		private LiveVideoPictureBox picPhotoVideo;
		private Infragistics.Win.Misc.UltraButton cmdPlaybackStop;
		private Infragistics.Win.Misc.UltraButton cmdPlaybackPlayPause;
		private Infragistics.Win.Misc.UltraButton cmdPlaybackPhoto;
		private Infragistics.Win.Misc.UltraButton cmdPlaybackClose;
		private System.Windows.Forms.Label lblPlaybackTimeTotal;
		private System.Windows.Forms.Label lblPlaybackTimeCurrent;
		private System.Windows.Forms.Label lblLiveVideoTimeCurrent;
		private System.Windows.Forms.Label lblMicLevelText;
		private Infragistics.Win.Misc.UltraButton cmdNonePA;
		private PictureBoxWithDoubleClick picVideoPlayback;
		private Infragistics.Win.Misc.UltraButton cmdPlaybackPlayReverse;
		private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBarPlaybackSpeed;
		private Infragistics.Win.UltraWinEditors.UltraTrackBar trackBarPlaybackCurrentPosition;
		private Infragistics.Win.Misc.UltraButton cmdNoneNextPhoto;
		private Infragistics.Win.Misc.UltraButton cmdNonePrevPhoto;
		private Infragistics.Win.Misc.UltraButton cmdNoneRotateLeftPhoto;
		private System.Windows.Forms.Label lblLiveVideoSizeCurrent;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBarAudioMeter;
		private Infragistics.Win.Misc.UltraButton cmdPictureDrawing;
		private Infragistics.Win.Misc.UltraButton cmdPrintPicture;
		private PhotoControl photoControl1;
		private Infragistics.Win.Misc.UltraButton cmdSwitchFullscreen;
		private ActionButtonsControl videoCommandPanel;
		private System.Windows.Forms.ComboBox cmdPlayerType;
		private Infragistics.Win.Misc.UltraButton cmdSwitchPlayerType;
		private Infragistics.Win.Misc.UltraButton cmdPlaybackAnalyzeFrame;

		#endregion

		public VideoContainer()
		{
			// Initialize builds the controls and wiring first; the model is then assigned through
			// the ProjectModel property so SetProjectModel attaches the InspectionChanged handler,
			// and a null current project leaves the model null with nothing subscribed.
			Initialize();
			// subscribe to event so we know when an inspection is selected and can change the toolbar accordingly
			ProjectModel = (ProjectModel)WCProject.CurrentProject?.ProjectModel;

		}

		protected override void Dispose(bool disposing)
		{
			if (IsDisposed_VideoContainer)
			{
				return;
			}

			// Marked disposed before any teardown step so re-entrant calls from the steps below
			// cannot run the sequence twice.
			IsDisposed_VideoContainer = true;

			if (disposing)
			{
				// UI events
				cmdPlaybackPlayReverse.Click -= cmdPlaybackPlayReverse_Click;
				cmdPlaybackClose.Click -= cmdPlaybackClose_Click;
				cmdPlaybackPhoto.Click -= cmdPlaybackPhoto_Click;
				cmdPlaybackStop.Click -= cmdPlaybackStop_Click;
				cmdPlaybackPlayPause.Click -= cmdPlaybackPlayPause_Click;
				checkEnableSynchronization.CheckedChanged -= checkEnableSynchronization_Changed;
				flowLayoutCmdPanel.VisibleChanged -= FlowLayoutCmdPanel_VisibleChanged;

				// From Overview tab
				cmdPrintPicture.Click -= cmdPrintPicture_Click;
				cmdPictureDrawing.Click -= cmdPictureDrawing_Click;
				cmdNoneNextPhoto.Click -= cmdNoneNextPhoto_Click;
				cmdNonePrevPhoto.Click -= cmdNonePrevPhoto_Click;
				cmdNonePA.Click -= cmdNonePA_Click;
				cmdNoneStartLiveVideo.Click -= cmdNoneStartLiveVideo_Click;
				cmdNoneRotateLeftPhoto.Click -= cmdNoneRotateLeftPhoto_Click;

				picVideoPlayback.MouseDown -= picVideoPlayback_MouseDown;

				Resize -= VideoContainer_Resize;

				cmdPlayerType.SelectedIndexChanged -= cmdPlayerType_SelectedIndexChanged;

				// Order matters here: live video is closed, then the picture box is disposed, then
				// Stop runs, and only afterwards are the remaining handlers detached.
				CloseLiveVideoClick();

				picPhotoVideo.Dispose();

				Stop();

				// Removes the handlers that Initialize added with EventHandlersSubscription(true);
				// the two calls must stay paired so no handler is left attached.
				EventHandlersSubscription(false);

				if (m_ContextMenuOSDMouseObjects != null)
				{
					m_ContextMenuOSDMouseObjects.Dispose();

					// Detaches the shared click handler from each of the five items built in
					// InitializeContextMenuOSDMouseObjects.
					foreach (Object m in m_ContextMenuOSDMouseObjects.MenuItems)
						(m as MenuItem).Click -= MenuItemOSDMouseObjects_Click;
				}


				// The ValvaRiaCOMM callback and the measurement module are only torn down when the
				// shared ValvaRiaCOMM instance exists.
				if (Super.ValvaRiaCOMM != null)
				{
					Super.ValvaRiaCOMM.SomethingHappened -= ValvaRiaCOMM_SomethingHappened;


					SpecialModules.iBAKSoftControlMeasurement.Stop(Super.ValvaRiaCOMM);

				}

				// Both fullscreen handlers are created only outside design mode, so either may be
				// null here.
				if (_fullscreenHandler != null)
				{
					_fullscreenHandler.Dispose();
				}

				if (_videoRecordingFullscreenHandler != null)
				{
					_videoRecordingFullscreenHandler.Dispose();
				}


				// unsubscirbe from event to avoid memory leaks	
				if (_projectModel !=null)
				{
					// Detaching from the model releases the model's reference to this control
					// through the event.
					_projectModel.InspectionChanged -= OnInspectionChanged;
				}
			}

			// Runs on every first call, including a call with disposing false, where only this
			// base step happens.
			base.Dispose(disposing);
		}


		private void Initialize()
		{
			InitializeComponent();

			// In the designer the runtime setup is skipped, leaving only the designer-built
			// controls and the transparent background below.
			if (!DesignMode)
			{
				// Determine internal/dev-version release setting.
				var versionType = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyReleaseVersionType), false);
				// Takes the first AssemblyReleaseVersionType attribute on the executing assembly;
				// with none present the value falls back to an empty string.
				var versionTypeValue = versionType.Cast<AssemblyReleaseVersionType>().FirstOrDefault()?.Value ?? string.Empty;
				_pictureSuffix = (versionTypeValue == "STAGE" || versionTypeValue == "DEV") ? "_" + versionTypeValue : string.Empty;

				SetBackgroundPicture();

				// Handle UI localization which is not done by the Designer.
				lblMicLevelText.Text = Translation.Tip(CLASS_NAME, "lblMicLevelText", "mic volume:");

				InitializeContextMenuOSDMouseObjects();

				EventHandlersSubscription();

				InitializeControls();

				InitializeToolTips();

				ChangePlayPauseButtonState();

				// The mode is set to None before UpdateMode so the first layout starts from the
				// no-video state.
				_currentMode = ContainerMode.None;

				UpdateMode();

				// The mode is passed as a lambda so the handler always reads the live
				// _currentMode, while _player is passed as whatever reference the field holds at
				// this moment.
				_fullscreenHandler = new VideoFullscreenHandler(cmdSwitchFullscreen, () => _currentMode, _player, panelContainerObject, picVideoPlayback, m_ToolTip);
				// No button is given to the recording handler; its fullscreen toggle is driven
				// from the command panel through FullScreenRecordingClick.
				_videoRecordingFullscreenHandler = new VideoRecordingFullscreenHandler(null, () => _currentMode, panelContainerObject, picPhotoVideo, m_ToolTip);
			}

			// Runs in design mode as well, unlike the setup above.
			picPhotoVideo.BackColor = Color.Transparent;
		}

		private void InitializeToolTips()
		{
			// Each text is looked up by this class name and control key, with the English string
			// as the fallback.
			string toolTipText = Translation.Tip(CLASS_NAME, "cmdNonePrevPhoto", "Previous photo");
			SetToolTip(cmdNonePrevPhoto, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdNoneNextPhoto", "Next photo");
			SetToolTip(cmdNoneNextPhoto, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdNonePA", "Open Photo Assistant");
			SetToolTip(cmdNonePA, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdPictureDrawing", "Open drawing tool");
			SetToolTip(cmdPictureDrawing, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdPrintPicture", "Print picture");
			SetToolTip(cmdPrintPicture, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdNoneStartLiveVideo", "Start video");
			SetToolTip(cmdNoneStartLiveVideo, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdNoneRotateLeftPhoto", "Rotate left");
			SetToolTip(cmdNoneRotateLeftPhoto, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdPlaybackClose", "Close");
			SetToolTip(cmdPlaybackClose, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdPlaybackStop", "Stop");
			SetToolTip(cmdPlaybackStop, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdPlaybackPlayReverse", "Play reverse");
			SetToolTip(cmdPlaybackPlayReverse, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdPlaybackPhoto", "Get photo from video");
			SetToolTip(cmdPlaybackPhoto, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "checkEnableSynchronization", "turn on/off synchronization with observations");
			SetToolTip(checkEnableSynchronization, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "cmdPlaybackAnalyzeFrame", "Analyze video frame");
			SetToolTip(cmdPlaybackAnalyzeFrame, toolTipText);
			// The speed prefix is kept in a field so the tooltip can be rebuilt from it; with a
			// track bar value of 2 the text reads "Current playback speed: 2x".
			trackbarPlaybackSpeedTip = Translation.Tip(CLASS_NAME, "trackbarPlaybackSpeed", "Current playback speed: ");
			toolTipText = trackbarPlaybackSpeedTip + trackBarPlaybackSpeed.Value.ToString() + "x";
			SetToolTip(trackBarPlaybackSpeed, toolTipText);
			toolTipText = Translation.Tip(CLASS_NAME, "trackbarPlaybackCurrentPosition", "Current playback position");
			SetToolTip(trackBarPlaybackCurrentPosition, toolTipText);
		}


		#region Project model
		private ProjectModel _projectModel;

		internal ProjectModel ProjectModel
		{
			get { return _projectModel; }
			set { SetProjectModel(value); }
		}

		/// <summary>
		/// Assigning the same instance returns early, which prevents the handler from being
		/// attached twice; assigning null detaches from the old model and leaves nothing
		/// subscribed.
		/// </summary>
		private void SetProjectModel(ProjectModel newModel)
		{
			if (_projectModel == newModel) return;

			if (_projectModel != null)
				_projectModel.InspectionChanged -= OnInspectionChanged;

			_projectModel = newModel;

			if (_projectModel != null)
				_projectModel.InspectionChanged += OnInspectionChanged;
		}
		#endregion

		public global::ValvaRia.VideoInterfaces.IclsVCR GetActiveVCRInstance()
		{
			// Null when no recorder exists or the recorder has no VCR.
			return _recorder?.VCR;
		}

		#region UI-Stuff-Not-Refactored

		// Stuff that is just too fancy to be condensed into a function, or
		// just untouchable. They are in "UI-Stuff-Not-Refactored" region so
		// we can identify them easily at a later stage.


		/// <summary>
		/// Hooking up Winforms tooltip to a tooltipmanager for IG event messages
		/// </summary>
		/// <param name="control">The control we want to have the tooltip</param>
		/// <param name="toolTipText">The text we want to have on the eventual tooltip</param>
		private void SetToolTip(Control control, string toolTipText)
		{
			// Wraps the text in an UltraToolTipInfo with the default image and an empty title, and
			// registers it for the control on the shared tooltip manager m_ToolTip.
			UltraToolTipInfo ultraToolTipInfo1 = new UltraToolTipInfo(toolTipText, Infragistics.Win.ToolTipImage.Default, string.Empty,
																										 Infragistics.Win.DefaultableBoolean.True);
			m_ToolTip.SetUltraToolTip(control, ultraToolTipInfo1);
		}

		/// <summary>
		/// Builds five items, each tagged with its OSDObjects value; MenuItemOSDMouseObjects_Click
		/// reads that tag to know which overlay to select.
		/// </summary>
		private void InitializeContextMenuOSDMouseObjects()
		{
			m_ContextMenuOSDMouseObjects = new ContextMenu();

			MenuItem mi1 = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_Arrow", "Arrow"));
			mi1.Click += MenuItemOSDMouseObjects_Click;
			mi1.Visible = true;
			mi1.Tag = OSDObjects.Arrow;

			MenuItem mi2 = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_ViewDirection", "View direction"));
			mi2.Click += MenuItemOSDMouseObjects_Click;
			mi2.Visible = true;
			mi2.Tag = OSDObjects.FieldOfView;

			MenuItem mi3 = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_Crosshair", "Crosshair"));
			mi3.Click += MenuItemOSDMouseObjects_Click;
			mi3.Visible = true;
			mi3.Tag = OSDObjects.Crosshair;

			MenuItem mi4 = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_Logo", "Logo"));
			mi4.Click += MenuItemOSDMouseObjects_Click;
			mi4.Visible = true;
			mi4.Tag = OSDObjects.Logo;

			MenuItem mi5 = m_ContextMenuOSDMouseObjects.MenuItems.Add(Translation.Txt(CLASS_NAME, "InitializeContextMenuOSDMouseObjects_None", "None"));
			mi5.Click += MenuItemOSDMouseObjects_Click;
			mi5.Visible = true;
			mi5.Tag = OSDObjects.None;
		}

		private void MenuItemOSDMouseObjects_Click(object sender, System.EventArgs e)
		{
			// The sender is cast directly, so this handler is meant only for the menu items built
			// in InitializeContextMenuOSDMouseObjects.
			MenuItem objMenuItemOSDMouseObject = (MenuItem)sender;

			// Clicking a checked item turns the overlay off. None is sent to ValvaRiaCOMM, and the
			// local picture box is set to None.
			if (objMenuItemOSDMouseObject.Checked == true)
			{
				var osd_none = OSDObjects.None;

				// The overlay value is sent as its integer form, with the remaining arguments
				// passed as 0, 0 and null.
				Super.ValvaRiaCOMM.ExecuteFunction(Functions.fctOSD_MouseObject, (int)osd_none, 0, 0, null);

				picPhotoVideo.OSDMouseObject = OSDObjects.None;
				objMenuItemOSDMouseObject.Checked = false;

			}
			else
			{
				// Clicking an unchecked item selects its overlay both in ValvaRiaCOMM and on the
				// picture box, and then checks the item.
				var osdm = (OSDObjects)objMenuItemOSDMouseObject.Tag;

				Super.ValvaRiaCOMM.ExecuteFunction(Functions.fctOSD_MouseObject, (int)osdm, 0, 0, null);

				picPhotoVideo.OSDMouseObject = osdm;
				objMenuItemOSDMouseObject.Checked = true;

			}
		}

		/// <summary>
		/// Callback method
		/// </summary>
		/// <param name="evt"></param>
		/// <param name="value"></param>
		private void ValvaRiaCOMM_SomethingHappened(EventTypes evt, int value)
		{
			// Handles events raised by the shared ValvaRiaCOMM instance; any event not listed is
			// ignored.
			switch (evt)
			{
				case EventTypes.wsvnCamCtrl_PanFeature_ValuesChanged:
					{
						// A nonzero result enables the SetArrow command in the command panel and
						// zero disables it.
						int sm = Super.ValvaRiaCOMM.QueryFeature((Functions)1017, (int)Features.featSupported);

						videoCommandPanel[SetArrow].Enabled = (sm != 0);


					}
					break;

				case EventTypes.OSD_MouseObjectChanged:
					{
						// The integer from ValvaRiaCOMM is cast straight to OSDObjects, the
						// reverse of the (int) casts used when the menu sends a selection.
						OSDObjects objOverlay = (OSDObjects)value;

						picPhotoVideo.OSDMouseObject = objOverlay;

					}
					break;


				//Distance
				case EventTypes.fctFootCnt_SetPos:
				// Setting the position, resetting the counter and a counter value change all lead
				// to the same distance update.
				case EventTypes.fctFootCnt_Reset:
				case EventTypes.CounterValueChanged:
					{
						UpdateDistanceCounterIfChanged();
					}
					break;

				default:
					break;
			}

		}
		#endregion

		/// <summary>
		/// This subscribes and unsubscribes Winforms events, so needs to be controlled to avoid performance and memory leak issues
		/// </summary>
		/// <param name="subscribe"></param>
		private void EventHandlersSubscription(bool subscribe = true)
		{
			// Enough for now. If the subscription pattern becomes more complex, this should be abstracted away
			// into a separate class.
			if (subscribe == true)
			{
				// Every handler added here has a matching removal in the else branch; calling this
				// twice with true would attach each handler twice.
				panelContainerObject.Resize += new System.EventHandler(panelContainerObject_Resize);
				KeyDown += new KeyEventHandler(VideoContainer_KeyDown);
				Messaging.NewMessage += Messaging_NewMessage;
				picPhotoVideo.MouseDoubleClick += MaximizeMinimizeClick;
				photoControl1.MouseDoubleClick += MaximizeMinimizeClick;
				picVideoPlayback.MouseDoubleClick += MaximizeMinimizeClick;
				trackBarPlaybackSpeed.ValueChanged += new System.EventHandler(trackBarPlaybackSpeed_ValueChanged);
				trackBarPlaybackCurrentPosition.ValueChanged += new System.EventHandler(trackBarPlaybackCurrentPosition_ValueChanged);
				trackBarPlaybackCurrentPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(trackBarPlaybackCurrentPosition_MouseDown);
				trackBarPlaybackCurrentPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(trackBarPlaybackCurrentPosition_MouseUp);
				trackBarPlaybackCurrentPosition.LostFocus += new System.EventHandler(TrackBarPlaybackCurrentPosition_LostFocus);
			}
			else
			{
				// Removing with a newly created delegate still works, because delegate equality
				// compares target and method, not the instance.
				panelContainerObject.Resize -= new System.EventHandler(panelContainerObject_Resize);
				KeyDown -= new KeyEventHandler(VideoContainer_KeyDown);
				Messaging.NewMessage -= Messaging_NewMessage;
				picPhotoVideo.MouseDoubleClick -= MaximizeMinimizeClick;
				photoControl1.MouseDoubleClick -= MaximizeMinimizeClick;
				picVideoPlayback.MouseDoubleClick -= MaximizeMinimizeClick;
				trackBarPlaybackSpeed.ValueChanged -= new System.EventHandler(trackBarPlaybackSpeed_ValueChanged);
				trackBarPlaybackCurrentPosition.ValueChanged -= new System.EventHandler(trackBarPlaybackCurrentPosition_ValueChanged);
				trackBarPlaybackCurrentPosition.MouseDown -= new System.Windows.Forms.MouseEventHandler(trackBarPlaybackCurrentPosition_MouseDown);
				trackBarPlaybackCurrentPosition.MouseUp -= new System.Windows.Forms.MouseEventHandler(trackBarPlaybackCurrentPosition_MouseUp);
				trackBarPlaybackCurrentPosition.LostFocus -= new System.EventHandler(TrackBarPlaybackCurrentPosition_LostFocus);
			}
		}

		private void TrackBarPlaybackCurrentPosition_LostFocus(object sender, EventArgs e)
		{
			// Resets the pressed flag when the position track bar loses focus, the same as a
			// release, so it does not stay true without a MouseUp.
			trackBarPlaybackCurrentPositionMouseDownPressed = false;
		}

		/// <summary>
		/// Walks up the parent chain and returns the first DockableWindow, which may be the control
		/// itself; it returns null when no ancestor is one, and the argument must not be null
		/// because its Parent is read.
		/// </summary>
		private DockableWindow GetDockableWindow(Control control)
		{
			while (!(control is DockableWindow))
			{
				if (control.Parent == null)
				{
					control = null;
					break;
				}

				control = control.Parent;
			}

			return control as DockableWindow;
		}

		#region Fullscreen-Handling


		private void FullScreenRecordingClick()
		{
			if (_videoRecordingFullscreenHandler == null) { return; }

			// The toggle runs first, so the caption below reflects the new state: after switching
			// into fullscreen the command offers "Close fullscreen mode", and after leaving it
			// offers "Switch to fullscreen mode".
			_videoRecordingFullscreenHandler.FullscreenButtonClick();

			// Captions are looked up under the fullscreen handler's class name rather than this
			// class's.
			videoCommandPanel[FullScreenRecording].Text = _videoRecordingFullscreenHandler.IsFullScreen
				? Translation.Tip(CLASSNAME_VideoRecordingFullscreenHandler, "cmdCloseFullscreenRecording", "Close fullscreen mode")
				: Translation.Tip(CLASSNAME_VideoRecordingFullscreenHandler, "cmdSwitchFullscreenRecording", "Switch to fullscreen mode");
		}

		#endregion
	}
}
