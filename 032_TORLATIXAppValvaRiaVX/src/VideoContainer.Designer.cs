using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class VideoContainer
	{
		/// <summary>
		/// The pane: the picture area above (photo, live video or played clip, one at a time) and below it the
		/// tabs of commands: photos, live video, playback.
		/// </summary>
		private void InitializeComponent()
		{
			splitMain = new SplitContainer { Name = "splitMain", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, FixedPanel = FixedPanel.Panel2 };
			panelContainerObject = new Panel { Name = "panelContainerObject", Dock = DockStyle.Fill, BackColor = Color.Black };
			panelBlink = new Panel { Name = "panelBlink", Dock = DockStyle.Top, Height = 4 };
			picPhotoVideo = new LiveVideoPictureBox { Name = "picPhotoVideo", Dock = DockStyle.Fill, Visible = false };
			picVideoPlayback = new PictureBoxWithDoubleClick { Name = "picVideoPlayback", Dock = DockStyle.Fill, BackColor = Color.Black, Visible = false };
			photoControl1 = new PhotoControl { Name = "photoControl1", Dock = DockStyle.Fill };
			panelContainerObject.Controls.AddRange(new Control[] { picPhotoVideo, picVideoPlayback, photoControl1 });
			splitMain.Panel1.Controls.Add(panelContainerObject);
			splitMain.Panel1.Controls.Add(panelBlink);

			tabFunctionsMain = new UltraTabControl { Name = "tabFunctionsMain", Dock = DockStyle.Fill };
			ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage { Name = "ultraTabSharedControlsPage1" };
			tabFunctionsMain.SharedControlsPage = ultraTabSharedControlsPage1;
			ultraTabPageControl1 = new UltraTabPageControl { Name = "ultraTabPageControl1", Text = Translation.Txt(CLASS_NAME, "TabPhotos", "Photos") };
			ultraTabPageControl2 = new UltraTabPageControl { Name = "ultraTabPageControl2", Text = Translation.Txt(CLASS_NAME, "TabLiveVideo", "Live video") };
			ultraTabPageControl3 = new UltraTabPageControl { Name = "ultraTabPageControl3", Text = Translation.Txt(CLASS_NAME, "TabPlayback", "Playback") };
			tabFunctionsMain.TabPages.AddRange(new TabPage[] { ultraTabPageControl1, ultraTabPageControl2, ultraTabPageControl3 });
			splitMain.Panel2.Controls.Add(tabFunctionsMain);

			// photos
			flowLayoutCmdPanel = new FlowLayoutPanel { Name = "flowLayoutCmdPanel", Dock = DockStyle.Fill };
			cmdNonePrevPhoto = NewButton("cmdNonePrevPhoto", "<");
			cmdNoneNextPhoto = NewButton("cmdNoneNextPhoto", ">");
			cmdNoneRotateLeftPhoto = NewButton("cmdNoneRotateLeftPhoto", Translation.Txt(CLASS_NAME, "cmdNoneRotateLeftPhoto", "Rotate"));
			cmdNonePA = NewButton("cmdNonePA", Translation.Txt(CLASS_NAME, "cmdNonePA", "Photo Assistant"));
			cmdPictureDrawing = NewButton("cmdPictureDrawing", Translation.Txt(CLASS_NAME, "cmdPictureDrawing", "Drawing"));
			cmdPrintPicture = NewButton("cmdPrintPicture", Translation.Txt(CLASS_NAME, "cmdPrintPicture", "Print"));
			cmdNoneStartLiveVideo = NewButton("cmdNoneStartLiveVideo", Translation.Txt(CLASS_NAME, "cmdNoneStartLiveVideo", "Live video"));
			flowLayoutCmdPanel.Controls.AddRange(new Control[] { cmdNonePrevPhoto, cmdNoneNextPhoto, cmdNoneRotateLeftPhoto, cmdNonePA, cmdPictureDrawing, cmdPrintPicture, cmdNoneStartLiveVideo });
			ultraTabPageControl1.Controls.Add(flowLayoutCmdPanel);

			// live video
			videoControlTablePanel = new TableLayoutPanel { Name = "videoControlTablePanel", Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
			videoCommandPanel = new ActionButtonsControl { Name = "videoCommandPanel", Dock = DockStyle.Fill };
			lblLiveVideoTimeCurrent = new Label { Name = "lblLiveVideoTimeCurrent", AutoSize = true, Text = "00:00:00" };
			lblLiveVideoSizeCurrent = new Label { Name = "lblLiveVideoSizeCurrent", AutoSize = true };
			lblMicLevelText = new Label { Name = "lblMicLevelText", AutoSize = true };
			progressBarAudioMeter = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar { Name = "progressBarAudioMeter", Width = 100, Height = 12 };
			videoControlTablePanel.Controls.Add(videoCommandPanel, 0, 0);
			videoControlTablePanel.SetColumnSpan(videoCommandPanel, 3);
			var liveStatus = new FlowLayoutPanel { AutoSize = true };
			liveStatus.Controls.AddRange(new Control[] { lblLiveVideoTimeCurrent, lblLiveVideoSizeCurrent, lblMicLevelText, progressBarAudioMeter });
			videoControlTablePanel.Controls.Add(liveStatus, 0, 1);
			videoControlTablePanel.SetColumnSpan(liveStatus, 3);
			ultraTabPageControl2.Controls.Add(videoControlTablePanel);

			// playback
			playbackTablePanel = new TableLayoutPanel { Name = "playbackTablePanel", Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
			var playbackButtons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill };
			cmdPlaybackPlayReverse = NewButton("cmdPlaybackPlayReverse", "<");
			cmdPlaybackPlayPause = NewButton("cmdPlaybackPlayPause", Translation.Txt(CLASS_NAME, "Play", "Play"));
			cmdPlaybackStop = NewButton("cmdPlaybackStop", Translation.Txt(CLASS_NAME, "cmdPlaybackStop", "Stop"));
			cmdPlaybackPhoto = NewButton("cmdPlaybackPhoto", Translation.Txt(CLASS_NAME, "cmdPlaybackPhoto", "Photo"));
			cmdPlaybackAnalyzeFrame = NewButton("cmdPlaybackAnalyzeFrame", Translation.Txt(CLASS_NAME, "cmdPlaybackAnalyzeFrame", "Analyze"));
			cmdSwitchFullscreen = NewButton("cmdSwitchFullscreen", Translation.Txt(CLASS_NAME, "cmdSwitchFullscreen", "Fullscreen"));
			cmdPlaybackClose = NewButton("cmdPlaybackClose", Translation.Txt(CLASS_NAME, "cmdPlaybackClose", "Close"));
			cmdSwitchPlayerType = NewButton("cmdSwitchPlayerType", Translation.Txt(CLASS_NAME, "cmdSwitchPlayerType", "Player"));
			cmdPlayerType = new ComboBox { Name = "cmdPlayerType", DropDownStyle = ComboBoxStyle.DropDownList, Width = 110, Visible = false };
			checkEnableSynchronization = new CheckBox { Name = "checkEnableSynchronization", Text = Translation.Txt(CLASS_NAME, "checkEnableSynchronization", "Sync"), AutoSize = true, Checked = true };
			playbackButtons.Controls.AddRange(new Control[] { cmdPlaybackPlayReverse, cmdPlaybackPlayPause, cmdPlaybackStop, cmdPlaybackPhoto, cmdPlaybackAnalyzeFrame, cmdSwitchFullscreen, cmdPlaybackClose, cmdSwitchPlayerType, cmdPlayerType, checkEnableSynchronization });
			progressBarTablePanel = new TableLayoutPanel { Name = "progressBarTablePanel", Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1, AutoSize = true };
			progressBarTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			progressBarTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			progressBarTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			lblPlaybackTimeCurrent = new Label { Name = "lblPlaybackTimeCurrent", AutoSize = true, Text = "00:00:00" };
			trackBarPlaybackCurrentPosition = new UltraTrackBar { Name = "trackBarPlaybackCurrentPosition", Dock = DockStyle.Fill, TickStyle = TickStyle.None, Minimum = 0, Maximum = 0 };
			lblPlaybackTimeTotal = new Label { Name = "lblPlaybackTimeTotal", AutoSize = true, Text = "00:00:00" };
			progressBarTablePanel.Controls.Add(lblPlaybackTimeCurrent, 0, 0);
			progressBarTablePanel.Controls.Add(trackBarPlaybackCurrentPosition, 1, 0);
			progressBarTablePanel.Controls.Add(lblPlaybackTimeTotal, 2, 0);
			trackBarPlaybackSpeed = new UltraTrackBar { Name = "trackBarPlaybackSpeed", Minimum = 1, Maximum = 8, Value = 1, Width = 160, TickStyle = TickStyle.BottomRight };
			playbackTablePanel.Controls.Add(playbackButtons, 0, 0);
			playbackTablePanel.Controls.Add(progressBarTablePanel, 0, 1);
			playbackTablePanel.Controls.Add(trackBarPlaybackSpeed, 0, 2);
			ultraTabPageControl3.Controls.Add(playbackTablePanel);

			Controls.Add(splitMain);
			Name = "VideoContainer";
			Size = new Size(480, 520);
			splitMain.SplitterDistance = 330;

			cmdPlaybackPlayReverse.Click += cmdPlaybackPlayReverse_Click;
			cmdPlaybackClose.Click += cmdPlaybackClose_Click;
			cmdPlaybackPhoto.Click += cmdPlaybackPhoto_Click;
			cmdPlaybackStop.Click += cmdPlaybackStop_Click;
			cmdPlaybackPlayPause.Click += cmdPlaybackPlayPause_Click;
			cmdPlaybackAnalyzeFrame.Click += cmdPlaybackAnalyzeFrame_Click;
			cmdSwitchPlayerType.Click += cmdSwitchPlayerType_Click;
			checkEnableSynchronization.CheckedChanged += checkEnableSynchronization_Changed;
			flowLayoutCmdPanel.VisibleChanged += FlowLayoutCmdPanel_VisibleChanged;
			cmdPrintPicture.Click += cmdPrintPicture_Click;
			cmdPictureDrawing.Click += cmdPictureDrawing_Click;
			cmdNoneNextPhoto.Click += cmdNoneNextPhoto_Click;
			cmdNonePrevPhoto.Click += cmdNonePrevPhoto_Click;
			cmdNonePA.Click += cmdNonePA_Click;
			cmdNoneStartLiveVideo.Click += cmdNoneStartLiveVideo_Click;
			cmdNoneRotateLeftPhoto.Click += cmdNoneRotateLeftPhoto_Click;
			picVideoPlayback.MouseDown += picVideoPlayback_MouseDown;
			Resize += VideoContainer_Resize;
			cmdPlayerType.SelectedIndexChanged += cmdPlayerType_SelectedIndexChanged;
		}

		private static UltraButton NewButton(string name, string text)
		{
			return new UltraButton { Name = name, Text = text, AutoSize = true };
		}
	}
}
