// Stand-in for the work-order management: the work order manager.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderManagementForm : ModuleStandInForm
	{
		public WorkOrderManagementForm()
			: base("ValvaRia work order management")
		{
		}
	}
}
