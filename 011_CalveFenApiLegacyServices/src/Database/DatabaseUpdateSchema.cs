/*
 * Applies the schema file to an existing database without writing a version row. When an admin
 * connection is given, it replaces the request's own connection for the existence check, statement
 * generation and execution. The statements run in one transaction, and their count decides the
 * reported change. Failures inside the try block are logged and returned as a failed response.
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
    /// Brings an existing database to the schema file of the request: adds the missing tables,
    /// columns and indexes, through the admin connection when one is given.
    /// </summary>
    internal class DatabaseUpdateSchema : SchemaDatabase
    {
        public DatabaseUpdateSchema(ILogger? logger, IApiFileSystemProvider? fileSystemProvider)
            : base(logger, fileSystemProvider)
        {
        }

        public override TResponse Execute<TRequest, TResponse>(TRequest request)
        {
            // This throws outside the try block, so a wrong request type reaches the caller.
            var updateRequest = request as DatabaseUpdateSchemaRequest ??
                throw new ArgumentException($"Expected a {nameof(DatabaseUpdateSchemaRequest)}.", nameof(request));
            var response = new DatabaseUpdateSchemaResponse { ApiCall = { RequestId = updateRequest.ApiCall.Id } };
            try
            {
                var (schema, indexes) = LoadSchema(updateRequest.UniDataProviderConfig, updateRequest.SchemaCsdlFilePath,
                    updateRequest.DbConnectionInfo, updateRequest.DbConnectionInfoAdmin);
                // The null-forgiving operator only quiets the compiler. If neither connection is
                // given, the property access below throws at the latest, and the catch reports it.
                DataConnectionInfo dbConnectionInfo = updateRequest.DbConnectionInfoAdmin ?? updateRequest.DbConnectionInfo!;
                if (dbConnectionInfo.DatabaseType == DatabaseType.SQLite && !File.Exists(dbConnectionInfo.GetDbFilePath()))
                {
                    throw new FileNotFoundException("The database was not found.", dbConnectionInfo.GetDbFilePath());
                }
                TORLATIX.Data.ConnectionInfo connectionInfo = ToLegacy(dbConnectionInfo);
                using (DbConnection connection = UniDataProvider.CreateConnection(connectionInfo))
                {
                    connection.Open();
                    var statements = UniDataProvider.GetSchemaUpdateStatements(connection, connectionInfo.DatabaseType, schema, indexes);
                    using (DbTransaction transaction = connection.BeginTransaction())
                    {
                        UniDataProvider.ExecuteStatements(connection, statements, transaction);
                        // The transaction is opened and committed even when the statement list is
                        // empty.
                        transaction.Commit();
                    }
                    // With no statements the call still succeeds: SchemaHasBeenUpdated is false
                    // and the message reads "0 schema change(s) applied."
                    response.SchemaHasBeenUpdated = statements.Count > 0;
                    response.ApiCall.Message = $"{statements.Count} schema change(s) applied.";
                }
                response.ApiCall.IsSuccess = true;
            }
            catch (Exception ex)
            {
                // When _logger is null, the failure shows only in the response.
                _logger?.LogError(ex, "Database schema update request {RequestId} failed.", updateRequest.ApiCall.Id);
                response.ApiCall.IsSuccess = false;
                response.ApiCall.Message = ex.Message;
            }
            return (TResponse)(IApiResponse)response;
        }
    }
}
