// Stand-in for the work-order management: the invoices of the work orders.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderInvoiceManagementDialog : ModuleStandInForm
	{
		public WorkOrderInvoiceManagementDialog()
			: base("ValvaRia work order invoices")
		{
		}
	}
}
