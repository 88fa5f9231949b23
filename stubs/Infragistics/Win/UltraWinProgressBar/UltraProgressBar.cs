// Stand-in for Infragistics WinForms progress bar: UltraProgressBar as a WinForms progress bar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	public class UltraProgressBar : ProgressBar
	{
		/// <summary>Moves the bar on by the amount, never past Maximum.</summary>
		public void IncrementValue(int amount) => Value = System.Math.Min(Maximum, Value + amount);
	}
}
