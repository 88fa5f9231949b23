// Stand-in for the inclination module: its window (inclination graph of the current inspection).
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Inclination.UI
{
	public class InclinationForm : ModuleStandInForm
	{
		public InclinationForm()
			: base("ValvaRia Inclination")
		{
		}
	}
}
