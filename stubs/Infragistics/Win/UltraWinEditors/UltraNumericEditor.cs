// Stand-in for Infragistics WinForms editors: UltraNumericEditor as a WinForms numeric up-down.
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum ButtonDisplayStyle
	{
		Always,
		Never,
		OnMouseEnter,
		OnMouseEnterOrFocus,
		OnFocus,
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraNumericEditor : NumericUpDown
	{
		public int MinValue
		{
			get => (int)Minimum;
			set => Minimum = value;
		}

		public int MaxValue
		{
			get => (int)Maximum;
			set => Maximum = value;
		}

		public char PromptChar { get; set; }

		/// <summary>
		/// Only stored; this stub always shows spin buttons, unlike Infragistics.
		/// </summary>
		public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
	}
}
