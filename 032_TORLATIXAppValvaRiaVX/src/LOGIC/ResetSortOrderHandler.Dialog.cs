using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	public partial class ResetSortOrderHandler : IDisposable
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.ResetSortOrderHandler";

		/// <summary>
		/// Asks whether to renumber the observations of the open project's inspections and does so:
		/// each inspection's observations by their distance, a lateral connection after the other
		/// observations at its distance. OK when they were renumbered.
		/// </summary>
		public DialogResult Show()
		{
			WCProject project = WCProject.CurrentProject;
			if (project == null || VXMessageBox.Show(Translation.Msg(CLASS_NAME, "Confirm", "Renumber the observations of all inspections of the project by their distance?"),
					TORLATIXCommon.Application.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
				return DialogResult.Cancel;

			project.UserDatabase.ExecuteAction(context =>
			{
				foreach (var inspection in context.SECOBS.Where(o => o.OBS_Deleted == null).ToList().GroupBy(o => o.OBS_Inspection_FK))
				{
					int sortOrder = 1;
					foreach (SECOBS observation in inspection.OrderBy(o => o.OBS_Distance ?? 0).ThenBy(o => IsLateralOpCodeType(o)).ThenBy(o => o.OBS_SortOrder))
						observation.OBS_SortOrder = sortOrder++;
				}
			});
			project.UserDatabase.Commit();
			return DialogResult.OK;
		}

		public void Dispose()
		{
		}
	}
}
