// Stand-in for the work-order management module: the work order wizard.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderWizardForm : ModuleStandInForm
	{
		public WorkOrderWizardForm()
			: base("ValvaRia work order wizard")
		{
		}
	}
}
