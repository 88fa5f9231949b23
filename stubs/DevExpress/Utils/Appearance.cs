// Stand-in for DevExpress.Utils (DevExpress WinForms suite): appearance settings, enums and format info used by the controls.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { True, False, Default }
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, Wrap, NoWrap }
	public enum FormatType { None, Numeric, DateTime, Custom }
	public enum Locations { Default, Left, Top, Right, Bottom }

	public class FormatInfo
	{
		public string FormatString { get; set; } = string.Empty;
		public FormatType FormatType { get; set; }

		/// <summary>Formats a value with FormatString the way the editors show it.</summary>
		public string Format(object value)
		{
			if (value == null) return string.Empty;
			if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable f)
				return f.ToString(FormatString, null);
			return value.ToString();
		}
	}

	public class AppearanceOptions
	{
		private bool _useForeColor;
		internal event EventHandler Changed;
		public bool UseFont { get; set; }
		public bool UseForeColor { get => _useForeColor; set { if (_useForeColor == value) return; _useForeColor = value; Changed?.Invoke(this, EventArgs.Empty); } }
		public bool UseBackColor { get; set; }
		public bool UseTextOptions { get; set; }
		public bool UseBorderColor { get; set; }
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }

		public ContentAlignment ToContentAlignment()
		{
			int h = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
			int v = VAlignment == VertAlignment.Center ? 1 : VAlignment == VertAlignment.Bottom ? 2 : 0;
			return (ContentAlignment)(1 << (v * 4 + h));
		}
	}

	/// <summary>
	/// Appearance of a control: the values count only where the matching Options.UseX is set; a change
	/// is reported so the owning control can apply it.
	/// </summary>
	public class AppearanceObject
	{
		private Font _font;
		private Color _foreColor = Color.Empty;
		private Color _backColor = Color.Empty;
		private Color _borderColor = Color.Empty;

		public event EventHandler Changed;

		public AppearanceObject() { Options.Changed += (s, e) => OnChanged(); }

		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();

		public Font Font { get => _font; set { _font = value; Options.UseFont = value != null; OnChanged(); } }
		public Color ForeColor { get => _foreColor; set { _foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
		public Color BackColor { get => _backColor; set { _backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
		public Color BorderColor { get => _borderColor; set { _borderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }

		/// <summary>The fore colour in force: the own one where set, else the text colour of the skin.</summary>
		public Color GetForeColor() => Options.UseForeColor && !_foreColor.IsEmpty ? _foreColor : LookAndFeel.UserLookAndFeel.Default.TextColor;

		public Color GetBackColor() => Options.UseBackColor && !_backColor.IsEmpty ? _backColor : LookAndFeel.UserLookAndFeel.Default.BackColor;

		/// <summary>Takes over all values and options of another appearance.</summary>
		public void Assign(AppearanceObject source)
		{
			if (source == null) return;
			_font = source._font; _foreColor = source._foreColor; _backColor = source._backColor; _borderColor = source._borderColor;
			Options.UseFont = source.Options.UseFont; Options.UseForeColor = source.Options.UseForeColor;
			Options.UseBackColor = source.Options.UseBackColor; Options.UseBorderColor = source.Options.UseBorderColor;
			Options.UseTextOptions = source.Options.UseTextOptions;
			TextOptions.HAlignment = source.TextOptions.HAlignment; TextOptions.VAlignment = source.TextOptions.VAlignment; TextOptions.WordWrap = source.TextOptions.WordWrap;
			OnChanged();
		}

		internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

		/// <summary>Applies the set values to a WinForms control.</summary>
		internal void ApplyTo(System.Windows.Forms.Control control)
		{
			if (Options.UseFont && _font != null) control.Font = _font;
			if (Options.UseForeColor && !_foreColor.IsEmpty) control.ForeColor = _foreColor;
			else if (control.ForeColor == _foreColor) control.ForeColor = Color.Empty; // back to the inherited colour
			if (Options.UseBackColor && !_backColor.IsEmpty) control.BackColor = _backColor;
		}
	}

	/// <summary>Drawing helpers handed to owner-draw handlers.</summary>
	public class GraphicsCache
	{
		public GraphicsCache(Graphics graphics) { Graphics = graphics; }
		public Graphics Graphics { get; }
		public Brush GetSolidBrush(Color color) => new SolidBrush(color);
		public Pen GetPen(Color color, int width) => new Pen(color, width);
		public Pen GetPen(Color color) => new Pen(color);
	}
}
