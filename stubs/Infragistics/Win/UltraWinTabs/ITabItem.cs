// Stand-in for Infragistics WinForms: an item shown as a tab.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	public interface ITabItem
	{
		AccessibleObject AccessibilityObject { get; }
	}
}
