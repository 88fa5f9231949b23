/*
 * Creates an unopened ADO.NET connection for a DataConnectionInfo. Create checks for null and uses
 * IsValid, picks the provider factory for the database type (SQL Server, SQLite or MS Access
 * through OLE DB), creates the connection and sets a connection string built for that type.
 * Create<T> calls Create and fails if the result is not of the requested connection type. The
 * caller opens and disposes the returned connection.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using Microsoft.Data.Sqlite;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DatabaseReader
{
    /// <summary>
    /// Creates the ADO.NET provider connection for a <see cref="DataConnectionInfo"/>
    /// and builds its connection string.
    /// </summary>
    public sealed class DbConnectionFactory : IDbConnectionFactory
    {
        /// <summary>
        /// OLE DB provider name written into every MS Access connection string.
        /// </summary>
        private const string MS_ACCESS_OLEDB_PROVIDER = "Microsoft.ACE.OLEDB.16.0";

        /// <inheritdoc />
        public T Create<T>(DataConnectionInfo connection) where T : DbConnection
        {
            // A connection of another type gives null from the as cast, which leads to the
            // exception below.
            T typedConnection = Create(connection) as T;

            if (typedConnection != null)
            {
                return typedConnection;
            }

            throw new InvalidOperationException(
                $"The created connection is not of the expected type '{typeof(T).Name}'.");
        }

        /// <inheritdoc />
        public DbConnection Create(DataConnectionInfo connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            string validationError;
            // Validation errors are included in the exception message, so the caller sees why the
            // info was rejected.
            if (!connection.IsValid(out validationError))
            {
                throw new ArgumentException("Database connection info is not valid: " + validationError, nameof(connection));
            }

            // Unsupported database types throw NotSupportedException here, before any connection
            // is created.
            DbProviderFactory factory = GetProviderFactory(connection.DatabaseType);
            DbConnection providerConnection = factory.CreateConnection();

            if (providerConnection == null)
            {
                throw new InvalidOperationException(
                    $"The provider for '{connection.DatabaseType}' did not return a connection.");
            }

            // Only the connection string is set; the connection is not opened here.
            providerConnection.ConnectionString = BuildConnectionString(connection);
            return providerConnection;
        }

        private static DbProviderFactory GetProviderFactory(DatabaseType databaseType)
        {
            switch (databaseType)
            {
                case DatabaseType.SqlServer:
                    return SqlClientFactory.Instance;
                case DatabaseType.SQLite:
                    return SqliteFactory.Instance;
                case DatabaseType.MSAccess:
                    return OleDbFactory.Instance;
                default:
                    throw new NotSupportedException($"Database type '{databaseType}' is not supported.");
            }
        }

        private static string BuildConnectionString(DataConnectionInfo connection)
        {
            switch (connection.DatabaseType)
            {
                case DatabaseType.SQLite:
                    return new SqliteConnectionStringBuilder
                    {
                        DataSource = ResolveFilePath(connection)
                    }.ConnectionString;

                case DatabaseType.SqlServer:
                    // SQL Server connections enable MultipleActiveResultSets and use a 30 second
                    // connect timeout, separate from any command timeout.
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
                    {
                        DataSource = connection.Datasource,
                        InitialCatalog = connection.DatabaseName,
                        IntegratedSecurity = connection.UseIntegratedSecurity,
                        MultipleActiveResultSets = true,
                        ConnectTimeout = 30
                    };

                    // User name and password are added only without integrated security, so stored
                    // credentials are left out when integrated security is used.
                    if (!connection.UseIntegratedSecurity)
                    {
                        builder.UserID = connection.UserName;
                        builder.Password = connection.Password;
                    }

                    return builder.ConnectionString;

                case DatabaseType.MSAccess:
                    return new OleDbConnectionStringBuilder
                    {
                        Provider = MS_ACCESS_OLEDB_PROVIDER,
                        DataSource = ResolveFilePath(connection)
                    }.ConnectionString;

                default:
                    throw new NotSupportedException($"Database type '{connection.DatabaseType}' is not supported.");
            }
        }

        /// <summary>
        /// For a Datasource of "data" and a DatabaseName of "app.db" this returns "data" combined
        /// with "app.db" using the platform separator; an empty or blank DatabaseName returns
        /// Datasource unchanged.
        /// </summary>
        private static string ResolveFilePath(DataConnectionInfo connection)
        {
            // DatabaseName is optional for file based databases; when present it is
            // the file name and Datasource is the directory.
            if (!string.IsNullOrWhiteSpace(connection.DatabaseName))
            {
                return Path.Combine(connection.Datasource, connection.DatabaseName);
            }

            return connection.Datasource;
        }
    }
}
