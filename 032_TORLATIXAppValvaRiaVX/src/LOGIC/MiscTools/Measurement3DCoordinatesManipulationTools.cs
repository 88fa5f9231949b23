using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.MiscTools
{
	/// <summary>
	/// Shapes and node heights from 3D measurements: the work of the 3D measurement part (004/030),
	/// which this program does not join yet.
	/// </summary>
	public static class Measurement3DCoordinatesManipulationTools
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.MiscTools.Measurement3DCoordinatesManipulationTools";

		public static void RecalculateShapesFrom3dMeasurement() => NotJoined();

		public static void UpdateZOfNodesBasedOnMeasurementWithProgressBar() => NotJoined();

		private static void NotJoined() =>
			VXMessageBox.Show(Translation.Txt(CLASS_NAME, "NotJoined", "The 3D measurement is not joined to this program yet."), "ValvaRia VX");
	}
}
