// Stand-in for the statistics module: the rating (scoring) values it writes into the project.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Reporting.UI
{
	public static class StatisticsRating
	{
		public static void RemoveScoring()
		{
			ModuleNotice.Show("ValvaRia statistics rating");
		}
	}
}
