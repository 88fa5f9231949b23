/*
 * Shows the borrowed video picture box in a separate black window and pairs it with a WPF window
 * of playback controls. The form owns the controls window, and a synchronizer keeps the two
 * positioned together. TransferVideoPlayback shows the form; OnShown then sets the controls
 * window's owner and shows it. After that the picture box is docked and the video is resized. When
 * either window closes, the other closes too, and while closing the form detaches the picture box
 * and raises OnTransferRequestedBack so the caller can take it back.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video.Player;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.Video
{
    public class FullscreenVideoForm : Form
    {
        /// <summary>
        /// Is Fired when ff form closes, so video player should move to its home
        /// </summary>
        public event EventHandler OnTransferRequestedBack;


        private PictureBox _playerPictureBox;

        /// <summary>
        /// Player to controll
        /// </summary>
        private IVideoPlayer _player;

        /// <summary>
        /// Keep fullscreen form always on top of the main form
        /// This is only needed if main screen monitor and fullscreen video monitor are different
        /// </summary>
        private ChildWindowLocationSynchronizer _windowPositionSynchronizer;

        /// <summary>
        /// Controls for playback video, shown in a standalone wpf window
        /// </summary>
        private FullscreenVideoControls _fullscreenVideoControls;

        private IContainer components;

        public FullscreenVideoForm()
        {
            InitializeComponent();
            CreateFullscreenControls();
            BackColor = Color.Black;
            ShowInTaskbar = false;
            // The synchronizer needs the controls window, so CreateFullscreenControls must run
            // before it is created.
            _windowPositionSynchronizer = new ChildWindowLocationSynchronizer(this, _fullscreenVideoControls);
        }

        public void SetMaximizedBounds(Rectangle value)
        {
            // MaximizedBounds only takes effect when the window maximizes, so it has to be set
            // before WindowState becomes Maximized.
            MaximizedBounds = value;
        }

        public void TransferVideoPlayback(IVideoPlayer player, PictureBox playerPictureBox)
        {
            _playerPictureBox = playerPictureBox;
            _player = player;

            // Show runs OnShown, which needs the form's handle to make the form own the controls
            // window. The picture box is added only afterwards, and then the video is resized to
            // fill it.
            Show();
            _fullscreenVideoControls.UpdatePlayer(_player);
            Controls.Add(playerPictureBox);
            playerPictureBox.Dock = DockStyle.Fill;
            _player.UpdateVideoSizeToControlSize();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (_playerPictureBox != null)
            {
                // Detaching the picture box before the form closes keeps it out of the form's
                // controls, so closing the modeless form, which disposes it, does not dispose the
                // picture box. The event handler can then add it back to its own panel.
                Controls.Remove(_playerPictureBox);
                OnTransferRequestedBack?.Invoke(this, EventArgs.Empty);
            }
            base.OnClosing(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // https://learn.microsoft.com/en-us/dotnet/api/system.windows.input.keyinterop.keyfromvirtualkey?view=windowsdesktop-9.0
            System.Windows.Input.Key key = System.Windows.Input.KeyInterop.KeyFromVirtualKey((int)e.KeyCode);
            // The WinForms key code is converted to a WPF Key and handed to the controls window,
            // so keys pressed while this form has focus still reach the controls.
            _fullscreenVideoControls.RaiseKeyDown(key);
            base.OnKeyDown(e);
        }
        protected override void OnShown(EventArgs e)
        {
            ShowFullscreenControls();
            base.OnShown(e);
        }

        private void CreateFullscreenControls()
        {
            EnsureFullscreenVideoControlsClosed();

            _fullscreenVideoControls = new FullscreenVideoControls();
            // Lets the WPF window receive keyboard input although it runs on the WinForms message
            // loop.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(_fullscreenVideoControls);
            _fullscreenVideoControls.ShowInTaskbar = false;
            // The window starts fully transparent, so showing it puts nothing visible on screen
            // until its opacity is raised.
            _fullscreenVideoControls.Opacity = 0;
            _fullscreenVideoControls.Closed += FullscreenVideoControlsClosed;
        }

        private void FullscreenVideoControlsClosed(object sender, EventArgs e)
        {
            // FullscreenVideoControls suppose always to be closed before FullscreenVideoForm
            Close();
        }

        /// <summary>
        /// Show fullscreen controls in same window as FullscreenVideoForm
        /// </summary>
        private void ShowFullscreenControls()
        {
            var ff = new System.Windows.Interop.WindowInteropHelper(_fullscreenVideoControls);
            // Setting this form's handle as owner keeps the controls window above the form. The
            // handle is only certain to exist once the form has been shown, which is why this runs
            // from OnShown.
            ff.Owner = this.Handle;
            _fullscreenVideoControls.Show();
        }

        protected override void OnClosed(EventArgs e)
        {
            EnsureFullscreenVideoControlsClosed();
            _windowPositionSynchronizer.Dispose();
            base.OnClosed(e);
        }

        private void EnsureFullscreenVideoControlsClosed()
        {
            FullscreenVideoControls fv = _fullscreenVideoControls;
            if (fv is null)
            {
                return;
            }
            _fullscreenVideoControls = null;
            // Unsubscribing before Close keeps the controls window's Closed event from calling
            // Close again on this form, which is already closing.
            fv.Closed -= FullscreenVideoControlsClosed;
            fv.Close();
            fv.Dispose();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The player is null until TransferVideoPlayback, and resizes already happen during
            // construction and maximizing.
            _player?.UpdateVideoSizeToControlSize();
        }

        public void UpdatePlayer(IVideoPlayer player)
        {
            _player = player;
            // The controls are null once the form has closed, so a later player swap only updates
            // the reference.
            _fullscreenVideoControls?.UpdatePlayer(_player);
        }

        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "FullscreenVideoForm";
            this.Text = "FullscreenVideoForm";
            this.ResumeLayout(false);
        }
    }
}
