/*
 * Hosts a live picture box borderless in its own form while fullscreen and gives it back on
 * closing. TransferVideoPlayback moves the control in and fits the video to it, and resizing
 * refits it. Closing, including by Escape, removes the control and raises OnTransferRequestedBack.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
	/// <summary>
	/// Borderless host of the live video picture while fullscreen; Escape or closing hands the picture back
	/// through OnTransferRequestedBack.
	/// </summary>
	internal class FullscreenVideoRecordingForm : Form
	{
		public event EventHandler OnTransferRequestedBack;

		private PictureBox _videoControl;
		private IVideoRecorder _recorder;

		public FullscreenVideoRecordingForm()
		{
			Name = "FullscreenVideoRecordingForm";
			Text = "FullscreenVideoRecordingForm";
			BackColor = Color.Black;
			ShowInTaskbar = false;
			// Lets the form see Escape even while the picture box has focus.
			KeyPreview = true;
		}

		public void SetRecorder(IVideoRecorder recorder)
		{
			_recorder = recorder;
		}

		public void TransferVideoPlayback(IVideoRecorder recorder, PictureBox videoControl)
		{
			_recorder = recorder;
			_videoControl = videoControl;
			Show();
			Controls.Add(videoControl);
			videoControl.Dock = DockStyle.Fill;
			// Runs after docking, so the control already fills the form when the recorder fits the
			// video to it.
			_recorder?.UpdateVideoSizeToControlSize();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				Close();
			base.OnKeyDown(e);
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Clearing the control before raising the event means a second close neither removes
			// it again nor raises the event twice.
			if (_videoControl != null)
			{
				Controls.Remove(_videoControl);
				_videoControl = null;
				OnTransferRequestedBack?.Invoke(this, EventArgs.Empty);
			}
			base.OnClosing(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The video is refitted only while a picture is hosted.
			if (_videoControl != null)
				_recorder?.UpdateVideoSizeToControlSize();
		}
	}
}
