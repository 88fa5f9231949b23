// Stand-in for the inclination module: export of the sections' inclination data to Excel.
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.Inclination.UI
{
	public static class Helper
	{
		public static void ExportToExcel(IEnumerable<Guid> sectionIds, WCUSEREntities context)
		{
			ModuleNotice.Show("ValvaRia Inclination");
		}
	}
}
