/*
 * Moves the live-video PictureBox out of its container panel into a maximized, borderless form,
 * and back again when that form asks for it. Opening works only in LiveVideo mode. It removes the
 * control from the panel, blacks its background, passes it and the current recorder to the form,
 * and leaves a translated placeholder label in the panel. The form's OnTransferRequestedBack event
 * drives the return path, which restores the control and its colour, clears the form reference and
 * refits the video.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
    internal class VideoRecordingFullscreenHandler : IDisposable
    {
        /// <summary>
        /// Translation scope for the placeholder label text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.VideoRecording.VideoRecordingFullscreenHandler";
        private readonly Func<VideoContainer.ContainerMode> _getVideoContainerMode;
        private readonly Panel _videoContainerPanel;
        private readonly PictureBox _videoPlaybackControl;
        private readonly UltraToolTipManager _ultraToolTipManager;

        private FullscreenVideoRecordingForm _fullscreenVideoRecordingForm;
        private Label _fullscreenLabel;
        /// <summary>
        /// Colour to restore when the control returns from fullscreen.
        /// </summary>
        private Color _previousPlaybackBackColor;
        private IVideoRecorder _recorder;

        public bool IsFullScreen { get; private set; }

        public VideoRecordingFullscreenHandler(UltraButton fullscreenButton, Func<VideoContainer.ContainerMode> getVideoContainerMode, Panel videoContainerPanel, PictureBox videoPlaybackControl, UltraToolTipManager ultraToolTipManager)
        {
            _getVideoContainerMode = getVideoContainerMode;
            _videoContainerPanel = videoContainerPanel;
            _videoPlaybackControl = videoPlaybackControl;
            _ultraToolTipManager = ultraToolTipManager;
        }

        private void UnregisterFromEvents()
        {
            if (_fullscreenVideoRecordingForm != null)
            {
                _fullscreenVideoRecordingForm.OnTransferRequestedBack -= FullscreenVideoRecordingFormTransferRequestedBack;
            }
        }

        public void FullscreenButtonClick()
        {
            if (IsFullScreen)
            {
                EnsureFullscreenClosed();
            }
            else
            {
                OpenFullscreenMode();
            }
        }

        private void OpenFullscreenMode()
        {
            if (IsFullScreen)
                return;

            // Outside LiveVideo mode the request is ignored and IsFullScreen stays false.
            if (_getVideoContainerMode() != VideoContainer.ContainerMode.LiveVideo)
            {
                return;
            }

            _fullscreenVideoRecordingForm = new FullscreenVideoRecordingForm();
            _fullscreenVideoRecordingForm.WindowState = FormWindowState.Maximized;
            _fullscreenVideoRecordingForm.FormBorderStyle = FormBorderStyle.None;
            _fullscreenVideoRecordingForm.SetRecorder(_recorder);

            // The control leaves the panel before the form takes it, so it has only one parent at
            // a time.
            _videoContainerPanel.Controls.Remove(_videoPlaybackControl);
            _previousPlaybackBackColor = _videoPlaybackControl.BackColor;
            _videoPlaybackControl.BackColor = Color.Black;

            _fullscreenVideoRecordingForm.OnTransferRequestedBack += FullscreenVideoRecordingFormTransferRequestedBack;
            _fullscreenVideoRecordingForm.TransferVideoPlayback(_recorder, _videoPlaybackControl);

            IsFullScreen = true;
            ShowFullscreenLabel();
        }

        public void EnsureFullscreenClosed()
        {
            if (IsFullScreen == false)
                return;

            // This only closes the form; the control returns to the panel in
            // FullscreenVideoRecordingFormTransferRequestedBack when the form raises that event.
            _fullscreenVideoRecordingForm?.Close();
            IsFullScreen = false;
        }

        private void FullscreenVideoRecordingFormTransferRequestedBack(object sender, EventArgs e)
        {
            // Unsubscribes first, so a further request from the same form does nothing here.
            _fullscreenVideoRecordingForm.OnTransferRequestedBack -= FullscreenVideoRecordingFormTransferRequestedBack;

            _videoPlaybackControl.BackColor = _previousPlaybackBackColor;
            _videoContainerPanel.Controls.Add(_videoPlaybackControl);
            _fullscreenVideoRecordingForm = null;

            IsFullScreen = false;

            HideFullscreenLabel();
            // Repaints so the video fits the control in its panel again.
            _recorder.UpdateVideoSizeToControlSize();
        }

        private void ShowFullscreenLabel()
        {
            var recordingControlFullscreeningInfo = Translation.Txt(CLASS_NAME, "fullscreenLabel", "Video is currently recorded in fullscreen mode");
            _fullscreenLabel = new Label { Text = recordingControlFullscreeningInfo, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };
            _videoContainerPanel.Controls.Add(_fullscreenLabel);
        }
        
        /// <summary>
        /// The label is created anew on each open and removed here on return.
        /// </summary>
        private void HideFullscreenLabel()
        {
            if (_fullscreenLabel != null)
            {
                _videoContainerPanel.Controls.Remove(_fullscreenLabel);
            }
        }

        /// <summary>
        /// Also forwards the recorder to an open fullscreen form, so both use the same recorder.
        /// </summary>
        internal void SetRecorder(IVideoRecorder recorder)
        {
            _recorder = recorder;
            _fullscreenVideoRecordingForm?.SetRecorder(recorder);
        }

        /// <summary>
        /// Only detaches the form event; an open form is left open.
        /// </summary>
        public void Dispose()
        {
            UnregisterFromEvents();
        }
    }
}
