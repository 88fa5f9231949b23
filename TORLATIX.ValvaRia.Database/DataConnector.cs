using System;
using System.Data.Common;
using Mono.Data.Sqlite;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// Where a database lives. A base connector holds the connection information; a schema connector
    /// wraps a base connector for one schema of it ("WCUSER" user tables, "WCMETA" meta tables).
    /// </summary>
    public partial class DataConnector
    {
        public DataConnector(ConnectionInfo information)
        {
            Information = information ?? throw new ArgumentNullException(nameof(information));
            Connector = this;
        }

        public DataConnector(DataConnector connector, string schema, bool sharedConnection)
        {
            if (connector == null)
            {
                throw new ArgumentNullException(nameof(connector));
            }

            Connector = connector.Connector;
            Information = connector.Information;
            Schema = schema;
            SharedConnection = sharedConnection;
        }

        /// <summary>The base connector: this one, or the one a schema connector wraps.</summary>
        public DataConnector Connector { get; }

        public ConnectionInfo Information { get; }

        /// <summary>Schema name for a schema connector, else null.</summary>
        public string Schema { get; }

        public bool SharedConnection { get; }

        /// <summary>File of an SQLite database (its Data Source), else null.</summary>
        public string FileName
        {
            get
            {
                if (Information.DatabaseType != DatabaseType.SQLite)
                {
                    return null;
                }

                return new SqliteConnectionStringBuilder { ConnectionString = Information.ConnectionString }.DataSource;
            }
        }

        /// <summary>The connection information as the program reports it.</summary>
        public WC_DATABASE InformationEx => new WC_DATABASE(Information, FileName);

        /// <summary>
        /// The database is opened read-only: an SQLite connection string that says so, or a
        /// database file marked read-only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                string file = FileName;
                if (file == null)
                {
                    return false;
                }

                return new SqliteConnectionStringBuilder { ConnectionString = Information.ConnectionString }.ReadOnly
                    || (System.IO.File.Exists(file) && (System.IO.File.GetAttributes(file) & System.IO.FileAttributes.ReadOnly) != 0);
            }
        }

        /// <summary>A new, closed store connection to the database.</summary>
        public DbConnection CreateStoreConnection()
        {
            if (Information.DatabaseType != DatabaseType.SQLite)
            {
                throw new NotSupportedException($"Project databases of type {Information.DatabaseType} cannot be opened here; only SQLite is supported.");
            }

            return new SqliteConnection(Information.ConnectionString);
        }

        /// <summary>Base connector of an SQLite database file.</summary>
        public static DataConnector ForSqliteFile(string fileName)
        {
            return new DataConnector(new ConnectionInfo(DatabaseType.SQLite) { ConnectionString = Data.EF.ProjectDatabaseSchema.SqliteConnectionString(fileName) });
        }
    }
}
