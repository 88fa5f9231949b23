// Stand-in for the inclination module: processing of the inclination measurements stored with the inspections.
using TORLATIX.ValvaRia.Data.EF;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Inclination
{
	public static class ValvaRiaInclination
	{
		public static void ReprocessData(WCUSEREntities context)
		{
			ModuleNotice.Show("ValvaRia Inclination");
		}

		public static void RestoreData(WCUSEREntities context)
		{
			ModuleNotice.Show("ValvaRia Inclination");
		}
	}
}
