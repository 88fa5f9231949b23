/*
 * Creates a new database for a create request and answers with a response rather than throwing.
 * The schema and indexes come from the base class's LoadSchema, and an existing SQLite file stops
 * the work. UniDataProvider then makes the empty database, and one transaction runs the generated
 * schema statements and writes the first version row. Any failure inside the try block is logged
 * and becomes a failed response that carries the exception message.
 */
using System;
using System.Data.Common;
using System.IO;
using Microsoft.Extensions.Logging;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Types;
using TORLATIX.UniDataProvider;

namespace CalveFen.Api.LegacyServices.Database
{
    /// <summary>
    /// Creates a database from the schema file of the request: the empty database, all tables and
    /// indexes, and the first version row (schema version, new origin GUID).
    /// </summary>
    internal class DatabaseCreate : SchemaDatabase
    {
        public DatabaseCreate(ILogger? logger, IApiFileSystemProvider? fileSystemProvider)
            : base(logger, fileSystemProvider)
        {
        }

        public override TResponse Execute<TRequest, TResponse>(TRequest request)
        {
            // This throws outside the try block, so a wrong request type reaches the caller rather
            // than the response.
            var createRequest = request as DatabaseCreateRequest ??
                throw new ArgumentException($"Expected a {nameof(DatabaseCreateRequest)}.", nameof(request));
            // The nested initializer sets RequestId on the ApiCall the response already holds
            // instead of assigning a new one.
            var response = new DatabaseCreateResponse { ApiCall = { RequestId = createRequest.ApiCall.Id } };
            try
            {
                var (schema, indexes) = LoadSchema(createRequest.UniDataProviderConfig, createRequest.SchemaCsdlFile,
                    createRequest.DbConnectionInfo, createRequest.DbConnectionInfoAdmin);
                DataConnectionInfo dbConnectionInfo = createRequest.DbConnectionInfo!;
                // Only SQLite is checked, by file path; for other database types an existing
                // database is left to CreateDatabase.
                if (dbConnectionInfo.DatabaseType == DatabaseType.SQLite && File.Exists(dbConnectionInfo.GetDbFilePath()))
                {
                    throw new IOException("The database already exists: " + dbConnectionInfo.GetDbFilePath());
                }
                TORLATIX.Data.ConnectionInfo connectionInfo = ToLegacy(dbConnectionInfo);
                UniDataProvider.CreateDatabase(connectionInfo,
                    createRequest.DbConnectionInfoAdmin?.ToLegacyConnectionInfo(), dbConnectionInfo.DatabaseName);
                using (DbConnection connection = UniDataProvider.CreateConnection(connectionInfo))
                {
                    connection.Open();
                    var statements = UniDataProvider.GetSchemaUpdateStatements(connection, connectionInfo.DatabaseType, schema, indexes);
                    using (DbTransaction transaction = connection.BeginTransaction())
                    {
                        UniDataProvider.ExecuteStatements(connection, statements, transaction);
                        // The statements and the version row share one transaction, so nothing in
                        // them is committed unless Commit below is reached.
                        UniDataProvider.WriteDatabaseVersion(connection, connectionInfo.DatabaseType, schema, schema.Version,
                            DateTime.Now, Guid.NewGuid(), "CREATE", transaction);
                        transaction.Commit();
                    }
                }
                response.ApiCall.IsSuccess = true;
                response.ApiCall.Message = $"Database created with {schema.Tables.Count} tables (schema {schema.Name} {schema.Version}).";
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Database creation request {RequestId} failed.", createRequest.ApiCall.Id);
                response.ApiCall.IsSuccess = false;
                response.ApiCall.Message = ex.Message;
            }
            // The cast sits outside the try block, so a TResponse that is not compatible with
            // DatabaseCreateResponse throws to the caller.
            return (TResponse)(IApiResponse)response;
        }
    }
}
