// Stand-in for the ElectroScan module: its single window showing an inspection's electro scan along the pipe.
using System;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.ElectroScan.UI
{
	public class MainForm : ModuleStandInForm
	{
		private static MainForm _instance;

		private MainForm()
			: base("ValvaRia ElectroScan")
		{
		}

		/// <summary>The shared window; a closed one is replaced.</summary>
		public static MainForm GetInstance()
		{
			if (_instance == null || _instance.IsDisposed)
				_instance = new MainForm();
			return _instance;
		}

		/// <summary>Loads the scan of the inspection or section: no scan can be loaded here.</summary>
		public bool LoadElectroScan(Guid inspectionId, Guid sectionId, string unit)
		{
			ModuleNotice.Show(ModuleName);
			return false;
		}

		/// <summary>Follows the section viewer's pipe distance: nothing is loaded to follow it.</summary>
		public static void DistanceChanged(Guid sectionId, double distance)
		{
		}
	}
}
