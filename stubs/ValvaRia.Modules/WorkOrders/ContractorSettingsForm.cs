// Stand-in for the work-order management module: the contractor settings.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class ContractorSettingsForm : ModuleStandInForm
	{
		public ContractorSettingsForm()
			: base("ValvaRia contractor settings")
		{
		}
	}
}
