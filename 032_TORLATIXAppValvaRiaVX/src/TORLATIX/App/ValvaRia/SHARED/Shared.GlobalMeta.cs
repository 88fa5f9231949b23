using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;

namespace TORLATIX.App.ValvaRia.SHARED
{
	public static partial class Shared
	{
		/// <summary>Shows again the panes of a window (its dock manager owns the window's docking areas) that the user closed.</summary>
		public static void DockmanagerShowHiddenWindows(Form form)
		{
			form.Controls.OfType<DockManagerDesignerControl>().Select(c => c.Owner).FirstOrDefault(m => m != null)?.ShowAll();
		}
	}
}
