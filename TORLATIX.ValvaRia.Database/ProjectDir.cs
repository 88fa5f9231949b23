using System;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>A registered project (PROJDIR row of the system database) with its connections.</summary>
	public class ProjectDir
	{
		private ProjectDir(PROJDIR entity)
		{
			Entity = entity ?? throw new ArgumentNullException(nameof(entity));
		}

		public PROJDIR Entity { get; }

		public Guid PrimaryKey => Entity.PDIR_PK;

		public string Name => Entity.PDIR_Name;

		public static ProjectDir Cast(PROJDIR entity)
		{
			return new ProjectDir(entity);
		}

		/// <summary>The connection of the project's user database.</summary>
		public ConnectionInfo GetConnection()
		{
			return Connection(Entity.PDIR_DbType, Entity.PDIR_DbServerOrPath, Entity.PDIR_Database, Entity.PDIR_DbUserName);
		}

		/// <summary>The connection of the project's meta database, null when none is registered.</summary>
		public ConnectionInfo GetMetaConnection()
		{
			return string.IsNullOrEmpty(Entity.PDIR_MetaDatabase)
				? null
				: Connection(Entity.PDIR_MetaDbType, Entity.PDIR_MetaServerOrPath, Entity.PDIR_MetaDatabase, Entity.PDIR_MetaUserName);
		}

		private static ConnectionInfo Connection(string type, string serverOrPath, string database, string userName)
		{
			var info = new ConnectionInfo { DatabaseTypeText = type, DataSource = serverOrPath, DatabaseName = database, UserName = userName };
			info.Authentication = ConnectionInfo.IsFileType(info.DatabaseType)
				? AuthenticationType.NotApplicable
				: string.IsNullOrEmpty(userName) ? AuthenticationType.WindowsAuthentication : AuthenticationType.UseLoginID;
			return info;
		}
	}
}
