// Stand-in for Infragistics WinForms appearance objects: the image and colours a control shows, and the shared enums.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}

	public enum ToolTipImage
	{
		Default,
		None,
		Info,
		Warning,
		Error
	}

	/// <summary>What a control looks like; the owning control repaints when a value changes.</summary>
	public class Appearance
	{
		private Image _image;
		private Color _backColor = Color.Empty;
		private Color _foreColor = Color.Empty;

		public event EventHandler Changed;

		public Image Image
		{
			get => _image;
			set { _image = value; Changed?.Invoke(this, EventArgs.Empty); }
		}

		public Color BackColor
		{
			get => _backColor;
			set { _backColor = value; Changed?.Invoke(this, EventArgs.Empty); }
		}

		public Color ForeColor
		{
			get => _foreColor;
			set { _foreColor = value; Changed?.Invoke(this, EventArgs.Empty); }
		}
	}
}
