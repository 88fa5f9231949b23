/*
 * Shows a splash screen with a busy animation above a one-line status message. The first text
 * comes from the static InitialMessage if a caller set it, otherwise from a default. Later text
 * arrives through ProcessCommand with BusySplashCommand.SetMessage. Because InitialMessage is read
 * only while the form is being built, it must be set before the splash is shown.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.Spirallo2.Features;

namespace ValvaRia.Spirallo2.Views
{
    public class BusySplashForm : SplashScreen
    {
        private const string DefaultMessage = "Loading, please wait...";

        private readonly LabelControl _messageLabel;

        /// <summary>
        /// Read once, in the constructor, so changing it afterwards does not affect a splash that
        /// is already open.
        /// </summary>
        public static string? InitialMessage { get; set; }

        public BusySplashForm()
        {
            // Set initial properties
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.BackColor = Color.White;
            this.Size = new Size(400, 380);

            // Root layout: animation on top, message below
            var table = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 1,
                RowCount = 2,
                BackColor = Color.Transparent,
                Padding = new Padding(30, 30, 30, 20)
            };
            // The first row takes all height the message row leaves over, so the fixed 250x250
            // animation stays centered above a 40-pixel label inside the 400x380 form.
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            var picture = new PictureBox
            {
                SizeMode = PictureBoxSizeMode.CenterImage,
                Size = new Size(250, 250),
                BackColor = Color.Transparent,
                Anchor = AnchorStyles.None // center within its table cell
            };

            // If no image is returned, the picture box stays empty and only the message is shown.
            var blueTheme = BusyOverlayService.LoadBusyAnimationImage(forceDark: true);
            if (blueTheme is not null)
            {
                picture.Image = blueTheme;
            }

            // Message inside the splash
            _messageLabel = new LabelControl
            {
                Text = InitialMessage ?? DefaultMessage,
                ForeColor = Color.FromArgb(60, 60, 60),
                BackColor = Color.Transparent,
                AutoSizeMode = LabelAutoSizeMode.None,
                Dock = DockStyle.Top,
                Height = 40
            };
            _messageLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            _messageLabel.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            _messageLabel.Appearance.Font = new Font("Segoe UI", 12F, FontStyle.Regular);

            table.Controls.Add(picture, 0, 0);
            table.Controls.Add(_messageLabel, 0, 1);

            this.Controls.Add(table);
        }

        /// <summary>
        /// The base class handles the command first. Only SetMessage is acted on here; any other
        /// command leaves the label unchanged.
        /// </summary>
        public override void ProcessCommand(Enum cmd, object? arg)
        {
            base.ProcessCommand(cmd, arg);
            if (cmd is BusySplashCommand command && command == BusySplashCommand.SetMessage)
            {
                // A null argument clears the label instead of keeping the old text.
                _messageLabel.Text = arg?.ToString() ?? string.Empty;
            }
        }

    }
}
