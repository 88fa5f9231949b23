/*
 * Renders an editable colour-map bar for percentage deviation from an average radius, over the
 * range -15% to +15%. A stretched 256-column indexed bitmap shows the colours, while the control
 * itself paints a percentage ruler, triangular stop markers, their percentage labels and optional
 * millimetre labels around it. Stops live in _positions as normalized 0-1 positions: SetStops
 * fills them from percentages and GetStops converts them back. Each user edit (drag, add, delete,
 * colour pick) rewrites only the bitmap palette through BuildImageColorPalette, raises
 * ColorStopsChanged and repaints. Mouse input on the picture strip is shifted into control
 * coordinates and fed to the same handlers as input on the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Services;

namespace ValvaRia.Spirallo2.Controls
{
    public sealed class ColorMap : XtraUserControl
    {
        /// <summary>
        /// Scope passed to every translation lookup in InitializeTranslations.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Spirallo2.Controls.ColorMap";

        /// <summary>
        /// The editable range in percent. PercentToPosition maps RangeMin to 0 and RangeMax to 1,
        /// so 0% sits at 0.5 and +5% at 20/30 ≈ 0.667.
        /// </summary>
        private const double RangeMin = -15;
        private const double RangeMax = 15;

        // [-15, -10, -5, 0, +5, +10, +15]
        private static readonly double[] _rulerTicks = { -15, -10, -5, 0, 5, 10, 15 };

        /// <summary>
        /// Vertical bands stacked by the layout properties below. With these values the ruler row
        /// starts at 26, the strip at 52, markers at 84, stop labels at 96 and help labels at 116,
        /// giving a fixed height of 188.
        /// </summary>
        private const int MmLabelHeight = 26;
        private const int RulerHeight = 26;
        private const int GradientHeight = 32;
        private const int MarkerSize = 10;
        private const int PercentLabelHeight = 20;
        private const int HorzPad = 16;
        private const int HelpLabelHeight = 18;
        private const int BitmapWidth = 256; // one pixel per palette entry
        private const int BitmapHeight = 30;
        /// <summary>
        /// An 8bpp indexed image whose pixel in column x holds index x, so changing its palette
        /// recolours the strip without touching any pixels.
        /// </summary>
        private Bitmap? _gradientBitmap;

        // MM-based avg/min/max radius (null = feature disabled)
        private float? _avgMM;
        /// <summary>
        /// Min and max are drawn only when all three mm values, including the average, are set.
        /// </summary>
        private float? _minRadiusMM;
        private float? _maxRadiusMM;

        private System.ComponentModel.IContainer? components;
        private DevExpress.XtraEditors.PictureEdit pic;
        private DevExpress.XtraEditors.LabelControl lblHelp1;
        private DevExpress.XtraEditors.LabelControl lblHelp2;
        private DevExpress.XtraEditors.LabelControl lblHelp3;
        private DevExpress.XtraEditors.LabelControl lblHelp4;

        public event EventHandler? ColorStopsChanged;
        /// <summary>
        /// Stops in ascending Position order. Index 0 and the last index are the fixed endpoints,
        /// and the drag code relies on neighbours staying sorted.
        /// </summary>
        private List<ColorPosition> _positions = new();
        /// <summary>
        /// Index into _positions of the marker being dragged, or -1. It is set only by a left press
        /// over an interior marker and cleared by any mouse release or deletion.
        /// </summary>
        private int _draggingIndex = -1;
        private int _hoveredIndex = -1;

        /// <summary>
        /// Shared by the ruler, stop and mm labels, and disposed in Dispose.
        /// </summary>
        private readonly Font _labelFont = new("Segoe UI", 7.5f);

        public ColorMap()
        {
            // InitializeComponent must run first because it creates pic, which the following lines
            // attach the bitmap and handlers to. The palette stays grayscale until SetStops is
            // called.
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint
                   | ControlStyles.UserPaint
                   | ControlStyles.OptimizedDoubleBuffer, true);

            CreateIndexedBitmap();
            pic.Image = _gradientBitmap;
            // Strip mouse events are shifted into control coordinates, so HitTestMarker and
            // XToPosition see the same values as for clicks on the control itself.
            pic.MouseDown += ForwardPicMouseDown;
            pic.MouseMove += ForwardPicMouseMove;
            pic.MouseUp += ForwardPicMouseUp;
            // Leaving the strip also clears any hover highlight through OnMouseLeave.
            pic.MouseLeave += (_, _) => OnMouseLeave(EventArgs.Empty);
            pic.Paint += PicPaint;
            RecalcLayout();
        }

        public void SetStops(IEnumerable<ColorStop> stops)
        {
            // Input is sorted by percent, and each percent is clamped to ±15% before normalizing,
            // so a stop at 20% lands on the right edge at position 1. Unlike user edits, this does
            // not raise ColorStopsChanged.
            _positions = stops
                .OrderBy(s => s.PositionPercent)
                .Select(s => new ColorPosition(s.Color, PercentToPosition(s.PositionPercent)))
                .ToList();
            BuildImageColorPalette();
            Invalidate();
        }

        public void InitializeTranslations(ValvaRia.Interfaces.ITranslation translation)
        {
            // Overwrites the English texts set by InitializeComponent. Each lookup is keyed by
            // CLASS_NAME plus a key and carries the same English text as its third argument.
            var t = translation;
            lblHelp1.Text = $"\u2022  {t.Txt(CLASS_NAME, "TxtHelpDragMarker", "Left-drag a marker to move it")}";
            lblHelp2.Text = $"\u2022  {t.Txt(CLASS_NAME, "TxtHelpEditColor", "Right-click a marker to edit its color")}";
            lblHelp3.Text = $"\u2022  {t.Txt(CLASS_NAME, "TxtHelpAddMarker", "Right-click empty area to add a marker")}";
            lblHelp4.Text = $"\u2022  {t.Txt(CLASS_NAME, "TxtHelpDeleteMarker", "Ctrl+right-click a marker to delete it")}";
        }

        /// <summary>
        /// Returns a new list sorted by position, with each position mapped back to percent. Values
        /// clamped on input do not come back, so a 20% stop passed to SetStops reads as 15%.
        /// </summary>
        public IReadOnlyList<ColorStop> GetStops() =>
            _positions.OrderBy(p => p.Position).Select(p => new ColorStop
            {
                PositionPercent = PositionToPercent(p.Position),
                Color = p.Color,
                Label = string.Empty
            }).ToList();

        /// <summary>Average radius in mm. When set (and positive), enables mm labels at the ruler ticks.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float? AvgMM
        {
            get => _avgMM;
            // Each mm setter re-runs layout and repaints, so the mm labels follow the new value.
            set { _avgMM = value; RecalcLayout(); Invalidate(); }
        }

        /// <summary>Minimum allowed radius in mm (shown with 1 decimal).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float? MinRadiusMM
        {
            get => _minRadiusMM;
            set { _minRadiusMM = value; RecalcLayout(); Invalidate(); }
        }

        /// <summary>Maximum allowed radius in mm (shown with 1 decimal).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float? MaxRadiusMM
        {
            get => _maxRadiusMM;
            set { _maxRadiusMM = value; RecalcLayout(); Invalidate(); }
        }

        /// <summary>
        /// Min/max labels and the strip's boundary lines need all three values, while the per-tick
        /// mm labels in DrawMmLabels need only the average.
        /// </summary>
        private bool HasMinMaxData => _avgMM.HasValue && _minRadiusMM.HasValue && _maxRadiusMM.HasValue;

        /// <summary>
        /// Each band starts where the previous one ends, so changing one height constant shifts
        /// everything below it.
        /// </summary>
        private int RulerTop => RulerHeight;
        private int GradientTop => RulerTop + RulerHeight;
        private int MarkerTop => GradientTop + GradientHeight;
        private int PercentTop => MarkerTop + MarkerSize + 2;
        private int HelpTop => PercentTop + PercentLabelHeight;
        private int TotalHeight => HelpTop + 4 * HelpLabelHeight;

        private void RecalcLayout()
        {
            // The strip and the help labels keep their layout positions whether or not a positive
            // average is set.
            int mmH = 0;
            // Height is forced to the fixed total. If it changes, the resulting resize calls back
            // into RecalcLayout once, and that second pass finds the height already set.
            Height = TotalHeight;

            // Guards calls that arrive while pic is still unassigned.
            if (pic is null)
                return;

            pic.Left = HorzPad;
            pic.Top = GradientTop + mmH;
            // The strip and help labels start at HorzPad and span Width minus 32 pixels, so a
            // control 700 wide gives a strip from x 16 to 684.
            pic.Width = Math.Max(1, Width - GradientHeight);
            pic.Height = GradientHeight;

            int helpTop = HelpTop + mmH;
            int helpWidth = Math.Max(100, Width - GradientHeight);
            // The four labels stack downwards one HelpLabelHeight apart, starting at HelpTop.
            foreach (var lbl in new LabelControl[] { lblHelp1, lblHelp2, lblHelp3, lblHelp4 })
            {
                lbl.Location = new Point(HorzPad, helpTop);
                lbl.Size = new Size(helpWidth, HelpLabelHeight);
                helpTop += HelpLabelHeight;
            }
        }

        /// <summary>Creates an indexed bitmap with grayscale identity palette (entry N → grey(N,N,N)).
        /// Image colors define the exact color-map lookup table.</summary>
        private void CreateIndexedBitmap()
        {
            _gradientBitmap = new Bitmap(BitmapWidth, BitmapHeight,
                System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

            // Palette returns a copy, so the entries are edited on the copy and assigned back.
            // BuildImageColorPalette uses the same pattern.
            var pal = _gradientBitmap.Palette;
            for (int i = 0; i < BitmapWidth; i++)
                pal.Entries[i] = Color.FromArgb(i, i, i);
            _gradientBitmap.Palette = pal;

            var bmpData = _gradientBitmap.LockBits(
                new Rectangle(0, 0, BitmapWidth, BitmapHeight),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            try
            {
                int stride = bmpData.Stride;
                // Stride can exceed the 256-byte width because of row padding, so rows are
                // addressed by stride and the padding bytes stay zero.
                byte[] pixels = new byte[stride * BitmapHeight];
                for (int row = 0; row < BitmapHeight; row++)
                    for (int x = 0; x < BitmapWidth; x++)
                        pixels[row * stride + x] = (byte)x;
                System.Runtime.InteropServices.Marshal.Copy(pixels, 0, bmpData.Scan0, pixels.Length);
            }
            finally
            {
                _gradientBitmap.UnlockBits(bmpData);
            }
        }

        /// <summary>Interpolates 256 entries between the control points in _positions,
        /// replacing the grayscale placeholder palette.</summary>
        private void BuildImageColorPalette()
        {
            // Entry i samples the stops at i/256, so entry 0 is position 0, entry 128 is 0.5 and
            // entry 255 is about 0.996. Position 1 itself is never sampled.
            if (_gradientBitmap is null) return;

            var mapped = _positions.Select(p => (p.Position, p.Color)).ToList();
            var pal = _gradientBitmap.Palette;
            for (int i = 0; i < BitmapWidth; i++)
                pal.Entries[i] = ColorMapService.InterpolateFromStops(mapped, i / (float)BitmapWidth);
            _gradientBitmap.Palette = pal;
            // The strip is a child control, so it is invalidated explicitly to show the new
            // palette.
            pic.Invalidate();
        }

        /// <summary>Converts percentage to normalized position (0-1).</summary>
        private static float PercentToPosition(double pct)
        {
            // Example: -7.5% becomes (-7.5+15)/30 = 0.25, and -20% is clamped to -15% and becomes
            // 0.
            return (float)((Math.Clamp(pct, RangeMin, RangeMax) - RangeMin) / (RangeMax - RangeMin));
        }

        /// <summary>Converts normalized position (0-1) to percentage.</summary>
        private static double PositionToPercent(float pos)
        {
            // Example: 0.25 becomes -15 + 0.25·30 = -7.5%.
            return RangeMin + Math.Clamp(pos, 0f, 1f) * (RangeMax - RangeMin);
        }

        /// <summary>
        /// Maps a 0-1 position to a control x coordinate across the strip's width. XToPosition is
        /// its inverse, clamped to 0-1 and guarded against a zero width.
        /// </summary>
        private float PositionToX(float pos) => pic.Left + pos * pic.Width;

        private float XToPosition(int x) =>
            Math.Clamp((x - pic.Left) / (float)Math.Max(1, pic.Width), 0f, 1f);

        private int HitTestMarker(int x, int y)
        {
            // Only the marker band counts, from 2 pixels above the triangles to 4 below them (y 82
            // to 98 with these constants). Within it, the first marker within 6 pixels
            // horizontally wins, so overlapping markers resolve to the lower index.
            if (y < MarkerTop - 2 || y > MarkerTop + MarkerSize + 4) return -1;
            for (int i = 0; i < _positions.Count; i++)
            {
                float px = PositionToX(_positions[i].Position);
                if (Math.Abs(x - px) <= MarkerSize / 2f + 1)
                    return i;
            }

            return -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The strip itself is the pic child. This method paints the ruler above it and the
            // markers, labels and mm text around it.
            base.OnPaint(e);

            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            DrawRuler(g);
            DrawMarkers(g);
            DrawPercentLabels(g);
            DrawMmLabels(g);
        }

        private void DrawRuler(Graphics g)
        {
            // Uses light grey when ForeColor's brightness is above 0.5 and grey otherwise.
            // DrawMmLabels repeats this choice.
            Color rulerColor = ForeColor.GetBrightness() > 0.5f
                ? Color.FromArgb(180, 180, 180)
                : Color.Gray;

            using var pBrush = new SolidBrush(rulerColor);
            using var pen = new Pen(rulerColor, 1f);
            var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near };

            // Each tick is a 4-pixel line ending 2 pixels above the strip, while its label hangs
            // down from RulerTop.
            int pctTop = GradientTop - 2;
            int tickBottom = pctTop - 4;

            foreach (double tick in _rulerTicks)
            {
                float x = PositionToX(PercentToPosition(tick));
                g.DrawLine(pen, x, tickBottom, x, pctTop);

                // The labels read -15%, -10%, -5%, 0%, +5%, +10% and +15%.
                string label = tick == 0 ? "0%" : (tick > 0 ? $"+{(int)tick}%" : $"{(int)tick}%");
                g.DrawString(label, _labelFont, pBrush, x, RulerTop, sf);
            }
        }

        private void DrawMarkers(Graphics g)
        {
            for (int i = 0; i < _positions.Count; i++)
            {
                float x = PositionToX(_positions[i].Position);
                bool isHover = i == _hoveredIndex;
                bool isDragging = i == _draggingIndex;

                // The triangle points up with its tip at MarkerTop, right under the strip, and is
                // MarkerSize wide and tall.
                PointF[] tri =
                {
                    new PointF(x, MarkerTop),
                    new PointF(x - MarkerSize / 2f, MarkerTop + MarkerSize),
                    new PointF(x + MarkerSize / 2f, MarkerTop + MarkerSize)
                };

                // Dragging outranks hovering, which outranks the stop's own colour, so an active
                // marker is drawn blue.
                using var br = new SolidBrush(
                    isDragging ? Color.DodgerBlue :
                    isHover ? Color.CornflowerBlue :
                    _positions[i].Color);
                g.FillPolygon(br, tri);

                using var pen = new Pen(
                    isDragging || isHover ? Color.DodgerBlue : Color.FromArgb(100, 100, 100),
                    isDragging ? 2f : 1f);
                g.DrawPolygon(pen, tri);
            }
        }

        private void DrawPercentLabels(Graphics g)
        {
            using var pBrush = new SolidBrush(ForeColor);
            var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near };

            foreach (var pos in _positions)
            {
                float x = PositionToX(pos.Position);
                double pct = PositionToPercent(pos.Position);
                // Magnitudes under 0.05 print as 0%, so the one-decimal format never yields +0% or
                // -0%. Otherwise 7.46 prints +7.5% and -2 prints -2%.
                string label = Math.Abs(pct) < 0.05 ? "0%" : $"{pct:+0.#;-0.#}%";

                g.DrawString(label, _labelFont, pBrush, x, PercentTop, sf);
            }
        }

        private void DrawMmLabels(Graphics g)
        {
            using var pBrush = new SolidBrush(
                ForeColor.GetBrightness() > 0.5f ? Color.FromArgb(180, 180, 180) : Color.Gray);

            // Far alignment ends the min text at its line and near alignment starts the max text
            // there, so the two labels grow away from each other along the top row.
            var sfLeft = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Near };
            var sfRight = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near };

            // Min and max radii become percentages of the average: an average of 10 mm and a min
            // of 9 mm give (0.9-1)·100 = -10%, drawn at position 1/6. Values beyond ±15% clamp to
            // the strip edge.
            if (HasMinMaxData)
            {
                float avg = _avgMM!.Value;

                double mnPct = (_minRadiusMM!.Value / avg - 1.0) * 100.0;
                float mnX = PositionToX(PercentToPosition(mnPct));
                g.DrawString($"min: {_minRadiusMM!.Value:F1}mm", _labelFont, pBrush, mnX, 0, sfLeft);

                double mxPct = (_maxRadiusMM!.Value / avg - 1.0) * 100.0;
                float mxX = PositionToX(PercentToPosition(mxPct));
                g.DrawString($"max: {_maxRadiusMM!.Value:F1}mm", _labelFont, pBrush, mxX, 0, sfRight);
            }
            else
            {
                g.DrawString(" ", _labelFont, pBrush, HorzPad, 0, sfLeft);
            }

            if (!_avgMM.HasValue) return;

            float avgVal = _avgMM!.Value;
            // Averages below 0.01 mm show no per-tick labels.
            if (avgVal < 0.01f) return;

            using var pBrushFg = new SolidBrush(ForeColor);
            var sfCenter = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far };

            foreach (double tick in _rulerTicks)
            {
                float x = PositionToX(PercentToPosition(tick));
                // Each tick gets the absolute radius for its deviation, so an average of 10 mm at
                // +5% gives 10.5. It is drawn bottom-aligned at RulerTop, so it sits in the top
                // row above the percent labels.
                double val = avgVal * (1.0 + tick / 100.0);

                g.DrawString($"{val:F1}", _labelFont, pBrushFg, x, RulerTop, sfCenter);
            }
        }

        /// <summary>
        /// Draws in the strip's own coordinates, so x is position times pic width, without the Left
        /// offset that PositionToX adds. It runs only when min, max and average are all set.
        /// </summary>
        private void PicPaint(object? sender, PaintEventArgs e)
        {
            if (!HasMinMaxData) return;

            float avg = _avgMM!.Value;

            int w = pic.Width;
            int h = pic.Height;
            using var penTick = new Pen(Color.Black, 1f);
            using var penZero = new Pen(Color.Black, 3f);
            using var penBound = new Pen(Color.Black, 3f);

            foreach (double tick in _rulerTicks)
            {
                float x = PercentToPosition(tick) * w;
                // The 0% tick and the min/max bounds are 3 pixels wide, and the other ticks 1
                // pixel.
                var pen = Math.Abs(tick) < 0.01 ? penZero : penTick;
                e.Graphics.DrawLine(pen, x, 0, x, h);
            }

            double mnPct = (_minRadiusMM!.Value / avg - 1.0) * 100.0;
            float mnX = PercentToPosition(mnPct) * w;
            e.Graphics.DrawLine(penBound, mnX, 0, mnX, h);

            double mxPct = (_maxRadiusMM!.Value / avg - 1.0) * 100.0;
            float mxX = PercentToPosition(mxPct) * w;
            e.Graphics.DrawLine(penBound, mxX, 0, mxX, h);
        }

        // Forward mouse events from the colour bar picture to the ColorMap control
        // so that clicks on the colour strip interact with the ColorMap.
        // Coordinates are translated by the pic's position within ColorMap, so
        // hit-testing and sizing calculations inside the handlers work correctly.

        private MouseEventArgs TranslateFromPic(MouseEventArgs e) =>
            new MouseEventArgs(e.Button, e.Clicks,
                e.X + pic.Left, e.Y + pic.Top, e.Delta);

        private void ForwardPicMouseDown(object? sender, MouseEventArgs e) =>
            HandleMouseDown(TranslateFromPic(e));

        private void ForwardPicMouseMove(object? sender, MouseEventArgs e) =>
            HandleMouseMove(TranslateFromPic(e));

        private void ForwardPicMouseUp(object? sender, MouseEventArgs e) =>
            HandleMouseUp(TranslateFromPic(e));

        // Actual mouse logic

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); HandleMouseDown(e); }
        /// <summary>
        /// Like OnMouseDown above, each override lets the base raise the public mouse events first,
        /// then runs the shared handler also used for strip input.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); HandleMouseMove(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); HandleMouseUp(e); }

        private void HandleMouseDown(MouseEventArgs e)
        {
            // A drag never survives a new press. Only a left press on an interior marker starts
            // one, so the endpoints cannot be moved.
            _draggingIndex = -1;
            int hit = HitTestMarker(e.X, e.Y);
            if (e.Button == MouseButtons.Left && IsDraggableIndex(hit))
            {
                _draggingIndex = hit;
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Ctrl+right-click deletes the marker, and DeleteStop ignores endpoints. A plain
                // right-click opens the colour picker for any marker, endpoints included.
                if (hit >= 0)
                {
                    if (Control.ModifierKeys.HasFlag(Keys.Control)) DeleteStop(hit);
                    else ShowColorPicker(hit, e.Location);
                }
                else
                {
                    // A right-click off a marker inserts a stop at that x, and this includes
                    // clicks on the strip outside the marker band.
                    float pos = XToPosition(e.X);
                    AddStop(pos);
                }
            }

            Invalidate();
        }

        private void HandleMouseMove(MouseEventArgs e)
        {
            if (IsDraggableIndex(_draggingIndex) && e.Button == MouseButtons.Left)
            {
                // IsDraggableIndex guarantees both neighbours exist. ColorPosition is a class, so
                // changing currentPoint.Position updates the list entry in place.
                var currentPoint = _positions[_draggingIndex];
                var prevPoint = _positions[_draggingIndex - 1];
                var nextPoint = _positions[_draggingIndex + 1];

                float newPos = XToPosition(e.X);
                // minGap is 10 pixels expressed as a fraction, about 0.0167 on a 600-pixel strip.
                // If the neighbours are closer than two gaps there is no valid spot and the move
                // is ignored; otherwise the clamp keeps the list sorted.
                float minGap = 10f / Math.Max(1, pic.Width);
                if (prevPoint.Position + minGap > nextPoint.Position - minGap) return;
                newPos = Math.Clamp(newPos, prevPoint.Position + minGap, nextPoint.Position - minGap);

                // Rejects NaN or infinite results before they reach the stored position.
                if (!float.IsFinite(newPos)) return;

                currentPoint.Position = newPos;
                BuildImageColorPalette();
                // Fires on every move step during a drag, and once more on release.
                ColorStopsChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
                return;
            }

            int prev = _hoveredIndex;
            _hoveredIndex = HitTestMarker(e.X, e.Y);
            // Repaints and updates the cursor only when the hovered marker changes. The resize
            // cursor appears only over interior markers.
            if (_hoveredIndex != prev)
            {
                Cursor = IsDraggableIndex(_hoveredIndex) ? Cursors.SizeWE : Cursors.Default;
                Invalidate();
            }
        }

        private void HandleMouseUp(MouseEventArgs e)
        {
            // Any button release ends a drag, and without a drag nothing is raised.
            if (_draggingIndex >= 0)
            {
                _draggingIndex = -1;
                ColorStopsChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hoveredIndex != -1)
            {
                _hoveredIndex = -1;
                Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the strip and help labels sized to the new width, and resets the height to the
            // fixed total.
            RecalcLayout();
            Invalidate();
        }

        /// <summary>True when the position belongs to an intermediate marker the user may add,
        /// move, or delete. The first and last markers pin the color map's range and are off-limits.</summary>
        private bool IsDraggableIndex(int index) => index > 0 && index < _positions.Count - 1;

        private void AddStop(float position)
        {
            // Finds the first stop to the right of the click, with prev as the one before it; if
            // none lies to the right, both indices point at the last stop. Example: stops at 0,
            // 0.5 and 1 with a click at 0.25 give prev 0, next 1 and t = 1 - 0.25/0.5 = 0.5, which
            // is passed to MixColor with the two neighbour colours.
            int prev = _positions.Count - 1;
            int next = _positions.Count - 1;
            for (int i = 0; i < _positions.Count; i++)
            {
                if (position < _positions[i].Position)
                {
                    next = i;
                    prev = i - 1;
                    break;
                }
            }

            if (prev < 0) prev = 0;
            if (next > _positions.Count - 1) next = _positions.Count - 1;

            var color = _positions[prev].Color;
            var nextColor = _positions[next].Color;
            float prevPos = _positions[prev].Position;
            float nextPos = _positions[next].Position;
            // Equal neighbour positions, as when both indices name the same stop, would divide by
            // zero, so t is set to 1 instead.
            float t = nextPos == prevPos ? 1f : 1f - (position - prevPos) / (nextPos - prevPos);

            var newColor = ColorMapService.MixColor(color, nextColor, t);
            // Inserting at prev + 1 places the new stop right after its left neighbour.
            _positions.Insert(prev + 1, new ColorPosition(newColor, position));

            BuildImageColorPalette();
            ColorStopsChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        private void DeleteStop(int index)
        {
            // Endpoints are never removed.
            if (!IsDraggableIndex(index)) return;
            _positions.RemoveAt(index);
            // Indices after the removed stop shift down, so the hover and drag indices are reset
            // rather than left pointing at another marker.
            _hoveredIndex = -1;
            _draggingIndex = -1;

            BuildImageColorPalette();
            ColorStopsChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        private void ShowColorPicker(int index, Point location)
        {
            // The modal picker opens at the click point in screen coordinates. Disposing the form
            // through using also disposes the picker and button it contains.
            using var form = new XtraForm
            {
                Text = "Pick Color",
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.Manual,
                Location = PointToScreen(location),
                Size = new Size(260, 320),
                ShowInTaskbar = false
            };

            var picker = new DevExpress.XtraEditors.ColorWheel.ColorWheelControl
            {
                Dock = DockStyle.Fill,
                Color = _positions[index].Color
            };

            var btnOk = new SimpleButton { Text = "OK", Dock = DockStyle.Bottom, Height = GradientHeight };
            btnOk.DialogResult = DialogResult.OK;

            form.Controls.Add(picker);
            form.Controls.Add(btnOk);
            form.AcceptButton = btnOk;

            // Only OK applies the colour; closing the window any other way leaves the stop
            // unchanged.
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                _positions[index].Color = picker.Color;
                BuildImageColorPalette();
                ColorStopsChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        /// <summary>Represents a position+color control point along the colour bar.
        /// Position is normalized 0-1 (0=-15%, 1=+15%).</summary>
        private sealed class ColorPosition
        {
            public System.Drawing.Color Color;
            public float Position;

            public ColorPosition(System.Drawing.Color color, float position)
            {
                Color = color;
                // The constructor clamps the position. The drag code writes the field directly and
                // does its own clamping.
                Position = Math.Clamp(position, 0f, 1f);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The bitmap is also pic's Image, so it is released here together with the
                // control.
                _gradientBitmap?.Dispose();
                _labelFont?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the strip and the help labels with English texts, then sets a size of 700×160,
        /// whose height the constructor's RecalcLayout replaces with the fixed total. Stretch
        /// scales the 256-column bitmap across the strip, so each palette entry covers about
        /// width/256 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            pic = new DevExpress.XtraEditors.PictureEdit();
            lblHelp1 = new DevExpress.XtraEditors.LabelControl();
            lblHelp2 = new DevExpress.XtraEditors.LabelControl();
            lblHelp3 = new DevExpress.XtraEditors.LabelControl();
            lblHelp4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)pic.Properties).BeginInit();
            SuspendLayout();
            //
            // pic  (DevExpress PictureEdit)
            //
            pic.Name = "pic";
            pic.TabStop = false;
            pic.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            pic.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            pic.Properties.ShowMenu = false;
            //
            // lblHelp1..lblHelp4
            //
            ConfigureHelpLabel(lblHelp1, "\u2022  Left-drag a marker to move it");
            ConfigureHelpLabel(lblHelp2, "\u2022  Right-click a marker to edit its color");
            ConfigureHelpLabel(lblHelp3, "\u2022  Right-click empty area to add a marker");
            ConfigureHelpLabel(lblHelp4, "\u2022  Ctrl+right-click a marker to delete it");
            //
            // ColorMapControl (this XtraUserControl)
            //
            Controls.Add(pic);
            Controls.Add(lblHelp1);
            Controls.Add(lblHelp2);
            Controls.Add(lblHelp3);
            Controls.Add(lblHelp4);
            Name = "ColorMapControl";
            Size = new Size(700, 160);
            ((System.ComponentModel.ISupportInitialize)pic.Properties).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Applies the text, an 8pt font and horizontal autosizing used by all four help labels.
        /// </summary>
        private static void ConfigureHelpLabel(DevExpress.XtraEditors.LabelControl lbl, string text)
        {
            lbl.Text = text;
            lbl.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.0f);
            lbl.Appearance.Options.UseFont = true;
            lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        }
    }
}
