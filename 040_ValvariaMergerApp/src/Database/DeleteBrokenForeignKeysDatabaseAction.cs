/*
 * Before validation, deletes the rows that break foreign key constraints from each SQLite user
 * database, the target's first and then every source's; databases of other types are left
 * untouched.
 */
using System.Data.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectPreValidate;
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Database;

internal class DeleteBrokenForeignKeysDatabaseAction : IPreValidateAction
{
	public void PerformAction(MergerConfiguration configuration)
	{
		var valvariaProject = configuration.TargetProject;
		if (valvariaProject.UserDatabase.Address.Type == DatabaseType.Sqlite)
		{
			DeleteDBBrokenForeignKeys(valvariaProject);
		}

		foreach (IValvariaProject sourceProject in configuration.SourceProjects)
		{
			if (sourceProject.UserDatabase.Address.Type == DatabaseType.Sqlite)
			{
				DeleteDBBrokenForeignKeys(sourceProject);
			}
		}
	}

	private void DeleteDBBrokenForeignKeys(IValvariaProject project)
	{
		using DbConnection connection = project.UserDatabase.CreateConnection();
		DbCommand cmd = connection.CreateCommand();
		cmd.CommandText = "PRAGMA foreign_key_check;";
		connection.Open();
		using DbDataReader reader = cmd.ExecuteReader();
		while (reader.Read())
		{
			string tableName = reader.GetString(0);
			long rowId = reader.GetInt64(1);
			// Doubling any embedded quote keeps the quoted table name a single identifier; the
			// rowid is read as a long, so it is written into the statement directly.
			string DeleteSql = $"DELETE FROM \"{tableName.Replace("\"", "\"\"")}\" WHERE rowid = {rowId}";
			using DbCommand deleteCommand = connection.CreateCommand();
			deleteCommand.CommandText = DeleteSql;
			deleteCommand.ExecuteNonQuery();
		}
	}
}
