// Stand-in for the work-order management: the GAEB import of service specifications.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.Wizard
{
	public class GaebImportForm : ModuleStandInForm
	{
		public GaebImportForm()
			: base("ValvaRia GAEB import")
		{
		}
	}
}
