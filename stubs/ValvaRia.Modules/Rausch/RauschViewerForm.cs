// Stand-in for the Rausch module: the viewer of Rausch scanner data.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.LOGIC.Rausch
{
	public class RauschViewerForm : ModuleStandInForm
	{
		public RauschViewerForm()
			: base("Rausch viewer")
		{
		}
	}
}
