// Stand-in for the transfer module: transfer of inspection data between projects and devices.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Transfer.UI
{
	public class TransferUI : ModuleStandInForm
	{
		public TransferUI(bool currentProjectOnly)
			: base("ValvaRia Transfer")
		{
		}
	}
}
