// Stand-in for Infragistics WinForms progress bar: UltraProgressBar as a WinForms progress bar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	public class UltraProgressBar : ProgressBar
	{
	}
}
