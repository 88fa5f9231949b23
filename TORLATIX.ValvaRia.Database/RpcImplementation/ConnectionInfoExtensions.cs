using Mono.Data.Sqlite;
using TORLATIX.Data;
using ApiDatabaseType = CalveFen.Api.FeatureInterfaces.Types.DatabaseType;
using DataConnectionInfo = CalveFen.Api.FeatureInterfaces.Types.DataConnectionInfo;

namespace TORLATIX.ValvaRia.Database.RpcImplementation
{
	/// <summary>
	/// Hands the program's database connections to the RPC server in the form its requests carry.
	/// </summary>
	public static class ConnectionInfoExtensions
	{
		public static DataConnectionInfo ToApiConnectionInfo(this ConnectionInfo info)
		{
			return new DataConnectionInfo
			{
				DatabaseType = ToApiDatabaseType(info.DatabaseType),
				// a SQLite connector made from a connection string holds its file only there
				Datasource = info.DatabaseType == DatabaseType.SQLite && string.IsNullOrEmpty(info.DataSource)
					? new SqliteConnectionStringBuilder { ConnectionString = info.ConnectionString }.DataSource
					: info.DataSource,
				DatabaseName = info.DatabaseName,
				UseIntegratedSecurity = info.IntegratedSecurity,
				UserName = info.UserName,
				Password = info.Password,
			};
		}

		/// <summary>Express is a SQL Server; SQL Server Compact has no counterpart on the server.</summary>
		private static ApiDatabaseType ToApiDatabaseType(DatabaseType type)
		{
			switch (type)
			{
				case DatabaseType.SQLite:
					return ApiDatabaseType.SQLite;
				case DatabaseType.MSSQLServer:
				case DatabaseType.Express:
					return ApiDatabaseType.SqlServer;
				case DatabaseType.Access:
				case DatabaseType.Access2007:
					return ApiDatabaseType.MSAccess;
				default:
					return ApiDatabaseType.Unknown;
			}
		}
	}
}
