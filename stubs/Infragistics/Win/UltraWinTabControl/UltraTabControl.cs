// Stand-in for Infragistics WinForms tab control: tabs as WinForms tab pages; the shared page holds controls all tabs show.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabControl : TabControl
	{
		/// <summary>The page whose controls every tab shows; here a panel kept outside the tabs.</summary>
		public UltraTabSharedControlsPage SharedControlsPage { get; set; }
	}

	public class UltraTabPageControl : TabPage
	{
	}

	public class UltraTabSharedControlsPage : Panel
	{
	}
}
