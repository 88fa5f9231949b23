using System.Windows.Forms;

namespace TORLATIX.ValvaRia.UI
{
	/// <summary>
	/// A node of a navigator tree (the catalog editors' tree of records): a Windows Forms tree node,
	/// so the record's entry can be shown, selected and expanded in a TreeView.
	/// </summary>
	public class NavigatorTreeNode : TreeNode
	{
	}
}
