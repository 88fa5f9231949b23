// Stand-in for Infragistics WinForms appearance objects: text alignment and font.
using System;

namespace Infragistics.Win
{
	public partial class Appearance
	{
		private HAlign _textHAlign;

		/// <summary>Where the text stands across the element.</summary>
		public HAlign TextHAlign
		{
			get => _textHAlign;
			set { _textHAlign = value; Changed?.Invoke(this, EventArgs.Empty); }
		}

		/// <summary>The font of the text; unset parts keep the control's font.</summary>
		public FontData FontData { get; } = new FontData();
	}
}
