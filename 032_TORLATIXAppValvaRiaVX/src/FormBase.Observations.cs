using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>What the observation entry uses of the project form it is opened from.</summary>
	public abstract partial class FormBase
	{
		/// <summary>The form's photo and video pane; this program's forms show video in the main window only, so none.</summary>
		public Control PhotoVideoPanel => null;

		/// <summary>The dock manager of the main window the form is docked in.</summary>
		public UltraDockManager DockManager => Super.TheMainForm?.DockManager;

		/// <summary>Shows or hides the active form's own video pane; the forms have none, so nothing changes.</summary>
		public static void ChangeDockStateVideoPanelOnCurrentForm(bool visible)
		{
		}

		/// <summary>Adds a photo taken from the live video to the observation (as its first photo slot).</summary>
		public void AddObservationPhotoFromLiveVideo(string photoFile, WCUSEREntities userDbContext, IObservation observation)
			=> Project.SaveNewPhoto(observation, photoFile, "PI1");
	}
}
