/*
 * Forwards each click on a toolbar manager tool to ToolClick, handing over only the clicked tool.
 */
using System.Windows.Forms;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm : Form, IMainForm
	{
		partial void AttachToolClick()
		{
			tlbrManager.ToolClick += (sender, e) => ToolClick(e.Tool);
		}
	}
}
