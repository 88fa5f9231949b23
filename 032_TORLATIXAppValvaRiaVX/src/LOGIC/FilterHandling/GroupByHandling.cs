using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.FilterHandling
{
	/// <summary>
	/// Themed maps: the objects grouped by a query key for the map viewer. No themed-map query is
	/// part of this code base (the map viewer is outside it), so the user is told.
	/// </summary>
	public static class GroupByHandling
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.FilterHandling.GroupByHandling";

		public static void RunQuery(string key, string caption) =>
			VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NotAvailable", "Grouping by '{0}' is not available in this build yet.", key), caption);
	}
}
