/*
 * Runs the pane's three jobs (live video with recording, photos, and playback of a recorded clip)
 * around one mode value that SetMode stores and UpdateMode applies. Each mode change shows one
 * picture control, selects the matching command tab and refreshes the recording and playback
 * buttons. Live video owns a recorder in _recorder, created by ShowLiveVideo and released by
 * CloseLiveVideoClick. Playback owns a player in _player, created by ShowVideo and released by
 * Stop. Each path closes the other's object before it starts its own. Photos from the live video,
 * from a played clip or from a given image all pass through AddPhoto into m_PhotoList.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.App.ValvaRia.VX.UI.Video;
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.App.ValvaRia.VX.UI.VideoPlayback;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Tech.Multimedia;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using ValvaRia.VideoInterfaces;
using IVideoPlayer = TORLATIX.App.ValvaRia.VX.UI.Video.Player.IVideoPlayer;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The video pane's jobs: live video with recording on the chosen recording device, photos from it, and
	/// playing a recorded clip.
	/// </summary>
	public partial class VideoContainer
	{
		/// <summary>What the pane shows: nothing yet, photos, the live video, or a played clip.</summary>
		public enum ContainerMode
		{
			None,
			Photo,
			LiveVideo,
			PlaybackVideo
		}

		public ContainerMode CurrentMode => _currentMode;

		/// <summary>The file being recorded; empty while no recording runs.</summary>
		public string CurrentRecordedVideo => m_RecordFile;

		/// <summary>
		/// False whenever no recorder exists, so with no live video a recording never counts as
		/// paused.
		/// </summary>
		public bool CurrentRecordPaused => _recorder != null && _recorder.State == VideoRecorderState.Paused;

		/// <summary>The clip being played; empty while none is open.</summary>
		public string CurrentPlaybackVideo => m_CurrentPlaybackVideofile;

		/// <summary>The fullscreen player's buttons are a WPF window; where WPF is missing (Mono) fullscreen playback is off.</summary>
		private static readonly bool FullscreenPlaybackAvailable = Type.GetType("System.Windows.Window, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", false) != null;

		/// <summary>
		/// The root falls back from the project path to the temporary folder to the system temp
		/// path; kind "Video" gives &lt;root&gt;\Video. Callers create the folder themselves.
		/// </summary>
		private static string MediaFolder(string kind)
		{
			string root = WCProject.CurrentProject?.ProjectPath ?? Super.TemporaryFolder ?? Path.GetTempPath();
			return Path.Combine(root, kind);
		}

		/// <summary>
		/// Warning box titled with the application title; the key, default text and args go to
		/// Translation.Msg, which fills placeholders such as {0}.
		/// </summary>
		private void ShowMessage(string key, string text, params object[] args)
		{
			VXMessageBox.Show(Translation.Msg(CLASS_NAME, key, text, args), TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// The mode is stored before UpdateMode runs, because UpdateMode reads _currentMode.
		/// </summary>
		private void SetMode(ContainerMode mode)
		{
			_currentMode = mode;
			UpdateMode();
		}

		private void UpdateMode()
		{
			// Only one picture control is visible at a time; None shares the photo control with
			// Photo, so an empty pane still shows it.
			picPhotoVideo.Visible = _currentMode == ContainerMode.LiveVideo;
			picVideoPlayback.Visible = _currentMode == ContainerMode.PlaybackVideo;
			photoControl1.Visible = _currentMode == ContainerMode.None || _currentMode == ContainerMode.Photo;
			// None and Photo both select the photos tab.
			switch (_currentMode)
			{
				case ContainerMode.LiveVideo:
					tabFunctionsMain.SelectedTab = ultraTabPageControl2;
					break;
				case ContainerMode.PlaybackVideo:
					tabFunctionsMain.SelectedTab = ultraTabPageControl3;
					break;
				default:
					tabFunctionsMain.SelectedTab = ultraTabPageControl1;
					break;
			}
			// Button states are recomputed on every mode change, so they match whatever the new
			// mode offers.
			UpdateRecordingCommands();
			ChangePlayPauseButtonState();
		}

		/// <summary>
		/// The icon is picked by _pictureSuffix and shown centred behind the picture area.
		/// </summary>
		private void SetBackgroundPicture()
		{
			m_InitImage = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("VideoContainer" + _pictureSuffix);
			panelContainerObject.BackgroundImage = m_InitImage;
			panelContainerObject.BackgroundImageLayout = ImageLayout.Center;
		}

		/// <summary>
		/// Registers nine actions under key constants; VideoCommandPanel_ActionClicked dispatches
		/// on these keys and UpdateRecordingCommands indexes the panel by them, so the buttons must
		/// be added before either runs.
		/// </summary>
		private void InitializeControls()
		{
			videoCommandPanel.AddButton(RecordLiveVideo, Translation.Txt(CLASS_NAME, "LVID_RECORD", "Record"));
			videoCommandPanel.AddButton(PauseLiveVideo, Translation.Txt(CLASS_NAME, "LVID_PAUSE", "Pause"));
			videoCommandPanel.AddButton(StopLiveVideo, Translation.Txt(CLASS_NAME, "LVID_STOP", "Stop"));
			videoCommandPanel.AddButton(TakeVideoPhoto, Translation.Txt(CLASS_NAME, "TAKE_PHOTO", "Photo"));
			videoCommandPanel.AddButton(SetArrow, Translation.Txt(CLASS_NAME, "SET_ARROW", "Overlay"));
			videoCommandPanel.AddButton(ColorCorrection, Translation.Txt(CLASS_NAME, "COLOR_CORRECTION", "Colours"));
			videoCommandPanel.AddButton(FullScreenRecording, Translation.Tip(CLASSNAME_VideoRecordingFullscreenHandler, "cmdSwitchFullscreenRecording", "Switch to fullscreen mode"));
			videoCommandPanel.AddButton(MaximizeMinimize, Translation.Txt(CLASS_NAME, "MAXIMIZE", "Maximize"));
			videoCommandPanel.AddButton(CloseLiveVideo, Translation.Txt(CLASS_NAME, "LVID_CLOSE", "Close"));
			videoCommandPanel.ActionClicked += VideoCommandPanel_ActionClicked;
			// Without WPF the playback fullscreen button stays disabled for good.
			cmdSwitchFullscreen.Enabled = FullscreenPlaybackAvailable;
		}

		private void VideoCommandPanel_ActionClicked(object sender, string key)
		{
			switch (key)
			{
				// Empty name and folder make Record pick the project's Video folder and a
				// time-based name.
				case RecordLiveVideo: Record("", ""); break;
				// With toggle true, a running recording pauses and a paused one resumes.
				case PauseLiveVideo: Pause(true); break;
				case StopLiveVideo: LiveVideoStop(); break;
				case TakeVideoPhoto: PhotoFromLiveVideo(false); break;
				// The overlay menu opens just under the button: the Y offset equals the button's
				// height.
				case SetArrow: m_ContextMenuOSDMouseObjects.Show(videoCommandPanel[SetArrow], new Point(0, videoCommandPanel[SetArrow].Height)); break;
				case ColorCorrection: _recorder?.OpenColorCorrectionDialog(FindForm()); break;
				case FullScreenRecording: FullScreenRecordingClick(); break;
				case MaximizeMinimize: MaximizeMinimizeClick(this, EventArgs.Empty); break;
				case CloseLiveVideo: CloseLiveVideoClick(); break;
			}
		}

		#region live video and recording

		/// <summary>
		/// Shows the live picture of the recording device (LiveVideo_UseDevice, else the first one offered);
		/// false when no device could be started.
		/// </summary>
		public bool ShowLiveVideo()
		{
			// An existing recorder is reused; only the mode switches, and the device is not
			// started again.
			if (_recorder != null)
			{
				SetMode(ContainerMode.LiveVideo);
				return true;
			}
			// Frees any playback player before the device is opened.
			Stop();
			var recorder = new TorlatixVideoRecorder(picPhotoVideo);
			string device = UISettings.Current.LiveVideo_UseDevice;
			// The configured device is used only when the recorder lists it; otherwise the first
			// listed one is used, and an empty list gives null.
			if (!recorder.RecordingDevices.Contains(device))
				device = recorder.RecordingDevices.FirstOrDefault();
			if (device == null)
			{
				recorder.Dispose();
				ShowMessage("ShowLiveVideo_NoDevice", "No video device is available.");
				return false;
			}
			// The live picture box is made visible before the device is initialised; on failure
			// the mode goes back to None.
			SetMode(ContainerMode.LiveVideo);
			// StartDevice runs only after a successful Init, so the reported ErrorType is that of
			// the first step that failed.
			RecorderResult result = recorder.Init(device);
			if (result.IsSuccess)
				result = recorder.StartDevice();
			if (!result.IsSuccess)
			{
				recorder.Dispose();
				SetMode(ContainerMode.None);
				ShowMessage("ShowLiveVideo_Failed", "The video device {0} could not be started ({1}).", device, result.ErrorType);
				return false;
			}
			// The live picture is drawn into picPhotoVideo through its window handle.
			recorder.VCR.StartLiveVideo(picPhotoVideo.Handle);
			// Handlers are attached only after a successful start; CloseLiveVideoClick detaches
			// the same ones.
			recorder.StateChanged += Recorder_StateChanged;
			recorder.ProgressChanged += Recorder_ProgressChanged;
			// _recorder is assigned last, so every failed start leaves it null and the other
			// methods treat live video as off.
			_recorder = recorder;
			_videoRecordingFullscreenHandler?.SetRecorder(recorder);
			// Device events are followed only when the communication object exists;
			// CloseLiveVideoClick unsubscribes under the same check.
			if (Super.ValvaRiaCOMM != null)
				Super.ValvaRiaCOMM.SomethingHappened += ValvaRiaCOMM_SomethingHappened;
			UpdateRecordingCommands();
			return true;
		}

		/// <summary>
		/// Starts recording (or resumes a paused one) into folder\fileName (empty: the project's Video folder, a
		/// name of date and time). With showLiveVideo the live video is shown first where it is not yet.
		/// </summary>
		public bool Record(string fileName, string folder, bool showLiveVideo = false)
		{
			// Without a recorder this fails, unless showLiveVideo is set and ShowLiveVideo
			// succeeds.
			if (_recorder == null && (!showLiveVideo || !ShowLiveVideo()))
				return false;
			// The paused check comes first, so a paused recording is resumed rather than reported
			// as already recording.
			if (CurrentRecordPaused)
				return ResumeRecord();
			if (IsVideoRecording)
				return true;

			// A name without an extension gets the recorder's one: "run1" becomes "run1" plus
			// RecordingFileExtension, while "run1.avi" is kept as given. The default name is the
			// current local time in the pattern yyyyMMdd_HHmmss.
			folder = string.IsNullOrEmpty(folder) ? MediaFolder("Video") : folder;
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, string.IsNullOrEmpty(fileName) ? DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) : fileName);
			if (string.IsNullOrEmpty(Path.GetExtension(file)))
				file += _recorder.RecordingFileExtension;
			// The path is passed by ref, so the stored name is whatever path the recorder hands
			// back.
			RecorderResult result = _recorder.StartRecording(ref file);
			if (!result.IsSuccess)
			{
				ShowMessage("Record_Failed", "The recording could not be started ({0}).", result.ErrorType);
				return false;
			}
			// The bare name later prefixes photos taken during this recording.
			m_RecordFile = file;
			m_RecordFileNameOnly = Path.GetFileNameWithoutExtension(file);
			UpdateRecordingCommands();
			return true;
		}

		/// <summary>Pauses the recording; with toggle a paused recording is resumed instead. A played clip pauses (or plays on with toggle).</summary>
		public void Pause(bool toggle)
		{
			// In playback, toggle flips play and pause, while without it only a playing clip is
			// paused; the recording state is not touched.
			if (_currentMode == ContainerMode.PlaybackVideo && _player != null)
			{
				if (toggle)
					_player.TogglePlaying();
				else if (_player.IsPlaying)
					_player.Pause();
				return;
			}
			// Only a running recording is paused; a failure is reported, but the buttons are
			// refreshed either way.
			if (IsVideoRecording && !CurrentRecordPaused)
			{
				RecorderResult result = _recorder.PauseRecording();
				if (!result.IsSuccess)
					ShowMessage("Pause_Failed", "The recording could not be paused ({0}).", result.ErrorType);
			}
			else if (toggle && CurrentRecordPaused)
			{
				ResumeRecord();
			}
			UpdateRecordingCommands();
		}

		/// <summary>
		/// Returns false when nothing is paused; otherwise returns the recorder's result.
		/// </summary>
		public bool ResumeRecord()
		{
			if (!CurrentRecordPaused)
				return false;
			RecorderResult result = _recorder.ResumeRecording();
			if (!result.IsSuccess)
				ShowMessage("Resume_Failed", "The recording could not be resumed ({0}).", result.ErrorType);
			UpdateRecordingCommands();
			return result.IsSuccess;
		}

		/// <summary>Ends the recording; the live video stays.</summary>
		public void LiveVideoStop()
		{
			// A paused recording can also be stopped; with no recording this does nothing.
			if (_recorder == null || (!IsVideoRecording && !CurrentRecordPaused))
				return;
			RecorderResult result = _recorder.StopRecording();
			if (!result.IsSuccess)
				ShowMessage("Stop_Failed", "The recording could not be stopped ({0}).", result.ErrorType);
			// The file is kept as last recorded even when stopping failed. Clearing the fields
			// empties CurrentRecordedVideo and removes the photo name prefix.
			m_LastRecordedFile = m_RecordFile;
			m_RecordFile = "";
			m_RecordFileNameOnly = "";
			lblLiveVideoTimeCurrent.Text = "00:00:00";
			UpdateRecordingCommands();
		}

		/// <summary>Ends the live video (and a recording still running) and frees the device.</summary>
		private void CloseLiveVideoClick()
		{
			// Order: fullscreen closed, recording ended, handlers removed, recorder disposed,
			// field cleared, device communication stopped.
			if (_recorder == null)
				return;
			_videoRecordingFullscreenHandler?.EnsureFullscreenClosed();
			LiveVideoStop();
			if (Super.ValvaRiaCOMM != null)
				Super.ValvaRiaCOMM.SomethingHappened -= ValvaRiaCOMM_SomethingHappened;
			_recorder.StateChanged -= Recorder_StateChanged;
			_recorder.ProgressChanged -= Recorder_ProgressChanged;
			_recorder.Dispose();
			_recorder = null;
			Super.StopValvaRiaCOMM();
			// No mode change once the container is disposed, since its controls may no longer
			// exist.
			if (!IsDisposed_VideoContainer)
				SetMode(ContainerMode.None);
		}

		/// <summary>
		/// A photo of the live video (or the given image, for example a measurement's picture) in the project's
		/// Picture folder, added to the pane's photos; with showPhoto the pane shows it.
		/// </summary>
		public string PhotoFromLiveVideo(bool showPhoto = true, Bitmap image = null)
		{
			// A given image needs no recorder; with neither, the user is told and null is
			// returned.
			if (image == null && _recorder == null)
			{
				ShowMessage("PhotoFromLiveVideo_NoVideo", "No live video is shown.");
				return null;
			}
			// A given image is always JPEG; a grabbed photo is JPEG when the recorder supports it,
			// else PNG.
			m_RecordFilePictureType = image != null || _recorder.IsPictureTypeSupported(PictureType.Jpeg) ? PictureType.Jpeg : PictureType.Png;
			m_RecordFilePhotoExtension = m_RecordFilePictureType == PictureType.Jpeg ? ".jpg" : ".png";
			string folder = MediaFolder("Picture");
			Directory.CreateDirectory(folder);
			// During recording "run1" a photo is named like run1_<yyyyMMdd_HHmmss_fff>.jpg; the
			// milliseconds keep names apart for photos taken within the same second.
			string file = Path.Combine(folder, (m_RecordFileNameOnly.Length > 0 ? m_RecordFileNameOnly + "_" : "") + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture) + m_RecordFilePhotoExtension);
			if (image != null)
			{
				// Saved as JPEG to match the .jpg extension chosen above.
				image.Save(file, ImageFormat.Jpeg);
			}
			else
			{
				// Grabbed at quality 90; the recorder may change the path through ref.
				RecorderResult result = _recorder.GrabPicture(ref file, m_RecordFilePictureType, 90);
				if (!result.IsSuccess)
				{
					ShowMessage("PhotoFromLiveVideo_Failed", "Taking a photo from the live video failed ({0}).", result.ErrorType);
					return null;
				}
			}
			// AddPhoto always makes the new photo current in the photo control; showPhoto only
			// decides whether the pane switches to it.
			AddPhoto(file, showPhoto);
			return file;
		}

		/// <summary>
		/// Sets m_SuspendResumeVideoRecordingQuestion; ResumeShowingVideoResumeMessage clears it
		/// again.
		/// </summary>
		public void SuspendShowingVideoResumeMessage()
		{
			m_SuspendResumeVideoRecordingQuestion = true;
		}

		public void ResumeShowingVideoResumeMessage()
		{
			m_SuspendResumeVideoRecordingQuestion = false;
		}

		private void Recorder_StateChanged(object sender, VideoRecorderState state)
		{
			UpdateRecordingCommands();
		}

		/// <summary>
		/// Progress is marshalled to the UI thread with BeginInvoke, which needs a window handle,
		/// so it is skipped before the handle exists or after disposal.
		/// </summary>
		private void Recorder_ProgressChanged(object sender, RecordingProgressEventArgs e)
		{
			if (IsDisposed_VideoContainer || !IsHandleCreated)
				return;
			BeginInvoke(new Action(() =>
			{
				lblLiveVideoTimeCurrent.Text = e.Length.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
				// Shown in units of 1024 × 1024 bytes: 3,145,728 bytes reads "3.0 MB"; blank when
				// the size is unknown.
				lblLiveVideoSizeCurrent.Text = e.SizeAvailable ? (e.FileSize / (1024 * 1024)).ToString("0.0 MB", CultureInfo.InvariantCulture) : "";
			}));
		}

		private void UpdateRecordingCommands()
		{
			bool live = _recorder != null;
			bool recording = IsVideoRecording;
			bool paused = CurrentRecordPaused;
			// Record needs live video, no recording running and recording not disabled; Pause and
			// Stop need a running or paused recording.
			videoCommandPanel[RecordLiveVideo].Enabled = live && !recording && !m_VideoRecordingDisabled;
			videoCommandPanel[PauseLiveVideo].Enabled = recording || paused;
			// The same button reads Resume while the recording is paused.
			videoCommandPanel[PauseLiveVideo].Text = paused ? Translation.Txt(CLASS_NAME, "LVID_RESUME", "Resume") : Translation.Txt(CLASS_NAME, "LVID_PAUSE", "Pause");
			videoCommandPanel[StopLiveVideo].Enabled = recording || paused;
			videoCommandPanel[TakeVideoPhoto].Enabled = live;
			videoCommandPanel[ColorCorrection].Enabled = live;
			// The strip above the picture is orange while paused, red while recording, else the
			// normal control colour; paused is checked first.
			panelBlink.BackColor = paused ? Color.Orange : recording ? Color.Red : SystemColors.Control;
		}

		/// <summary>The distance counter moved: the recording's overlay follows, and a paused recording may be resumed.</summary>
		private void UpdateDistanceCounterIfChanged()
		{
			// May be called off the UI thread; the call is re-posted to it with BeginInvoke.
			if (InvokeRequired)
			{
				BeginInvoke(new Action(UpdateDistanceCounterIfChanged));
				return;
			}
			if (Super.ValvaRiaCOMM == null)
				return;
			// Invalid readings and unchanged values are ignored; m_DistanceCounter holds the last
			// value applied.
			double distance = Super.ValvaRiaCOMM.GetValue(Values.DistCurrentMeter, out bool valid);
			if (!valid || distance == m_DistanceCounter)
				return;
			m_DistanceCounter = distance;
			var vcr = GetActiveVCRInstance();
			if (vcr != null)
				vcr.OSDDistance = distance;
			// Asks only for a paused recording when CanResumeVideoOnDistanceChange allows it; Yes
			// resumes the recording.
			if (CurrentRecordPaused && CanResumeVideoOnDistanceChange
				&& VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ResumeOnDistanceChange", "The camera moved. Do you want to resume the recording?"),
					TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				ResumeRecord();
		}

		#endregion

		#region playback

		/// <summary>Opens the clip videoFile in the pane (paused at its start, or at position); false when it cannot be played.</summary>
		public bool ShowVideo(string videoFile, TimeSpan? position = null)
		{
			// Playback is refused while a recording runs or is paused, so closing the live video
			// below never cuts a recording short.
			if (IsVideoRecording || CurrentRecordPaused)
			{
				ShowMessage("ShowVideo_Recording", "Stop the recording before playing a video.");
				return false;
			}
			// Closing does nothing without live video; the mode switches before the player exists,
			// so picVideoPlayback is visible for Init.
			CloseLiveVideoClick();
			SetMode(ContainerMode.PlaybackVideo);
			// The player is created once and reused for later clips; a failed Init disposes it and
			// returns the pane to None.
			if (_player == null)
			{
				var player = new TorlatixVideoPlayer();
				if (!player.Init(picVideoPlayback))
				{
					player.Dispose();
					SetMode(ContainerMode.None);
					ShowMessage("ShowVideo_NoPlayer", "The video player could not be started.");
					return false;
				}
				player.VideoStateChanged += Player_VideoStateChanged;
				player.VideoPositionChanged += Player_VideoPositionChanged;
				_player = player;
				// The fullscreen handler gets the player only where WPF is present.
				if (FullscreenPlaybackAvailable)
					_fullscreenHandler?.UpdatePlayer(player);
				FillPlayerTypes();
			}

			// On a failed open, Stop frees the whole player, so the next ShowVideo builds a new
			// one.
			VideoLoadResultType result = _player.OpenFile(videoFile);
			if (result != VideoLoadResultType.Success)
			{
				Stop();
				if (result == VideoLoadResultType.FileNotFound)
					ShowMessage("ShowVideo_NotFound", "The video file {0} was not found.", videoFile);
				else
					ShowMessage("ShowVideo_NotSupported", "The video file {0} cannot be played.", videoFile);
				return false;
			}
			m_CurrentPlaybackVideofile = videoFile;
			m_CurrentPlaybackIndexData = clsClipIndexData.Load(videoFile);
			// The track bar counts tenths of a second: a 95.3 s clip gives Maximum 953; the
			// position handlers use the same factor.
			trackBarPlaybackCurrentPosition.Maximum = (int)(_player.TotalLength.TotalSeconds * 10);
			lblPlaybackTimeTotal.Text = _player.TotalLength.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
			// The speed bar's value (1 to 8) is applied as the playback rate.
			_player.SetPlaybackRate(trackBarPlaybackSpeed.Value);
			// A position lets a reopened clip continue where it was, as after an engine switch.
			if (position.HasValue)
				_player.SetVideoPosition(position.Value);
			ChangePlayPauseButtonState();
			return true;
		}

		public void Play()
		{
			if (_player != null && _player.IsOpened)
				_player.Play();
		}

		/// <summary>Plays or pauses the clip; in live video pauses or resumes the recording.</summary>
		public void TogglePlaying()
		{
			if (_currentMode == ContainerMode.LiveVideo)
				Pause(true);
			else if (_player != null && _player.IsOpened)
				_player.TogglePlaying();
		}

		/// <summary>Closes the played clip and frees the player.</summary>
		public void Stop()
		{
			// With no player nothing happens, not even a mode change.
			if (_player == null)
				return;
			if (FullscreenPlaybackAvailable)
			{
				_fullscreenHandler?.EnsureFullscreenClosed();
				_fullscreenHandler?.UpdatePlayer(null);
			}
			_player.VideoStateChanged -= Player_VideoStateChanged;
			_player.VideoPositionChanged -= Player_VideoPositionChanged;
			_player.Dispose();
			_player = null;
			m_CurrentPlaybackVideofile = "";
			m_CurrentPlaybackIndexData = null;
			// The mode is reset only while the pane still shows playback, so a caller that has
			// switched modes keeps its mode.
			if (!IsDisposed_VideoContainer && _currentMode == ContainerMode.PlaybackVideo)
				SetMode(ContainerMode.None);
		}

		private void Player_VideoStateChanged(object sender, VideoStateChangedEventArgs e)
		{
			ChangePlayPauseButtonState();
		}

		private void Player_VideoPositionChanged(object sender, TimeSpan position)
		{
			// At 12.34 s the label reads 00:00:12 and the bar 123, clamped to its Maximum; the bar
			// follows only outside a drag.
			lblPlaybackTimeCurrent.Text = position.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
			if (_updatePlayerPlaybackPositionMode == UpdatePlayerPlaybackPositionMode.TrackBarFollowsPlayer)
				trackBarPlaybackCurrentPosition.Value = Math.Min(trackBarPlaybackCurrentPosition.Maximum, (int)(position.TotalSeconds * 10));
			// The position is sent with the distance from the clip's index data, or null when no
			// index data was loaded.
			if (IsSynchronizationEnabled)
				VideoPositionChanged?.Invoke(this, new VideoPositionChangedEventArgs(position, m_CurrentPlaybackIndexData?.GetDistance(position)));
		}

		private void ChangePlayPauseButtonState()
		{
			// Enabled states come from _videoControlsStateProvider for the player state, with
			// Closed when no player exists.
			VideoState state = _player?.State ?? VideoState.Closed;
			var enabled = _videoControlsStateProvider.GetEnabledControls(state);
			cmdPlaybackPlayReverse.Enabled = enabled.IsControlEnabled(VideoControlType.PlayReverse);
			// One button serves Play and Pause: enabled if either is allowed, labelled Pause while
			// playing.
			cmdPlaybackPlayPause.Enabled = enabled.IsControlEnabled(VideoControlType.Play) || enabled.IsControlEnabled(VideoControlType.Pause);
			cmdPlaybackPlayPause.Text = _player != null && _player.IsPlaying ? Translation.Txt(CLASS_NAME, "Pause", "Pause") : Translation.Txt(CLASS_NAME, "Play", "Play");
			cmdPlaybackStop.Enabled = enabled.IsControlEnabled(VideoControlType.Stop);
			cmdPlaybackPhoto.Enabled = enabled.IsControlEnabled(VideoControlType.TakePicture);
			// Analyze follows the TakePicture rule.
			cmdPlaybackAnalyzeFrame.Enabled = enabled.IsControlEnabled(VideoControlType.TakePicture);
		}

		private void FillPlayerTypes()
		{
			// The flag stops cmdPlayerType_SelectedIndexChanged from treating the filling as a
			// user's choice.
			m_ChangingPlayerType = true;
			cmdPlayerType.Items.Clear();
			foreach (enmVPPlayerType type in _player.GetAvailablePlayers())
				cmdPlayerType.Items.Add(type);
			cmdPlayerType.SelectedItem = _player.ApplicationPlayerType;
			m_ChangingPlayerType = false;
		}

		private void cmdPlaybackPlayPause_Click(object sender, EventArgs e) => _player?.TogglePlaying();

		private void cmdPlaybackPlayReverse_Click(object sender, EventArgs e) => _player?.PlayReverse();

		private void cmdPlaybackStop_Click(object sender, EventArgs e) => _player?.Stop();

		private void cmdPlaybackClose_Click(object sender, EventArgs e) => Stop();

		/// <summary>
		/// Named after the clip and its position in milliseconds: run1 at 12.345 s gives
		/// run1_12345.png. It is added without leaving playback.
		/// </summary>
		private void cmdPlaybackPhoto_Click(object sender, EventArgs e)
		{
			if (_player == null)
				return;
			string folder = MediaFolder("Picture");
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, Path.GetFileNameWithoutExtension(m_CurrentPlaybackVideofile) + "_" + ((long)_player.MediaPosition.TotalMilliseconds).ToString(CultureInfo.InvariantCulture) + ".png");
			if (_player.GrabPicture(file))
				AddPhoto(file, false);
		}

		private void cmdPlaybackAnalyzeFrame_Click(object sender, EventArgs e) => global::ValvaRia.Modules.ModuleNotice.Show(Translation.Txt(CLASS_NAME, "ModuleFrameAnalysis", "Video frame analysis"));

		private void cmdSwitchPlayerType_Click(object sender, EventArgs e) => cmdPlayerType.Visible = !cmdPlayerType.Visible;

		/// <summary>Another engine chosen: the clip is opened again with it at the same position.</summary>
		private void cmdPlayerType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignored while filling, without a player, or when the chosen engine is the current
			// one.
			if (m_ChangingPlayerType || _player == null || !(cmdPlayerType.SelectedItem is enmVPPlayerType type) || type == _player.ApplicationPlayerType)
				return;
			_player.ApplicationPlayerType = type;
			if (_player.IsOpened)
			{
				// Position and file are read before Close; ShowVideo then reuses the existing
				// player and seeks back.
				TimeSpan position = _player.MediaPosition;
				string file = m_CurrentPlaybackVideofile;
				_player.Close();
				ShowVideo(file, position);
			}
		}

		private void checkEnableSynchronization_Changed(object sender, EventArgs e)
		{
			// Turning sync on sends the current position at once, without waiting for the clip to
			// move.
			if (IsSynchronizationEnabled && _player != null && _player.IsOpened)
				Player_VideoPositionChanged(_player, _player.MediaPosition);
		}

		private void trackBarPlaybackSpeed_ValueChanged(object sender, EventArgs e)
		{
			_player?.SetPlaybackRate(trackBarPlaybackSpeed.Value);
			// The tooltip shows the rate, e.g. value 4 adds "4x" to trackbarPlaybackSpeedTip.
			SetToolTip(trackBarPlaybackSpeed, trackbarPlaybackSpeedTip + trackBarPlaybackSpeed.Value.ToString(CultureInfo.InvariantCulture) + "x");
		}

		private void trackBarPlaybackCurrentPosition_ValueChanged(object sender, EventArgs e)
		{
			// Seeks only during a drag; a bar value of 123 seeks to 12.3 s.
			if (_player != null && _updatePlayerPlaybackPositionMode == UpdatePlayerPlaybackPositionMode.PlayerFollowsTrackBar)
				_player.SetVideoPosition(TimeSpan.FromSeconds(trackBarPlaybackCurrentPosition.Value / 10.0));
		}

		private void trackBarPlaybackCurrentPosition_MouseDown(object sender, MouseEventArgs e)
		{
			if (_player == null)
				return;
			// During a drag the player follows the bar; the state is saved and a playing clip is
			// paused so the seeks are not overrun.
			trackBarPlaybackCurrentPositionMouseDownPressed = true;
			_updatePlayerPlaybackPositionMode = UpdatePlayerPlaybackPositionMode.PlayerFollowsTrackBar;
			_videoStateBeforeDrag = _player.State;
			if (_player.IsPlaying)
				_player.Pause();
		}

		private void trackBarPlaybackCurrentPosition_MouseUp(object sender, MouseEventArgs e)
		{
			// The follow mode is restored even without a player, so later position updates move
			// the bar again.
			trackBarPlaybackCurrentPositionMouseDownPressed = false;
			_updatePlayerPlaybackPositionMode = UpdatePlayerPlaybackPositionMode.TrackBarFollowsPlayer;
			if (_player == null)
				return;
			// A final seek to where the bar was released, then play resumes in the direction it
			// had before the drag.
			_player.SetVideoPosition(TimeSpan.FromSeconds(trackBarPlaybackCurrentPosition.Value / 10.0));
			if (_videoStateBeforeDrag == VideoState.Playing)
				_player.Play();
			else if (_videoStateBeforeDrag == VideoState.PlayingBackwards)
				_player.PlayReverse();
		}

		private void picVideoPlayback_MouseDown(object sender, MouseEventArgs e)
		{
			// A right click opens the player's own properties.
			if (e.Button == MouseButtons.Right)
				_player?.ShowProperties();
		}

		#endregion

		#region photos

		private void AddPhoto(string file, bool showPhoto)
		{
			// Photos are only appended, and the new one becomes current as the last index.
			m_PhotoList.Add(new VideoContainerPhotoViewModel { PhotoPath = file });
			ShowPhoto(m_PhotoList.Count - 1);
			if (showPhoto)
				SetMode(ContainerMode.Photo);
		}

		private void ShowPhoto(int index)
		{
			// Out-of-range indexes are ignored, so Previous at the first photo, Next at the last,
			// or an empty list change nothing.
			if (index < 0 || index >= m_PhotoList.Count)
				return;
			m_PhotoListCurrentIndex = index;
			photoControl1.PhotoPath = m_PhotoList[index].PhotoPath;
			UpdatePhotoCommands();
		}

		private void UpdatePhotoCommands()
		{
			// Previous needs a photo before the current one, Next one after it; the other photo
			// commands need a current photo (index 0 or more).
			cmdNonePrevPhoto.Enabled = m_PhotoListCurrentIndex > 0;
			cmdNoneNextPhoto.Enabled = m_PhotoListCurrentIndex >= 0 && m_PhotoListCurrentIndex < m_PhotoList.Count - 1;
			cmdNoneRotateLeftPhoto.Enabled = cmdPrintPicture.Enabled = cmdPictureDrawing.Enabled = cmdNonePA.Enabled = m_PhotoListCurrentIndex >= 0;
		}

		private void FlowLayoutCmdPanel_VisibleChanged(object sender, EventArgs e)
		{
			if (flowLayoutCmdPanel.Visible)
				UpdatePhotoCommands();
		}

		private void cmdNonePrevPhoto_Click(object sender, EventArgs e) => ShowPhoto(m_PhotoListCurrentIndex - 1);

		private void cmdNoneNextPhoto_Click(object sender, EventArgs e) => ShowPhoto(m_PhotoListCurrentIndex + 1);

		private void cmdNoneRotateLeftPhoto_Click(object sender, EventArgs e) => photoControl1.RotateLeft();

		private void cmdNoneStartLiveVideo_Click(object sender, EventArgs e) => ShowLiveVideo();

		private void cmdNonePA_Click(object sender, EventArgs e) => global::ValvaRia.Modules.ModuleNotice.Show(Translation.Txt(CLASS_NAME, "ModulePhotoAssistant", "Photo Assistant"));

		private void cmdPictureDrawing_Click(object sender, EventArgs e) => global::ValvaRia.Modules.ModuleNotice.Show(Translation.Txt(CLASS_NAME, "ModuleDrawingTool", "Drawing tool"));

		private void cmdPrintPicture_Click(object sender, EventArgs e)
		{
			Image image = photoControl1.Image;
			if (image == null)
				return;
			using (var document = new PrintDocument { DocumentName = Path.GetFileName(photoControl1.PhotoPath) })
			using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
			{
				document.PrintPage += (s, args) =>
				{
					Rectangle area = args.MarginBounds;
					// Scaled to fit the margins while keeping the aspect ratio: a 2000×1000 image
					// in 600×800 margins gets scale min(0.3, 0.8) = 0.3, so it prints at 600×300.
					float scale = Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height);
					args.Graphics.DrawImage(image, area.Left, area.Top, image.Width * scale, image.Height * scale);
				};
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					document.Print();
			}
		}

		#endregion

		#region pane

		private void OnInspectionChanged(object sender, EventArgs e)
		{
			UpdateRecordingCommands();
		}

		private void Messaging_NewMessage(object sender, Messages message, params object[] args)
		{
			// The object whose media the pane shows changed elsewhere: its photo may have been replaced.
			if (message == Messages.BusinessObjectChanged && args.Length > 0 && m_CurrentEntityObject != null && ReferenceEquals(args[0], m_CurrentEntityObject))
				ShowPhoto(m_PhotoListCurrentIndex);
		}

		/// <summary>Double click on the picture: it takes the whole pane (the commands hide), or gives it back.</summary>
		private void MaximizeMinimizeClick(object sender, EventArgs e)
		{
			// Collapsing the lower panel hides the command tabs; the button label follows the new
			// state.
			splitMain.Panel2Collapsed = !splitMain.Panel2Collapsed;
			videoCommandPanel[MaximizeMinimize].Text = splitMain.Panel2Collapsed ? Translation.Txt(CLASS_NAME, "MINIMIZE", "Restore") : Translation.Txt(CLASS_NAME, "MAXIMIZE", "Maximize");
		}

		private void VideoContainer_KeyDown(object sender, KeyEventArgs e)
		{
			// Escape only restores a maximized picture; otherwise the key is left unhandled.
			if (e.KeyCode == Keys.Escape && splitMain.Panel2Collapsed)
			{
				MaximizeMinimizeClick(this, EventArgs.Empty);
				e.Handled = true;
			}
		}

		private void VideoContainer_Resize(object sender, EventArgs e) => UpdateVideoSize();

		private void panelContainerObject_Resize(object sender, EventArgs e) => UpdateVideoSize();

		private void UpdateVideoSize()
		{
			// Either object may be absent; each present one is fitted to its control's new size.
			_player?.UpdateVideoSizeToControlSize();
			_recorder?.UpdateVideoSizeToControlSize();
		}

		#endregion
	}
}
