using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// The workstation's list of projects through WCSYSEntities: one PROJDIR row a registered
	/// project with the connections of its user and meta database, kept in an SQLite file created
	/// from the shipped schema (WCSYS.sql) when missing.
	/// </summary>
	public class SystemDatabase : Database<WCSYSEntities>
	{
		public SystemDatabase(DataConnector connector, bool simulate)
			: base(connector, simulate)
		{
		}

		/// <summary>The system database in an SQLite file, which is created when it does not exist.</summary>
		public SystemDatabase(string fileName)
			: this(new DataConnector(DataConnector.ForSqliteFile(fileName), EntityModel.System, true), false)
		{
			ProjectDatabaseSchema.CreateSqliteDatabase(fileName, EntityModel.System);
			FileName = fileName;
		}

		/// <summary>The SQLite file of the system database, null when it was opened by a connector.</summary>
		public string FileName { get; }

		protected override WCSYSEntities CreateContext()
		{
			return new WCSYSEntities(EntityModel.CreateConnection(EntityModel.System, Connector.CreateStoreConnection()));
		}

		/// <summary>
		/// Registers a project by its user database. With replaceExisting an earlier registration of
		/// the same database goes; with makeCurrent it becomes the current project, whose meta
		/// database RegisterMetaDb sets.
		/// </summary>
		public void RegisterUserDb(ConnectionInfo info, string category, bool replaceExisting, bool makeCurrent)
		{
			ExecuteAction(context =>
			{
				ConnectionInfo connection = Normalize(info);
				if (replaceExisting)
				{
					foreach (PROJDIR same in context.PROJDIR.ToList().Where(d => SameDatabase(d.PDIR_DbServerOrPath, d.PDIR_Database, connection)))
						context.DeleteObject(same);
				}

				PROJDIR dir = context.PROJDIR.CreateObject();
				dir.PDIR_PK = Guid.NewGuid();
				dir.PDIR_Name = ConnectionInfo.IsFileType(connection.DatabaseType) ? Path.GetFileNameWithoutExtension(connection.DatabaseName) : connection.DatabaseName;
				dir.PDIR_Category = category;
				dir.PDIR_DbType = connection.DatabaseTypeText;
				dir.PDIR_DbServerOrPath = connection.DataSource;
				dir.PDIR_Database = connection.DatabaseName;
				dir.PDIR_DbUserName = connection.UserName;
				dir.PDIR_Added = DateTime.Now;
				context.PROJDIR.AddObject(dir);
				if (makeCurrent)
					MakeCurrent(context, dir);
			});
			Commit();
		}

		/// <summary>
		/// Sets the meta database of the current project; a meta database it already has stays unless
		/// replaceExisting. Without a current project a new registration holds the meta database, and
		/// becomes current with makeCurrent.
		/// </summary>
		public void RegisterMetaDb(ConnectionInfo info, string category, bool replaceExisting, bool makeCurrent)
		{
			ExecuteAction(context =>
			{
				ConnectionInfo connection = Normalize(info);
				PROJDIR dir = context.PROJDIR.FirstOrDefault(d => d.PDIR_Current == true && d.PDIR_Deleted == null);
				if (dir == null)
				{
					dir = context.PROJDIR.CreateObject();
					dir.PDIR_PK = Guid.NewGuid();
					dir.PDIR_Category = category;
					dir.PDIR_Added = DateTime.Now;
					context.PROJDIR.AddObject(dir);
					if (makeCurrent)
						MakeCurrent(context, dir);
				}
				else if (!string.IsNullOrEmpty(dir.PDIR_MetaDatabase) && !replaceExisting)
				{
					return;
				}

				dir.PDIR_MetaDbType = connection.DatabaseTypeText;
				dir.PDIR_MetaServerOrPath = connection.DataSource;
				dir.PDIR_MetaDatabase = connection.DatabaseName;
				dir.PDIR_MetaUserName = connection.UserName;
			});
			Commit();
		}

		/// <summary>Takes a project off the list at the next Commit.</summary>
		public void Delete(ProjectDir dir)
		{
			Delete(dir.Entity);
		}

		private static void MakeCurrent(WCSYSEntities context, PROJDIR dir)
		{
			foreach (PROJDIR other in context.PROJDIR.Where(d => d.PDIR_Current == true).ToList().Where(d => d.EntityState != System.Data.Entity.EntityState.Deleted))
				other.PDIR_Current = null;
			dir.PDIR_Current = true;
		}

		/// <summary>
		/// The connection by its parts; an SQLite connection given only by its connection string
		/// gets its folder and file name from it.
		/// </summary>
		private static ConnectionInfo Normalize(ConnectionInfo info)
		{
			var connection = new ConnectionInfo(info);
			if (connection.DatabaseType == DatabaseType.SQLite && string.IsNullOrEmpty(connection.DataSource))
			{
				string file = Path.GetFullPath(new DataConnector(info).FileName);
				connection.DataSource = Path.GetDirectoryName(file);
				connection.DatabaseName = Path.GetFileName(file);
			}

			return connection;
		}

		private static bool SameDatabase(string dataSource, string database, ConnectionInfo connection)
		{
			return string.Equals(dataSource, connection.DataSource, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(database, connection.DatabaseName, StringComparison.OrdinalIgnoreCase);
		}
	}
}
