// Stand-in for the work-order management module: the update of work order positions to the catalog.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderUpdateToCatalogForm : ModuleStandInForm
	{
		public WorkOrderUpdateToCatalogForm()
			: base("ValvaRia work order catalog update")
		{
		}
	}
}
