using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS
{
	/// <summary>The projects of the project list (PROJDIR rows) with what their databases hold.</summary>
	public class ProjectManagerService
	{
		/// <summary>
		/// The projects of ids among dirs whose database can be opened, each with its PROJECT row;
		/// a project whose database is missing or cannot be read is left out.
		/// </summary>
		public List<(PROJDIR, PROJECT)> GetAccessibleProjects(List<PROJDIR> dirs, List<Guid> ids)
		{
			var result = new List<(PROJDIR, PROJECT)>();
			foreach (PROJDIR dir in dirs.Where(d => ids.Contains(d.PDIR_PK) && d.PDIR_Deleted == null))
			{
				PROJECT project = ReadProject(dir);
				if (project != null)
					result.Add((dir, project));
			}
			return result;
		}

		/// <summary>The PROJECT row of the registered project; null when its database cannot be read.</summary>
		public PROJECT ReadProject(PROJDIR dir)
		{
			var connector = new DataConnector(ProjectDir.Cast(dir).GetConnection());
			if (connector.FileName != null && !File.Exists(connector.FileName))
				return null;
			try
			{
				using (var database = new UserDatabase(connector, false))
					return database.ExecuteFunc(context => context.PROJECT.FirstOrDefault(p => p.PRJ_Deleted == null));
			}
			catch (Exception ex) when (ex is System.Data.Common.DbException || ex is System.Data.Entity.Core.EntityException || ex is IOException)
			{
				return null;
			}
		}
	}
}
