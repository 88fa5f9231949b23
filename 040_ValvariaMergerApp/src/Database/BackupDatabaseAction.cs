/*
 * Pre-merge step: when the merge targets a new project whose user database is not MS SQL, it backs
 * up the files under the new project's path before merging.
 */
using ValvaRia.Backup;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectPreMerge;
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Database;

internal class BackupDatabaseAction : IPreMergeAction
{
	public void PerformAction(MergerConfiguration configuration)
	{
		if (configuration.NewProject.Target == MergerTarget.NewProject && configuration.NewProject.UserDbAddress.Type != DatabaseType.MsSql)
		{
			BackupDatabase.MakeBackup(configuration.NewProject.Path);
		}
	}
}
