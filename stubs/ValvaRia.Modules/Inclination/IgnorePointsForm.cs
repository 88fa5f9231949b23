// Stand-in for the inclination module: the dialog setting the length of inclination points to ignore.
using ValvaRia.Modules;

namespace TORLATIX.App.ValvaRia.VX.UI.Inclination
{
	public static class IgnorePointsForm
	{
		public static void ShowDialog()
		{
			ModuleNotice.Show("ValvaRia Inclination");
		}
	}
}
