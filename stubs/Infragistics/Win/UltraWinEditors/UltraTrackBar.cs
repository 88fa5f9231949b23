// Stand-in for Infragistics WinForms editors: UltraTrackBar as a WinForms track bar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTrackBar : TrackBar
	{
		public int MinValue
		{
			get => Minimum;
			set => Minimum = value;
		}

		public int MaxValue
		{
			get => Maximum;
			set => Maximum = value;
		}
	}
}
