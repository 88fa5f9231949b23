/*
 * Upgrades an existing database only when the requested master version is newer than the one
 * stored in it. After the checks, the connection reads the stored version and origin GUID. If the
 * master version is newer, the generated schema statements and a new version row run in one
 * transaction; otherwise nothing is written. Both outcomes count as success, and any failure
 * inside the try block is logged and becomes a failed response with the exception message.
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
    /// Updates a database to the master version when that is newer than the database version:
    /// applies the schema file and adds a version row with the master version and date, keeping
    /// the database's origin GUID.
    /// </summary>
    internal class DatabaseUpdate : SchemaDatabase
    {
        public DatabaseUpdate(ILogger? logger, IApiFileSystemProvider? fileSystemProvider)
            : base(logger, fileSystemProvider)
        {
        }

        public override TResponse Execute<TRequest, TResponse>(TRequest request)
        {
            // This throws outside the try block, so a wrong request type reaches the caller
            // instead of the response.
            var updateRequest = request as DatabaseUpdateRequest ??
                throw new ArgumentException($"Expected a {nameof(DatabaseUpdateRequest)}.", nameof(request));
            var response = new DatabaseUpdateResponse { ApiCall = { RequestId = updateRequest.ApiCall.Id } };
            try
            {
                // The missing master version is checked inside the try block, so it becomes a
                // failed response rather than an exception.
                if (string.IsNullOrWhiteSpace(updateRequest.MasterVersion))
                {
                    throw new ArgumentException("The master version is required.", nameof(request));
                }
                // No admin connection is passed, unlike in create and schema update, so the
                // upgrade runs on the request's own connection.
                var (schema, indexes) = LoadSchema(updateRequest.UniDataProviderConfig, updateRequest.SchemaCsdlFile,
                    updateRequest.DbConnectionInfo, null);
                DataConnectionInfo dbConnectionInfo = updateRequest.DbConnectionInfo!;
                if (dbConnectionInfo.DatabaseType == DatabaseType.SQLite && !File.Exists(dbConnectionInfo.GetDbFilePath()))
                {
                    throw new FileNotFoundException("The database was not found.", dbConnectionInfo.GetDbFilePath());
                }
                TORLATIX.Data.ConnectionInfo connectionInfo = ToLegacy(dbConnectionInfo);
                using (DbConnection connection = UniDataProvider.CreateConnection(connectionInfo))
                {
                    connection.Open();
                    var (version, originGuid) = UniDataProvider.GetDatabaseVersion(connection, connectionInfo.DatabaseType, schema);
                    // PreviousVersion is set before the comparison, so the stored version is
                    // reported whether or not an upgrade follows. It also stays in a failed
                    // response if a later step throws.
                    response.PreviousVersion = version;
                    if (UniDataProvider.IsNewerVersion(updateRequest.MasterVersion, version))
                    {
                        var statements = UniDataProvider.GetSchemaUpdateStatements(connection, connectionInfo.DatabaseType, schema, indexes);
                        using (DbTransaction transaction = connection.BeginTransaction())
                        {
                            UniDataProvider.ExecuteStatements(connection, statements, transaction);
                            // An unset MasterVersionDate equals DateTime.MinValue, the default of
                            // DateTime, and is replaced by the local time. A database without an
                            // origin GUID receives a fresh one.
                            UniDataProvider.WriteDatabaseVersion(connection, connectionInfo.DatabaseType, schema, updateRequest.MasterVersion!,
                                updateRequest.MasterVersionDate == DateTime.MinValue ? DateTime.Now : updateRequest.MasterVersionDate,
                                originGuid ?? Guid.NewGuid(), "UPDATE", transaction);
                            transaction.Commit();
                        }
                        response.UpdatePerformed = true;
                        response.ApiCall.Message = $"Database updated from {version} to {updateRequest.MasterVersion}.";
                    }
                    else
                    {
                        // UpdatePerformed is not set on this path.
                        response.ApiCall.Message = $"Database version {version} is up to date.";
                    }
                }
                response.ApiCall.IsSuccess = true;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Database update request {RequestId} failed.", updateRequest.ApiCall.Id);
                response.ApiCall.IsSuccess = false;
                response.ApiCall.Message = ex.Message;
            }
            return (TResponse)(IApiResponse)response;
        }
    }
}
