// Stand-in for the data-exchange module: the distribution of the project's media to other folders or devices.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
	public class MediaDistributionForm : ModuleStandInForm
	{
		public MediaDistributionForm()
			: base("ValvaRia media distribution")
		{
		}
	}
}
