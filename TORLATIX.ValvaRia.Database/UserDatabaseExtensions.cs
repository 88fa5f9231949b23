using System;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	public static class UserDatabaseExtensions
	{
		/// <summary>
		/// Writes where the project's meta database is into its PROJECT rows (type, login, server or
		/// folder, instance, database, and the workstation that set it) and saves.
		/// </summary>
		public static void SetMetaDbInfo(this UserDatabase userDatabase, DataConnector metaConnector, Guid workstationId)
		{
			ConnectionInfo meta = metaConnector.Connector.Information;
			string metaFile = metaConnector.FileName;
			userDatabase.ExecuteAction(context =>
			{
				foreach (PROJECT project in context.PROJECT)
				{
					project.PRJ_MetaWorkstation_ID = workstationId;
					project.PRJ_MetaDatabaseType = ConnectionInfo.IsFileType(meta.DatabaseType) ? meta.DatabaseTypeText.ToUpperInvariant() : "MSSQL";
					project.PRJ_MetaAuthentication = (int)meta.Authentication;
					project.PRJ_MetaServerOrPath = metaFile != null ? System.IO.Path.GetDirectoryName(metaFile) : meta.ServerOrPath;
					project.PRJ_MetaService = meta.Service;
					project.PRJ_MetaDatabase = metaFile != null ? System.IO.Path.GetFileName(metaFile) : meta.DatabaseName;
				}
			});
			userDatabase.Commit();
		}
	}
}
