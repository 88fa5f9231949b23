/*
 * Opens a connection from IDbConnectionFactory for the command's settings, reads the "Columns"
 * schema collection and hands the result to SchemaTableMapper to build a table-to-columns map. The
 * connection lives only for this call and is disposed by the using block once the map is built.
 */
using System.Data.Common;
using Microsoft.Extensions.Logging;
using CalveFen.Api.DataServices.DatabaseReader;

namespace CalveFen.Api.DataServices.DatabaseSchema;

public sealed class GenericDatabaseSchemaReader : IGenericDatabaseSchemaReader
{
    private const string COLUMNS_SCHEMA_COLLECTION = "Columns";

    private readonly ILogger _logger;
    private readonly IDbConnectionFactory _connectionFactory;

    public GenericDatabaseSchemaReader(
        ILogger<GenericDatabaseSchemaReader> logger,
        IDbConnectionFactory connectionFactory)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _connectionFactory = connectionFactory ?? throw new ArgumentNullException(nameof(connectionFactory));
    }

    public async Task<IReadOnlyDictionary<string, List<string>>> ReadSchemaAsync(
        DatabaseSchemaCommand command,
        CancellationToken cancellationToken = default)
    {
        if (command == null)
        {
            throw new ArgumentNullException(nameof(command));
        }

        _logger.LogDebug(
            "Reading generic database schema against database type {DatabaseType}.",
            command.Connection?.DatabaseType);

        // A null Connection is passed to the factory as is, and the connection must be open before
        // the schema collection can be read.
        using (var connection = _connectionFactory.Create(command.Connection))
        {
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

            var schemaTable = DbSchemaCollections.GetSchema(connection, COLUMNS_SCHEMA_COLLECTION);
            return SchemaTableMapper.ToTableColumns(schemaTable);
        }
    }
}
