// Stand-in for the work-order management module: the planned rehabilitation methods.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class WorkOrderPlannedMethodsForm : ModuleStandInForm
	{
		public WorkOrderPlannedMethodsForm()
			: base("ValvaRia planned methods")
		{
		}
	}
}
