// Stand-in for the data-exchange module: the drone survey import.
using System;
using TORLATIX.Core.Units;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.DroneImport
{
	public class DroneImporterWizard : ModuleStandInForm
	{
		public DroneImporterWizard()
			: base("ValvaRia drone import")
		{
		}

		public LengthUnit TargetUnit { get; set; }

		/// <summary>Reloads the open project after an import; nothing is imported here.</summary>
		public Action RefreshProject { get; set; }
	}
}
