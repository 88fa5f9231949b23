// Stand-in for the work-order management module: the export of work order groups.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderGroupExportForm : ModuleStandInForm
	{
		public WorkOrderGroupExportForm()
			: base("ValvaRia work order group export")
		{
		}
	}
}
