using System.Collections.Generic;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.ValvaRiaCOMM_V4.UI
{
	/// <summary>
	/// The OSD panel of the device front: it runs the panel functions on the device, and hands the
	/// ones the device asks the program to carry out (ValvaRiaCOMM.OSDPanelCallsApp) to OSDPanelCallsApp.
	/// </summary>
	public class ctlOSDPanel : UserControl
	{
		public ctlOSDPanel(ValvaRiaCOMM comm)
		{
			Comm = comm;
			if (comm != null)
				comm.OSDPanelCallsApp = (type, o1, o2) => OSDPanelCallsApp?.Invoke(type, o1, o2) ?? ReturnCodes.FunctionNotSupported;
		}

		public ValvaRiaCOMM Comm { get; }

		/// <summary>
		/// The program's handler of the panel functions the device asks for.
		/// </summary>
		public event ValvaRiaCOMM.PanelFunctionCallback OSDPanelCallsApp;

		/// <summary>
		/// Runs a panel function on the device: Diameter starts the device's laser scan (the two
		/// laser points of a two-point laser measurement). args are the function's numbers.
		/// </summary>
		public ReturnCodes ExecutePanelFunction(ValvaRiaCOMM.PanelFunctions type, List<double> args, object reserved)
		{
			if (Comm == null)
				return ReturnCodes.NotConnected;
			switch (type)
			{
				case ValvaRiaCOMM.PanelFunctions.Diameter:
					return Comm.ExecuteFunction(Functions.LaserScanStartStop, 1, 0, 0, null);
				default:
					return ReturnCodes.FunctionNotSupported;
			}
		}
	}
}
