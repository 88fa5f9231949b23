// Stand-in for the Rausch module: the Rausch scanner interface.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.LOGIC.Rausch
{
	public class RauschScannerForm : ModuleStandInForm
	{
		public RauschScannerForm()
			: base("Rausch scanner")
		{
		}
	}
}
