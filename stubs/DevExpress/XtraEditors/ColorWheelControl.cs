// Stand-in for DevExpress.XtraEditors.ColorWheel (DevExpress WinForms suite): a hue/saturation wheel that picks a colour.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.ColorWheel
{
	public class ColorWheelControl : Control
	{
		private Color _color = Color.White;
		private Bitmap _wheel;

		public event EventHandler ColorChanged;

		public ColorWheelControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
		}

		public Color Color
		{
			get => _color;
			set { _color = value; Invalidate(); ColorChanged?.Invoke(this, EventArgs.Empty); }
		}

		private Rectangle WheelBounds
		{
			get
			{
				int d = Math.Max(1, Math.Min(Width, Height) - 8);
				return new Rectangle((Width - d) / 2, (Height - d) / 2, d, d);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			_wheel?.Dispose();
			_wheel = null;
		}

		private Bitmap BuildWheel(Rectangle r)
		{
			var bmp = new Bitmap(r.Width, r.Height);
			double radius = r.Width / 2.0;
			for (int y = 0; y < r.Height; y++)
				for (int x = 0; x < r.Width; x++)
				{
					var c = ColorAt(x - radius, y - radius, radius);
					if (c.HasValue) bmp.SetPixel(x, y, c.Value);
				}
			return bmp;
		}

		/// <summary>The colour at an offset from the centre: angle gives the hue, distance the saturation.</summary>
		private static Color? ColorAt(double dx, double dy, double radius)
		{
			double dist = Math.Sqrt(dx * dx + dy * dy);
			if (dist > radius) return null;
			double hue = (Math.Atan2(dy, dx) * 180 / Math.PI + 360) % 360;
			return FromHsv(hue, dist / radius, 1.0);
		}

		private static Color FromHsv(double h, double s, double v)
		{
			double c = v * s, x = c * (1 - Math.Abs(h / 60 % 2 - 1)), m = v - c;
			double r = 0, g = 0, b = 0;
			if (h < 60) { r = c; g = x; } else if (h < 120) { r = x; g = c; } else if (h < 180) { g = c; b = x; }
			else if (h < 240) { g = x; b = c; } else if (h < 300) { r = x; b = c; } else { r = c; b = x; }
			return Color.FromArgb((int)((r + m) * 255), (int)((g + m) * 255), (int)((b + m) * 255));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var r = WheelBounds;
			_wheel ??= BuildWheel(r);
			e.Graphics.DrawImage(_wheel, r.Location);
			using var brush = new SolidBrush(_color);
			e.Graphics.FillRectangle(brush, 4, 4, 24, 24);
			e.Graphics.DrawRectangle(Pens.Black, 4, 4, 24, 24);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Pick(e.Location);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left) Pick(e.Location);
		}

		private void Pick(Point p)
		{
			var r = WheelBounds;
			double radius = r.Width / 2.0;
			var c = ColorAt(p.X - r.X - radius, p.Y - r.Y - radius, radius);
			if (c.HasValue) Color = c.Value;
		}
	}
}
