using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.ValvaRiaCOMM_V4.UI;

namespace TORLATIX.App.ValvaRia.SHARED
{
	public static partial class Shared
	{
		private static ctlOSDPanel s_osdPanel;

		/// <summary>
		/// The OSD panel of the running device front, made for it on first use; the panel functions the
		/// device asks the program for (the two-point laser) go to TwoPointLaser. null while no device
		/// front runs.
		/// </summary>
		public static ctlOSDPanel CurrentOSDPanel
		{
			get
			{
				if (ValvaRiaCOMM == null)
					return null;
				if (s_osdPanel == null || s_osdPanel.Comm != ValvaRiaCOMM)
				{
					s_osdPanel = new ctlOSDPanel(ValvaRiaCOMM);
					s_osdPanel.OSDPanelCallsApp += TwoPointLaser.OnOSDPanelCallsApp;
				}
				return s_osdPanel;
			}
		}
	}
}
