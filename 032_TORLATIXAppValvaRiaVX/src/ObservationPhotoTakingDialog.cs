using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Takes up to two photos of a new observation from the live video (each a file the video pane
    /// writes); with AutoPicture the first photo is taken after a delay and the window closes by itself.
    /// </summary>
    internal class ObservationPhotoTakingDialog : Form
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.ObservationPhotoTakingDialog";

        private readonly PictureBox _picture1 = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(240, 180), Location = new Point(10, 10), BorderStyle = BorderStyle.FixedSingle };
        private readonly PictureBox _picture2 = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(240, 180), Location = new Point(260, 10), BorderStyle = BorderStyle.FixedSingle };
        private int? _autoPictureDelay;

        public ObservationPhotoTakingDialog()
        {
            Text = Translation.Txt(CLASS_NAME, "Title", "Observation photos");
            ClientSize = new Size(510, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var take1 = new Button { Text = Translation.Txt(CLASS_NAME, "Photo1", "Photo 1"), Location = new Point(10, 200), Size = new Size(90, 35) };
            var take2 = new Button { Text = Translation.Txt(CLASS_NAME, "Photo2", "Photo 2"), Location = new Point(110, 200), Size = new Size(90, 35) };
            var ok = new ButtonOK { Location = new Point(320, 200), Size = new Size(85, 35) };
            var cancel = new ButtonCancel { Location = new Point(415, 200), Size = new Size(85, 35) };
            take1.Click += (s, e) => Photo1 = TakePhoto(_picture1) ?? Photo1;
            take2.Click += (s, e) => Photo2 = TakePhoto(_picture2) ?? Photo2;
            Controls.AddRange(new Control[] { _picture1, _picture2, take1, take2, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public IObservation Observation { get; private set; }

        /// <summary>The photo files taken; null for a slot without a photo.</summary>
        public string Photo1 { get; private set; }

        public string Photo2 { get; private set; }

        public void SetObservation(IObservation observation) => Observation = observation;

        /// <summary>Takes the first photo delayMilliseconds after the window shows, then closes with OK.</summary>
        public void AutoPicture(int delayMilliseconds) => _autoPictureDelay = delayMilliseconds;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_autoPictureDelay == null)
                return;
            var timer = new Timer { Interval = Math.Max(1, _autoPictureDelay.Value) };
            timer.Tick += (s, a) =>
            {
                timer.Dispose();
                Photo1 = TakePhoto(_picture1) ?? Photo1;
                DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        /// <summary>A photo of the live video as a file; null while no video pane shows one.</summary>
        private static string TakePhoto(PictureBox preview)
        {
            if (!Super.HasActiveVideoContainer)
                return null;
            string file = Super.MainVideoContainer.PhotoFromLiveVideo(false);
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return null;
            using (var image = Image.FromFile(file))
                preview.Image = new Bitmap(image);
            return file;
        }
    }
}
