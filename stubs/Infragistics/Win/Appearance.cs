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
	public partial class Appearance
	{
		private object _image;
		private Color _backColor = Color.Empty;
		private Color _foreColor = Color.Empty;

		public event EventHandler Changed;

		/// <summary>The image shown: an Image (other values show none).</summary>
		public object Image
		{
			get => _image;
			set { _image = value; Changed?.Invoke(this, EventArgs.Empty); }
		}

		public Color BackColor
		{
			get => _backColor;
			set { _backColor = value; Changed?.Invoke(this, EventArgs.Empty); }
		}

		/// <summary>Where the image stands across the element.</summary>
		public HAlign ImageHAlign { get; set; }

		public Color ForeColor
		{
			get => _foreColor;
			set { _foreColor = value; Changed?.Invoke(this, EventArgs.Empty); }
		}
	}
}
