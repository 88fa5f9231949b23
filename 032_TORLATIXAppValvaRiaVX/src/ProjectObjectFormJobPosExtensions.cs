/*
 * Returns the ids of the job positions, not deleted, whose object is one the form currently lists,
 * by querying the current project's user database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
	public static class ProjectObjectFormJobPosExtensions
	{
		/// <summary>The job positions (not deleted) planned on the objects the form lists.</summary>
		public static IEnumerable<Guid> CurrentMainObjectJobPosIds(this IProjectObjectForm form)
		{
			// The ids become nullable so Contains can compare them with the nullable
			// POS_Object_REF.
			List<Guid?> objectIds = form.CurrentMainObjectIds().Select(id => (Guid?)id).ToList();
			return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOBPOS
				.Where(p => p.POS_Deleted == null && objectIds.Contains(p.POS_Object_REF)).Select(p => p.POS_PK).ToList());
		}
	}
}
