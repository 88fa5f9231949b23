// Stand-in for the data-exchange module: the export wizard for the exchange formats.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
	public class ExportWizard : ModuleStandInForm
	{
		public ExportWizard()
			: base("ValvaRia data exchange export")
		{
		}
	}
}
