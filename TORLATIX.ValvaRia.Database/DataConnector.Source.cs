using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using Mono.Data.Sqlite;
using TORLATIX.Core.Logs;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Plain ADO.NET access of a connector: one connection of the engine the type names (SQLite,
    /// Access over OLE DB, SQL Server), opened on first use and kept until Close. The converter
    /// reads the old project tables through it.
    /// </summary>
    public partial class DataConnector
    {
        private DbConnection _connection;

        public DataConnector(DatabaseType databaseType, string serverOrPath, string database, string userName, string password, bool integratedSecurity)
            : this(databaseType, serverOrPath, database, userName, password, integratedSecurity, false, null)
        {
        }

        /// <summary>
        /// A connector from its parts; options "ATTACH" attaches the database file to the server.
        /// </summary>
        public DataConnector(DatabaseType databaseType, string serverOrPath, string database, string userName, string password, bool integratedSecurity, bool multiDB, string options)
            : this(new ConnectionInfo(databaseType)
            {
                DataSource = serverOrPath,
                DatabaseName = database,
                UserName = userName,
                Password = password,
                IntegratedSecurity = integratedSecurity,
                MultiDB = multiDB,
                Options = options
            })
        {
        }

        public DatabaseType GetDatabaseType()
        {
            return Connector.Information.DatabaseType;
        }

        /// <summary>The provider connection string.</summary>
        public override string ToString()
        {
            return Connector.Information.ConnectionString;
        }

        /// <summary>The open connection of the base connector, opened now if needed.</summary>
        public DbConnection Open()
        {
            DataConnector owner = Connector;
            if (owner._connection == null)
            {
                owner._connection = CreateConnection(owner.Information);
            }

            if (owner._connection.State != ConnectionState.Open)
            {
                owner._connection.Open();
            }

            return owner._connection;
        }

        public void Close()
        {
            DataConnector owner = Connector;
            if (owner._connection != null)
            {
                owner._connection.Dispose();
                owner._connection = null;
            }
        }

        /// <summary>
        /// Tests the connection: a file database is found when its file exists; a server is tried up
        /// to connectionPollings times, pauseMilliseconds apart, and its connection stays open with
        /// keepOpen. With logError a failure is written to the log.
        /// </summary>
        public CheckStateType TryConnect(bool logError, int connectionPollings, bool keepOpen, int pauseMilliseconds)
        {
            ConnectionInfo information = Connector.Information;
            if (ConnectionInfo.IsFileType(information.DatabaseType))
            {
                string file = information.DatabaseType == DatabaseType.SQLite ? FileName : Path.Combine(information.DataSource ?? string.Empty, information.DatabaseName ?? string.Empty);
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                {
                    return CheckStateType.File;
                }

                if (logError)
                {
                    Logger.Get("DataConnector", VXComponent.VXGeneral).Error("Database file not found: " + file);
                }

                return CheckStateType.Failed;
            }

            for (int polling = 1; ; polling++)
            {
                try
                {
                    Open();
                    if (!keepOpen)
                    {
                        Close();
                    }

                    return CheckStateType.Server;
                }
                catch (Exception ex) when (ex is DbException || ex is InvalidOperationException || ex is NotSupportedException)
                {
                    Close();
                    if (polling >= connectionPollings)
                    {
                        if (logError)
                        {
                            Logger.Get("DataConnector", VXComponent.VXGeneral).Exception(ex, "Database not reachable: " + information);
                        }

                        return CheckStateType.Failed;
                    }
                }

                System.Threading.Thread.Sleep(pauseMilliseconds);
            }
        }

        /// <summary>All rows of a table; a table the database does not have gives null.</summary>
        public DataTable ReadTable(string table)
        {
            DbConnection connection = Open();
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM [" + table + "]";
                var result = new DataTable(table);
                try
                {
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        result.Load(reader);
                    }
                }
                catch (DbException)
                {
                    return null;
                }

                return result;
            }
        }

        /// <summary>Sum of the row counts of the tables; tables the database does not have count 0.</summary>
        public int CountRecords(string[] tables)
        {
            DbConnection connection = Open();
            int total = 0;
            foreach (string table in tables)
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM [" + table + "]";
                    try
                    {
                        total += Convert.ToInt32(command.ExecuteScalar());
                    }
                    catch (DbException)
                    {
                        // a table the database does not have adds nothing
                    }
                }
            }

            return total;
        }

        /// <summary>
        /// Removes a database: a file database's file, or a server database by DROP DATABASE.
        /// False with the exception in error when that fails.
        /// </summary>
        public static bool DropDatabase(DatabaseType databaseType, string dataSource, string databaseName, string userName, string password, ref Exception error)
        {
            try
            {
                if (ConnectionInfo.IsFileType(databaseType))
                {
                    File.Delete(Path.Combine(dataSource ?? string.Empty, databaseName));
                    return true;
                }

                var info = new ConnectionInfo(databaseType) { DataSource = dataSource, UserName = userName, Password = password };
                info.IntegratedSecurity = string.IsNullOrEmpty(userName);
                using (DbConnection connection = CreateConnection(info))
                using (DbCommand command = connection.CreateCommand())
                {
                    connection.Open();
                    command.CommandText = "DROP DATABASE [" + databaseName.Replace("]", "]]") + "]";
                    command.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                error = ex;
                return false;
            }
        }

        /// <summary>A closed ADO.NET connection of the engine the information names.</summary>
        public static DbConnection CreateConnection(ConnectionInfo information)
        {
            switch (information.DatabaseType)
            {
                case DatabaseType.SQLite:
                    return new SqliteConnection(information.ConnectionString);
                case DatabaseType.Access:
                case DatabaseType.Access2007:
                    return new OleDbConnection(information.ConnectionString);
                case DatabaseType.MSSQLServer:
                case DatabaseType.Express:
                    return new SqlConnection(information.ConnectionString);
                default:
                    throw new NotSupportedException($"Databases of type {information.DatabaseType} cannot be opened here.");
            }
        }
    }
}
