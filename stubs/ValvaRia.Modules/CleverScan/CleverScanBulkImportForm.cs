// Stand-in for the CleverScan bulk import module: import of many CleverScan results into the open project.
using ValvaRia.Modules;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport
{
	public class CleverScanBulkImportForm : ModuleStandInForm
	{
		public CleverScanBulkImportForm()
			: base("CleverScan bulk import")
		{
		}
	}
}
