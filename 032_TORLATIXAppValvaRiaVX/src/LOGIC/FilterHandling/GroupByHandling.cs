using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.FilterHandling
{
	/// <summary>
	/// Themed maps: the objects grouped by a query. The group-by strategies (LOGIC/GroupBy) are not in
	/// this build yet.
	/// </summary>
	public static class GroupByHandling
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.FilterHandling.GroupByHandling";

		public static void RunQuery(string key, string caption) =>
			VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NotAvailable", "Grouping by '{0}' is not available in this build yet.", key), caption);
	}
}
