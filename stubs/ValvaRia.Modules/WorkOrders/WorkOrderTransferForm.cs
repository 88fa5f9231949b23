// Stand-in for the work-order management module: the transfer of work orders.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderTransferForm : ModuleStandInForm
	{
		public WorkOrderTransferForm()
			: base("ValvaRia work order transfer")
		{
		}
	}
}
