using System;
using System.Data.Common;
using System.IO;
using ValvaRia.API.Data.DataAccess;

namespace ValvaRia.API.Shared
{
    /// <summary>
    /// A database connection given by its connection string. A string naming a catalog
    /// ("Initial Catalog" or "Database") is a SQL Server connection; any other is a SQLite file
    /// given by "Data Source".
    /// </summary>
    public class ValvaRiaDbConnectionInfo
    {
        private IValvaRiaDataProvider m_provider;

        public ValvaRiaDbConnectionInfo(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        internal bool IsSqlServer
        {
            get { return Value("Initial Catalog", "Database") != null; }
        }

        /// <summary>
        /// Server (with instance) for SQL Server, file path for SQLite.
        /// </summary>
        public string Datasource
        {
            get { return Value("Data Source", "Server", "Address"); }
        }

        /// <summary>
        /// Catalog for SQL Server, file name for SQLite.
        /// </summary>
        public string DatabaseName
        {
            get
            {
                if (IsSqlServer)
                {
                    return Value("Initial Catalog", "Database");
                }
                var path = Datasource;
                return path == null ? null : Path.GetFileName(path);
            }
        }

        public bool UseIntegratedSecurity
        {
            get
            {
                var value = Value("Trusted_Connection", "Integrated Security");
                return value != null &&
                       (value.Equals("true", StringComparison.OrdinalIgnoreCase) ||
                        value.Equals("yes", StringComparison.OrdinalIgnoreCase) ||
                        value.Equals("sspi", StringComparison.OrdinalIgnoreCase));
            }
        }

        public string UserName
        {
            get { return Value("User ID", "UID", "User"); }
        }

        public string Password
        {
            get { return Value("Password", "PWD"); }
        }

        /// <summary>
        /// Data access over this connection, made on first use.
        /// </summary>
        public IValvaRiaDataProvider ValvaRiaDataProvider
        {
            get { return m_provider ?? (m_provider = new ValvaRiaDbDataProvider(this)); }
        }

        /// <summary>
        /// Looks into the database on each read; Unknown when it cannot be opened.
        /// </summary>
        public DataSchemaTypes SchemaType
        {
            get { return new ValvaRiaDbDataProvider(this).DetectSchemaType(); }
        }

        private string Value(params string[] keys)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty };
            foreach (var key in keys)
            {
                object value;
                if (builder.TryGetValue(key, out value) && value != null)
                {
                    return Convert.ToString(value);
                }
            }
            return null;
        }
    }
}
