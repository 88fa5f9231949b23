// Stand-in for the ScanEx module: the link to the ScanEx scan evaluation program; it never runs here.
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using ValvaRia.Modules;

namespace TORLATIX.App.ValvaRia.VX
{
	public static class ScanExInteraction
	{
		/// <summary>No observation is selected in ScanEx: it is not running.</summary>
		public static bool IsObservationSelected => false;

		/// <summary>ScanEx waits for no new observation: it is not running.</summary>
		public static bool IsReady() => false;

		public static void StartInterface()
		{
			ModuleNotice.Show("ScanEx");
		}

		/// <summary>Stops ScanEx: it is not running.</summary>
		public static void StopInterface()
		{
		}

		/// <summary>Locks ScanEx while an observation is edited: it is not running.</summary>
		public static void Lock()
		{
		}

		public static void Unlock()
		{
		}

		/// <summary>Shows an observation in ScanEx: it is not running.</summary>
		public static void CheckObservation(IObservation observation)
		{
		}

		/// <summary>Moves an observation to another distance in ScanEx: it is not running.</summary>
		public static void MoveObservation(Guid observationId, decimal distance, EntityObject observation)
		{
		}

		public static void FinalizeEditSectionObservation(SECOBS observation)
		{
		}

		public static void FinalizeNewSectionObservation(SECOBS observation)
		{
		}

		public static void FinalizeNodeObservation(NODOBS observation)
		{
		}
	}
}
