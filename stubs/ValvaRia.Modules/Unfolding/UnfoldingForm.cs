// Stand-in for the unfolding module: the unfolded pipe wall view of a scanned inspection.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Unfolding.UI
{
	public class UnfoldingForm : ModuleStandInForm
	{
		public UnfoldingForm()
			: base("ValvaRia Unfolding")
		{
		}
	}
}
