/*
 * Shows four clickable pictures for choosing a lateral start angle and keeps them in step with the
 * wizard view model's SelectedLateralStartAngle. A click writes the picture's tagged angle into
 * the view model. The view model's PropertyChanged event then recolors and repaints the pictures.
 * The Paint handler draws a border and a check mark on the picture that matches the current
 * selection. Attaching a view model subscribes to its event and applies its selection at once;
 * detaching it, including on dispose, unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TORLATIX.Core;

using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.Properties;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.UI
{
    public partial class LateralStartAngleSelectionControl : UserControl
    {
        private const string CLASS_NAME = "ValvaRia.Measurement3D.UI.LateralStartAngleSelectionControl";
        /// <summary>
        /// Pen width of the selection border in pixels. The check mark is offset by this width plus
        /// 2 so it sits inside the border.
        /// </summary>
        private const int SelectionBorderWidth = 4;
        private const int SelectionMarkSize = 26;
        private MeasurementWizardViewModel viewModel;

        public LateralStartAngleSelectionControl()
        {
            InitializeComponent();

            this.angle45PictureBox.Image = Resources.Lateral_Start_Angle_45;
            this.angle90PictureBox.Image = Resources.Lateral_Start_Angle_90;
            this.angle135PictureBox.Image = Resources.Lateral_Start_Angle_135;
            this.freePictureBox.Image = Resources.Lateral_Start_Angle_Free;

            // Click, Paint and UpdateSelection unbox each Tag as LateralStartAngle, so every
            // picture needs its angle assigned here.
            this.angle45PictureBox.Tag = LateralStartAngle.Angle45;
            this.angle90PictureBox.Tag = LateralStartAngle.Angle90;
            this.angle135PictureBox.Tag = LateralStartAngle.Angle135;
            this.freePictureBox.Tag = LateralStartAngle.Free;

            this.InitializeTranslations();
        }

        internal MeasurementWizardViewModel ViewModel
        {
            get { return this.viewModel; }
            set { this.UpdateViewModel(value); }
        }

        /// <summary>
        /// With no view model attached this reports Free, so the free picture is the one treated as
        /// selected.
        /// </summary>
        private LateralStartAngle SelectedAngle
        {
            get
            {
                return this.viewModel?.SelectedLateralStartAngle ?? LateralStartAngle.Free;
            }
        }

        private void InitializeTranslations()
        {
            this.angle45PictureBox.AccessibleName = Translation.Txt(CLASS_NAME, "TxtLateralStartAngle45", "45°");
            this.angle90PictureBox.AccessibleName = Translation.Txt(CLASS_NAME, "TxtLateralStartAngle90", "90°");
            this.angle135PictureBox.AccessibleName = Translation.Txt(CLASS_NAME, "TxtLateralStartAngle135", "135°");
            this.freePictureBox.AccessibleName = Translation.Txt(CLASS_NAME, "TxtLateralStartAngleFree", "Free measurement");
        }

        /// <summary>
        /// Unsubscribes from the old view model before switching, so a replaced model no longer
        /// drives this control. A null value only detaches and leaves the pictures' colors as they
        /// were.
        /// </summary>
        private void UpdateViewModel(MeasurementWizardViewModel viewModel)
        {
            if (this.viewModel != null)
            {
                this.viewModel.PropertyChanged -= this.ViewModel_PropertyChanged;
            }

            this.viewModel = viewModel;

            if (viewModel != null)
            {
                viewModel.PropertyChanged += this.ViewModel_PropertyChanged;
                this.UpdateSelection();
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(MeasurementWizardViewModel.SelectedLateralStartAngle))
            {
                return;
            }

            // Events raised off the UI thread are queued onto it with BeginInvoke. Without a
            // handle there is nothing to marshal to, so the update runs directly.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.UpdateSelection));
                return;
            }

            this.UpdateSelection();
        }

        private void UpdateSelection()
        {
            LateralStartAngle selectedAngle = this.SelectedAngle;

            foreach (PictureBox pictureBox in new[]
            {
                this.angle45PictureBox,
                this.angle90PictureBox,
                this.angle135PictureBox,
                this.freePictureBox
            })
            {
                // The selected picture gets a tinted background. Invalidate makes Paint run again,
                // so the previous selection loses its mark and the new one gains it.
                pictureBox.BackColor = (LateralStartAngle)pictureBox.Tag == selectedAngle
                    ? SystemColors.GradientInactiveCaption
                    : SystemColors.Control;
                pictureBox.Invalidate();
            }
        }

        private void PictureBox_Click(object sender, EventArgs e)
        {
            if (this.viewModel == null)
            {
                return;
            }

            if (sender is PictureBox pictureBox)
            {
                // This only writes to the view model. The highlight changes through the view
                // model's PropertyChanged for SelectedLateralStartAngle, not in this handler.
                this.viewModel.SelectedLateralStartAngle = (LateralStartAngle)pictureBox.Tag;
            }
        }

        private void PictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Only the picture whose tag equals the current selection gets the border and mark;
            // the others show just their image.
            if (!(sender is PictureBox pictureBox) || (LateralStartAngle)pictureBox.Tag != this.SelectedAngle)
            {
                return;
            }

            Rectangle bounds = pictureBox.ClientRectangle;

            using (Pen borderPen = new Pen(SystemColors.Highlight, SelectionBorderWidth)
            {
                Alignment = PenAlignment.Inset
            })
            {
                // Width and height are reduced by 1 because DrawRectangle covers one pixel more
                // than its size. With Inset alignment the 4-pixel pen stays inside, giving
                // 0,0,147,123 for a 148 by 124 picture.
                e.Graphics.DrawRectangle(borderPen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }

            // The mark is a 26-pixel circle placed 6 pixels (border 4 plus 2) in from the top-left
            // corner, so it sits at (6,6) when the client area starts at 0.
            RectangleF markBounds = new RectangleF(
                bounds.X + SelectionBorderWidth + 2,
                bounds.Y + SelectionBorderWidth + 2,
                SelectionMarkSize,
                SelectionMarkSize);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            using (SolidBrush markBrush = new SolidBrush(SystemColors.Highlight))
            using (Pen checkPen = new Pen(SystemColors.HighlightText, 3f)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
                LineJoin = LineJoin.Round
            })
            {
                e.Graphics.FillEllipse(markBrush, markBounds);
                // The check is three points placed at fractions of the circle. For a 26-pixel
                // circle at (6,6) they are about (13.0,19.5), (17.4,24.2) and (25.5,14.3).
                e.Graphics.DrawLines(checkPen,
                    new[]
                    {
                        new PointF(markBounds.X + markBounds.Width * 0.27f, markBounds.Y + markBounds.Height * 0.52f),
                        new PointF(markBounds.X + markBounds.Width * 0.44f, markBounds.Y + markBounds.Height * 0.7f),
                        new PointF(markBounds.X + markBounds.Width * 0.75f, markBounds.Y + markBounds.Height * 0.32f)
                    });
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning null goes through UpdateViewModel, which unsubscribes so the view
                // model keeps no reference to this disposed control.
                this.ViewModel = null;

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
