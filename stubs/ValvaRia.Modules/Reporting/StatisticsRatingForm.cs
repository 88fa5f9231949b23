// Stand-in for the statistics module: the rating (scoring) of the project's pipes and manholes.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Reporting.UI
{
	public class StatisticsRatingForm : ModuleStandInForm
	{
		public StatisticsRatingForm()
			: base("ValvaRia statistics rating")
		{
		}
	}
}
