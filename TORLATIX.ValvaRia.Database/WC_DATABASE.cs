using System.IO;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// The connection information of a database as the program reports it (for example to the
	/// project registry): engine, server or folder, database, login and one full name.
	/// </summary>
	public class WC_DATABASE
	{
		public WC_DATABASE(ConnectionInfo info, string fileName)
		{
			Information = info;
			DatabaseType = info.DatabaseTypeText;
			ServerOrPath = info.DataSource;
			Database = info.DatabaseName;
			UserName = info.UserName;
			FullName = fileName != null ? Path.GetFullPath(fileName) : info.DataSource + "/" + info.DatabaseName;
		}

		/// <summary>The connection itself.</summary>
		public ConnectionInfo Information { get; }

		public string DatabaseType { get; }

		public string ServerOrPath { get; }

		public string Database { get; }

		public string UserName { get; }

		/// <summary>The full path of a database file, else "server/database".</summary>
		public string FullName { get; }
	}
}
