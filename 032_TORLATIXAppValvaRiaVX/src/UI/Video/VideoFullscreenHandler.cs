/*
 * Moves the one video picture box between its panel and a borderless, maximized
 * FullscreenVideoForm when the fullscreen button is clicked. Opening detaches the picture box,
 * blackens its background, hands it and the player to a new form, and fills the panel with a
 * placeholder label. The way back runs through the form's OnTransferRequestedBack event, which the
 * form raises while closing. That handler restores the background, the panel and the label, then
 * resizes and redraws the video. _isFullscreenMode records which side currently holds the picture
 * box.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using TORLATIX.Core;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
    public class VideoFullscreenHandler : IDisposable
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.Video.VideoFullscreenHandler";
        private readonly UltraButton _fullscreenButton;
        /// <summary>
        /// True from a completed OpenFullscreenMode until the return handler or
        /// EnsureFullscreenClosed clears it. The button click uses it to choose between opening and
        /// closing.
        /// </summary>
        private bool _isFullscreenMode = false;
        private IVideoPlayer _player;
        private FullscreenVideoForm _fullscreenVideoForm;
        /// <summary>
        /// Read at each opening, so fullscreen is offered only while the container is in
        /// PlaybackVideo mode at that moment.
        /// </summary>
        private readonly Func<VideoContainer.ContainerMode> _getVideoContainerMode;
        private readonly Panel _videoContainerPanel;
        private readonly PictureBox _videoPlaybackControl;
        private readonly UltraToolTipManager _ultraToolTipManager;
        private Label _fullscreenLabel;
        /// <summary>
        /// The picture box's background before going fullscreen, restored when it comes back.
        /// </summary>
        private Color _previousPlaybackBackColor;
        private bool _isDisposed;

        public VideoFullscreenHandler(
            UltraButton fullscreenButton,
            Func<VideoContainer.ContainerMode> getVideoContainerMode,
            IVideoPlayer player,
            Panel videoContainerPanel,
            PictureBox videoPlaybackControl,
            UltraToolTipManager ultraToolTipManager
        )
        {
            _fullscreenButton = fullscreenButton;
            _getVideoContainerMode = getVideoContainerMode;
            _player = player;
            _videoContainerPanel = videoContainerPanel;
            _videoPlaybackControl = videoPlaybackControl;
            _ultraToolTipManager = ultraToolTipManager;
            Init();
        }

        void Init()
        {
            _fullscreenButton.Appearance.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon16x16("VideoFullscreen");
            UpdateButtonTooltip(false);
            RegisterForEvents();
        }

        private void RegisterForEvents()
        {
            _fullscreenButton.MouseClick += FullscreenButtonClick;
        }

        private void UnregisterFromEvents()
        {
            _fullscreenButton.MouseClick -= FullscreenButtonClick;
            // The WPF-backed form's type is touched only while it is open: where WPF is missing (Mono) it cannot load.
            if (_isFullscreenMode)
            {
                UnregisterFromFullscreenForm();
            }
        }

        private void UnregisterFromFullscreenForm()
        {
            if (_fullscreenVideoForm != null)
            {
                _fullscreenVideoForm.OnTransferRequestedBack -= FullscreenVideoForm_OnTransferRequestedBack;
            }
        }

        private void UpdateButtonTooltip(bool isFullscreen)
        {
            if (isFullscreen)
            {
                SetButtonTooltip("Close fullscreen mode");
            }
            else
            {
                SetButtonTooltip("Switch to fullscreen mode");
            }
        }

        private void FullscreenButtonClick(object sender, MouseEventArgs e)
        {
            if (_isFullscreenMode)
            {
                EnsureFullscreenClosed();
            }
            else
            {
                OpenFullscreenMode();
            }
        }

        /// <summary>
        /// Close fullscreen mode if it is opened. Do nothing if fullscreen mode is not opened
        /// </summary>
        public void EnsureFullscreenClosed()
        {
            if (!_isFullscreenMode)
            {
                return;
            }
            // Close raises OnTransferRequestedBack synchronously from the form's OnClosing, so the
            // return handler has already reset the state by the next line. Clearing the flag here
            // also covers a form reference that is already null.
            _fullscreenVideoForm?.Close();
            _isFullscreenMode = false;
        }

        private void OpenFullscreenMode()
        {
            // Fullscreen opens only when it is not already open, a player exists and the container
            // is in PlaybackVideo mode; otherwise the click does nothing.
            if (_isFullscreenMode)
            {
                return;
            }
            if (_player == null)
            {
                return;
            }
            var pos = _getVideoContainerMode.Invoke();
            if (pos != VideoContainer.ContainerMode.PlaybackVideo)
            {
                return;
            }
            // A fresh form is made for each opening, because the previous one was closed and a
            // modeless form is disposed on close.
            _fullscreenVideoForm = new FullscreenVideoForm();

            // Get LiveVideo_UseDevice from application settings
            var useDevice = TORLATIX.ValvaRia.UISettings.Current.LiveVideo_UseDevice;

            // Special case for ddn iBaksoft control
            if (useDevice == "Ibak SoftControl")
            {
                // For this one device setting, the maximized window is limited to the primary
                // screen's working area instead of the full monitor.
                _fullscreenVideoForm.SetMaximizedBounds(Screen.PrimaryScreen.WorkingArea);
            }

            _fullscreenVideoForm.WindowState = FormWindowState.Maximized;
            // Maximized with no border gives the fullscreen look; both are set before
            // TransferVideoPlayback shows the form.
            _fullscreenVideoForm.FormBorderStyle = FormBorderStyle.None;
            // The picture box is taken out of the panel here and added to the form inside
            // TransferVideoPlayback; it comes back only in the return handler.
            _videoContainerPanel.Controls.Remove(_videoPlaybackControl);

            _previousPlaybackBackColor = _videoPlaybackControl.BackColor;
            _videoPlaybackControl.BackColor = Color.Black;
            // Subscribing before the transfer ensures that any later closing of the form brings
            // the picture box back.
            _fullscreenVideoForm.OnTransferRequestedBack += FullscreenVideoForm_OnTransferRequestedBack;

            _fullscreenVideoForm.TransferVideoPlayback(_player, _videoPlaybackControl);

            _isFullscreenMode = true;
            UpdateButtonTooltip(_isFullscreenMode);
            ShowFullscreenLabel();
            // The picture box now has a new parent and size, so a paused or stopped frame is drawn
            // again. RedrawCurrentFrame does nothing while the video plays.
            _player?.RedrawCurrentFrame();
        }

        private void FullscreenVideoForm_OnTransferRequestedBack(object sender, EventArgs e)
        {
            // Each form raises this once while closing and is then dropped, so the subscription is
            // removed straight away.
            _fullscreenVideoForm.OnTransferRequestedBack -= FullscreenVideoForm_OnTransferRequestedBack;
            _videoPlaybackControl.BackColor = _previousPlaybackBackColor;
            // The picture box keeps the Fill docking it was given inside the form.
            _videoContainerPanel.Controls.Add(_videoPlaybackControl);
            _fullscreenVideoForm = null;
            _isFullscreenMode = false;
            UpdateButtonTooltip(_isFullscreenMode);
            HideFullscreenLabel();
            var player = _player;
            // Resizing first makes the video match the panel again before the current frame is
            // redrawn.
            player?.UpdateVideoSizeToControlSize();
            player?.RedrawCurrentFrame();
        }

        private void ShowFullscreenLabel()
        {
            // A new label fills the space the picture box left in the panel, and
            // HideFullscreenLabel removes it again.
            _fullscreenLabel = new Label()
            {
                Text = Translation.Txt(CLASS_NAME, "fullscreenLabel", "Video is currently displaying in fullscreen mode"),
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill
            };
            _videoContainerPanel.Controls.Add(_fullscreenLabel);
        }

        private void HideFullscreenLabel()
        {
            if (_fullscreenLabel != null)
            {
                _videoContainerPanel.Controls.Remove(_fullscreenLabel);
            }
        }

        private void SetButtonTooltip(string text)
        {
            // The tooltip text goes through Translation.Tip, keyed by the class name and the
            // button's name, with the given English text passed along.
            UltraToolTipInfo info = new UltraToolTipInfo(Translation.Tip(CLASS_NAME, _fullscreenButton.Name, text), Infragistics.Win.ToolTipImage.Default, string.Empty, Infragistics.Win.DefaultableBoolean.True);
            _ultraToolTipManager.SetUltraToolTip(_fullscreenButton, info);
        }

        internal void UpdatePlayer(IVideoPlayer player)
        {
            // fullscreen form does not have its own player instance, but holds reference to _player in video container
            _fullscreenVideoForm?.UpdatePlayer(player);
            // Any open form gets the new player before the reference here is replaced, so both
            // sides point at the same instance.
            _player = player;
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                // A second Dispose call throws instead of being ignored.
                throw new ObjectDisposedException(nameof(FullscreenVideoControlsViewModel));
            }
            _isDisposed = true;
            // Removes the button handler and, if fullscreen is open, the form's return handler.
            UnregisterFromEvents();
        }
    }
}
