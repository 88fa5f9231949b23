namespace ValvaRia.Spirallo2.Controls
{
    partial class VideoPlayer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            videoTrack = new DevExpress.XtraEditors.TrackBarControl();
            videoDisplay = new LibVLCSharp.WinForms.VideoView();
            fullScreenVideoFeedBtn = new DevExpress.XtraEditors.CheckButton();
            playPauseChk = new DevExpress.XtraEditors.CheckButton();
            busyProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            videoPlayerMvvmContext = new DevExpress.Utils.MVVM.MVVMContext(components);
            ((System.ComponentModel.ISupportInitialize)videoTrack).BeginInit();
            ((System.ComponentModel.ISupportInitialize)videoTrack.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)videoDisplay).BeginInit();
            ((System.ComponentModel.ISupportInitialize)busyProgressBar.Properties).BeginInit();
            SuspendLayout();
            // 
            // videoTrack
            // 
            videoTrack.Anchor = System.Windows.Forms.AnchorStyles.None;
            videoTrack.EditValue = null;
            videoTrack.Location = new System.Drawing.Point(46, 358);
            videoTrack.Margin = new System.Windows.Forms.Padding(0);
            videoTrack.MinimumSize = new System.Drawing.Size(544, 45);
            videoTrack.Name = "videoTrack";
            videoTrack.Properties.Alignment = DevExpress.Utils.VertAlignment.Center;
            videoTrack.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            videoTrack.Properties.SmallChangeUseMode = DevExpress.XtraEditors.Repository.SmallChangeUseMode.ArrowKeysAndMouse;
            videoTrack.Size = new System.Drawing.Size(544, 45);
            videoTrack.TabIndex = 5;
            videoTrack.TabStop = false;
            // 
            // videoDisplay
            // 
            videoDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
            videoDisplay.BackColor = System.Drawing.Color.Black;
            videoDisplay.Location = new System.Drawing.Point(0, 0);
            videoDisplay.Margin = new System.Windows.Forms.Padding(0);
            videoDisplay.MediaPlayer = null;
            videoDisplay.MinimumSize = new System.Drawing.Size(636, 358);
            videoDisplay.Name = "videoDisplay";
            videoDisplay.Size = new System.Drawing.Size(636, 358);
            videoDisplay.TabIndex = 7;
            // 
            // fullScreenVideoFeedBtn
            // 
            fullScreenVideoFeedBtn.Appearance.Font = new System.Drawing.Font("Segoe MDL2 Assets", 12F);
            fullScreenVideoFeedBtn.Appearance.Options.UseFont = true;
            fullScreenVideoFeedBtn.Location = new System.Drawing.Point(590, 358);
            fullScreenVideoFeedBtn.Margin = new System.Windows.Forms.Padding(0);
            fullScreenVideoFeedBtn.Name = "fullScreenVideoFeedBtn";
            fullScreenVideoFeedBtn.Padding = new System.Windows.Forms.Padding(3);
            fullScreenVideoFeedBtn.MinimumSize = new System.Drawing.Size(46, 45);
            fullScreenVideoFeedBtn.Size = new System.Drawing.Size(46, 45);
            fullScreenVideoFeedBtn.TabIndex = 5;
            fullScreenVideoFeedBtn.Text = "\uE7C2";
            fullScreenVideoFeedBtn.CheckedChanged += fullScreenVideoFeedBtn_CheckedChanged;
            // 
            // playPauseChk
            // 
            playPauseChk.Anchor = System.Windows.Forms.AnchorStyles.None;
            playPauseChk.Appearance.Font = new System.Drawing.Font("Segoe MDL2 Assets", 12F);
            playPauseChk.Appearance.Options.UseFont = true;
            playPauseChk.Location = new System.Drawing.Point(0, 358);
            playPauseChk.Margin = new System.Windows.Forms.Padding(0);
            playPauseChk.MinimumSize = new System.Drawing.Size(46, 45);
            playPauseChk.Name = "playPauseChk";
            playPauseChk.Padding = new System.Windows.Forms.Padding(3);
            playPauseChk.Size = new System.Drawing.Size(46, 45);
            playPauseChk.TabIndex = 6;
            playPauseChk.TabStop = false;
            playPauseChk.Text = "\uEDB5";
            // 
            // busyProgressBar
            // 
            busyProgressBar.Location = new System.Drawing.Point(0, 0);
            busyProgressBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            busyProgressBar.Size = new System.Drawing.Size(250, 30);
            busyProgressBar.Name = "busyProgressBar";
            busyProgressBar.TabIndex = 8;
            busyProgressBar.Properties.ShowTitle = true;
            busyProgressBar.Text = "_loading...";

            // VideoPlayer
            AutoSize = true;

            Controls.Add(busyProgressBar);
            Controls.Add(videoDisplay);
            Controls.Add(fullScreenVideoFeedBtn);
            Controls.Add(videoTrack);
            Controls.Add(playPauseChk);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "VideoPlayer";
            Size = new System.Drawing.Size(636, 403);
            ((System.ComponentModel.ISupportInitialize)videoTrack.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)videoTrack).EndInit();
            ((System.ComponentModel.ISupportInitialize)videoDisplay).EndInit();
            ((System.ComponentModel.ISupportInitialize)busyProgressBar.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.TrackBarControl videoTrack;
        private DevExpress.XtraEditors.CheckButton fullScreenVideoFeedBtn;
        private DevExpress.XtraEditors.CheckButton playPauseChk;
        private LibVLCSharp.WinForms.VideoView videoDisplay;
        private DevExpress.XtraEditors.MarqueeProgressBarControl busyProgressBar;
        private DevExpress.Utils.MVVM.MVVMContext videoPlayerMvvmContext;
    }
}
