// Stand-in for Infragistics WinForms appearance objects: the gradient and disabled colours (kept, not drawn).
using System.Drawing;

namespace Infragistics.Win
{
	public partial class Appearance
	{
		/// <summary>The second colour of a gradient background.</summary>
		public Color BackColor2 { get; set; } = Color.Empty;

		public Color ForeColorDisabled { get; set; } = Color.Empty;
	}
}
