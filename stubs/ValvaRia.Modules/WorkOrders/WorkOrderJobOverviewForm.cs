// Stand-in for the work-order management module: the job overview.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderJobOverviewForm : ModuleStandInForm
	{
		public WorkOrderJobOverviewForm()
			: base("ValvaRia work order job overview")
		{
		}
	}
}
