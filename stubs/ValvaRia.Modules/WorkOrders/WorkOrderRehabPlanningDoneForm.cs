// Stand-in for the work-order management module: the completion of the rehabilitation planning.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderRehabPlanningDoneForm : ModuleStandInForm
	{
		public WorkOrderRehabPlanningDoneForm()
			: base("ValvaRia rehabilitation planning done")
		{
		}
	}
}
