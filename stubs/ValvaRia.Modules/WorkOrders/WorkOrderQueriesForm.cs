// Stand-in for the work-order management module: the work order queries.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderQueriesForm : ModuleStandInForm
	{
		public WorkOrderQueriesForm()
			: base("ValvaRia work order queries")
		{
		}
	}
}
