using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	public partial class ViewModelDataProvider
	{
		/// <summary>The costs of the job position that are not deleted, in their sort order, as grid rows.</summary>
		public List<JobPosCostRowModel> GetJobPosCost(Guid jobPosId) => _project.UserDatabase.ExecuteFunc(context =>
			context.JOBPOSCOST.Where(c => c.COST_JobPos_FK == jobPosId && c.COST_Deleted == null).OrderBy(c => c.COST_SortOrder).ToList())
			.Select(c => new JobPosCostRowModel(c, this)).ToList();
	}
}
