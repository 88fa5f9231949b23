/*
 * Serves schema requests by passing the request's connection to IGenericDatabaseSchemaReader and
 * wrapping the resulting table-to-columns map in a success response that echoes the request id.
 * Exceptions from the reader are not caught here and reach the caller.
 */
using Microsoft.Extensions.Logging;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;

namespace CalveFen.Api.DataServices.DatabaseSchema;


public sealed class DatabaseSchemaService : IApiDatabaseSchemaService, IApiDatabaseSchemaFeature
{
    private readonly ILogger _logger;
    private readonly IGenericDatabaseSchemaReader _schemaReader;

    public DatabaseSchemaService(
        ILogger<DatabaseSchemaService> logger,
        IGenericDatabaseSchemaReader schemaReader)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _schemaReader = schemaReader ?? throw new ArgumentNullException(nameof(schemaReader));
    }

    public async Task<DatabaseSchemaResponse> GetSchemaAsync(DatabaseSchemaRequest request, CancellationToken cancellationToken = default)
    {
        // Both the request and its ApiCall are required because ApiCall.Id is logged and echoed; a
        // null Connection is passed on unchecked.
        if (request?.ApiCall == null)
        {
            throw new ArgumentNullException(nameof(request));
        }

        var command = new DatabaseSchemaCommand
        {
            Connection = request.Connection
        };

        _logger.LogDebug(
            "Reading database schema for request {RequestId} against database type {DatabaseType}.",
            request.ApiCall.Id,
            request.Connection?.DatabaseType);

        var tables = await _schemaReader.ReadSchemaAsync(command, cancellationToken).ConfigureAwait(false);

        // Each column list is copied into a new dictionary, so the response holds lists that are
        // not shared with the reader's result.
        var copiedTables = new Dictionary<string, List<string>>(tables.Count);
        foreach (var table in tables)
        {
            copiedTables[table.Key] = new List<string>(table.Value);
        }

        return new DatabaseSchemaResponse
        {
            ApiCall = new ApiResponse
            {
                IsSuccess = true,
                Message = "Schema retrieved successfully.",
                RequestId = request.ApiCall.Id
            },
            Tables = copiedTables
        };
    }
}
