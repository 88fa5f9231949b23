using Infragistics.Win.UltraWinToolbars;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm
	{
		private ButtonTool _workOrderCurrentJob;

		/// <summary>
		/// The work orders' current job: its Tag is the job the work order dialogs plan for (the
		/// project's selected or default job); disabled and without a Tag while there is none.
		/// </summary>
		public ToolBase WorkOrderCurrentJob
		{
			get
			{
				if (_workOrderCurrentJob == null)
					_workOrderCurrentJob = new ButtonTool("WORKORDER_CURRENTJOB");
				JOB job = WCProject.CurrentProject?.GetSelectedOrDefaultJob();
				_workOrderCurrentJob.Tag = job;
				_workOrderCurrentJob.Enabled = job != null;
				return _workOrderCurrentJob;
			}
		}
	}
}
