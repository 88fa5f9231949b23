/*
 * Opens database connections through an injected factory and either copies every user table into a
 * DataSet or streams the rows of one parameterized command as records. Both paths open their
 * connection through CreateAndOpenDbConnection, which logs a failure and returns null, so callers
 * see null or an empty stream instead of an exception. The streaming path binds parameters with
 * ParameterBinder and reads column metadata once, then attaches it to each record. Hansen models
 * are read by a separate parser built from the connection info.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities;
using Microsoft.Extensions.Logging;
using CalveFen.Api.DataServices.DataExchange.Hansen;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DatabaseReader;

public sealed class GenericDatabaseReader(ILogger<GenericDatabaseReader> logger, IDbConnectionFactory connectionFactory)
    : IGenericDatabaseReader
{
    /// <summary>
    /// Both dependencies are checked when the instance is built, so a missing logger or factory
    /// fails at construction rather than on the first read.
    /// </summary>
    private readonly ILogger _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IDbConnectionFactory _connectionFactory = connectionFactory ?? throw new ArgumentNullException(nameof(connectionFactory));
    
    /// <summary>
    /// Returns an open connection that the caller owns and must dispose, or null after logging when
    /// creating or opening fails. A cancellation during OpenAsync is also caught here and also ends
    /// as null.
    /// </summary>
    private async Task<DbConnection?> CreateAndOpenDbConnection(DataConnectionInfo dataConnectionInfo, CancellationToken cancellationToken)
    {
        DbConnection? connection = null;

        try
        {
            connection = _connectionFactory.Create(dataConnectionInfo);
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
            return connection;
        }
        catch (Exception exception)
        {
            if (connection != null)
            {
                // A connection that was created but failed to open is disposed here, because the
                // null return leaves the caller nothing to dispose.
                await connection.DisposeAsync().ConfigureAwait(false);
            }

            _logger.LogError(exception, "Failed to create and open database connection.");
            return null;
        }
    }

    /// <summary>
    /// Runs one SELECT per user table on the same connection, and the timeout applies to each
    /// command on its own. A null result means the connection could not be opened.
    /// </summary>
    public async Task<DataSet?> GetDataSetAsync(DataConnectionInfo dataConnection, int commandTimeoutSeconds, CancellationToken cancellationToken = default)
    {
        using var connection = await CreateAndOpenDbConnection(dataConnection, cancellationToken).ConfigureAwait(false);
        if (connection == null)
        {
            return null;
        }

        var dataSet = new DataSet();
        // The table list is complete before the first SELECT runs on this connection.
        var tableNames = GetUserTableNames(connection);

        foreach (var (schemaName, tableName) in tableNames)
        {
            // The token is checked between tables, so a cancellation throws instead of returning a
            // set that holds only the tables already loaded.
            cancellationToken.ThrowIfCancellationRequested();

            using var command = connection.CreateCommand();
            // Closing brackets in the names are doubled so a name containing "]" stays a single
            // bracketed identifier. For example, a]b becomes [a]]b]. The schema, where the
            // provider names one, keeps a table from resolving to the default schema's.
            command.CommandText = schemaName is null
                ? $"SELECT * FROM [{tableName.Replace("]", "]]")}]"
                : $"SELECT * FROM [{schemaName.Replace("]", "]]")}].[{tableName.Replace("]", "]]")}]";
            command.CommandTimeout = commandTimeoutSeconds;

            using var reader = await command.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false);
            // A name already taken by a table of another schema gets that schema as its
            // namespace, under which the data set holds both.
            var table = dataSet.Tables.Contains(tableName, dataSet.Namespace) ? new DataTable(tableName, schemaName) : new DataTable(tableName);
            table.Load(reader);
            dataSet.Tables.Add(table);
        }

        return dataSet;
    }

    public async Task<HansenStandardModel?> ReadHansenAsync(DataConnectionInfo dataConnection, CancellationToken cancellationToken = default)
    {
        // The Hansen read goes through a parser built from the connection info alone; this class's
        // connection factory and logger take no part in it.
        var hansenModelParser = new HansenModelParser(dataConnection);
        return await hansenModelParser.ParseInputIntoStandardModel();
    }

    /// <summary>
    /// Providers report schema columns differently. A row with no TABLE_TYPE column or value is
    /// kept, and a row without TABLE_NAME is skipped. The schema is null where the provider reports
    /// no TABLE_SCHEMA.
    /// </summary>
    private static IEnumerable<(string? SchemaName, string TableName)> GetUserTableNames(DbConnection connection)
    {
        var table = DbSchemaCollections.GetSchema(connection, "Tables");
        var result = new List<(string?, string)>();

        foreach (DataRow row in table.Rows)
        {
            var tableType = row.Table.Columns.Contains("TABLE_TYPE") && row["TABLE_TYPE"] != DBNull.Value
                ? row["TABLE_TYPE"]?.ToString()
                : null;

            if (tableType is not null && !IsUserTableType(tableType))
            {
                continue;
            }

            if (row.Table.Columns.Contains("TABLE_NAME") && row["TABLE_NAME"] != DBNull.Value)
            {
                var schemaName = row.Table.Columns.Contains("TABLE_SCHEMA") && row["TABLE_SCHEMA"] != DBNull.Value
                    ? row["TABLE_SCHEMA"].ToString()
                    : null;
                result.Add((schemaName, row["TABLE_NAME"].ToString()!));
            }
        }

        return result;
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so BASE TABLE and table pass while VIEW, SYSTEM TABLE
    /// or Table do not.
    /// </summary>
    private static bool IsUserTableType(string tableType) =>
        tableType == "TABLE" || tableType == "BASE TABLE" || tableType == "table";

    /// <summary>
    /// The connection, command and reader stay open while the caller enumerates, and they are
    /// released when enumeration ends or the enumerator is disposed. A failed open yields nothing.
    /// A result with no rows yields one schema-only record, so an empty stream without an exception
    /// means the connection could not be opened.
    /// </summary>
    public async IAsyncEnumerable<DatabaseRecord> ReadAsync(
        DatabaseReadCommand command,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(command);

        if (string.IsNullOrWhiteSpace(command.CommandText))
        {
            throw new ArgumentException("Command text is required.", nameof(command));
        }

        _logger.LogDebug(
            "Executing generic database read against database type {DatabaseType}.",
            command.Connection?.DatabaseType);

        using var connection = await CreateAndOpenDbConnection(command.Connection, cancellationToken);
        if (connection == null)
        {
            yield break;
        }

        using var cmd = connection.CreateCommand();
        cmd.CommandText = command.CommandText;
        cmd.CommandTimeout = command.CommandTimeoutSeconds;

        // Parameters are bound before execution; with a null list the command runs with none.
        ParameterBinder.AddParameters(cmd, command.Parameters);

        using var reader = await cmd.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false);

        // Names are read once. This array and the column list below are shared by every record
        // yielded from this reader.
        var fieldNames = new string[reader.FieldCount];
        for (var i = 0; i < reader.FieldCount; i++)
        {
            fieldNames[i] = reader.GetName(i);
        }

        var columnInfo = ReadColumns(reader, fieldNames);
        var rowCount = 0;

        while (await reader.ReadAsync(cancellationToken).ConfigureAwait(false))
        {
            cancellationToken.ThrowIfCancellationRequested();
            rowCount++;

            // A fresh array for each row keeps the values of one yielded record apart from those
            // of the next row.
            var values = new object[reader.FieldCount];
            reader.GetValues(values);
            yield return new DatabaseRecord(fieldNames, columnInfo, values);
        }

        // If no rows were read, yield a schema-only record so callers still receive metadata.
        if (rowCount == 0)
        {
            yield return DatabaseRecord.SchemaOnly(fieldNames, columnInfo);
        }

        await connection.CloseAsync();
        await connection.DisposeAsync();
    }

    /// <summary>
    /// Builds each column from the reader's schema table: its name, its size and the full name of
    /// its CLR type. With no schema table, or when the provider does not support one, each field
    /// name gets size 0 and no type name. A missing or unparsable cell falls back to null or 0; for
    /// example, a ColumnSize of DBNull gives a length of 0.
    /// </summary>
    private static IReadOnlyList<DatabaseColumn> ReadColumns(DbDataReader reader, string[] fieldNames)
    {
        System.Data.DataTable? schemaTable = null;

        try
        {
            schemaTable = reader.GetSchemaTable();
        }
        catch (NotSupportedException)
        {
            schemaTable = null;
        }

        if (schemaTable is null)
        {
            var fallback = new DatabaseColumn[fieldNames.Length];
            for (var i = 0; i < fieldNames.Length; i++)
            {
                fallback[i] = new DatabaseColumn(fieldNames[i], 0, null);
            }

            return fallback;
        }

        var columns = new DatabaseColumn[schemaTable.Rows.Count];
        for (var i = 0; i < schemaTable.Rows.Count; i++)
        {
            var row = schemaTable.Rows[i];
            var name = AsString(row, "ColumnName");
            var length = AsInt(row, "ColumnSize");
            var clrType = row.Table.Columns.Contains("DataType") ? row["DataType"] as Type : null;
            var typeName = clrType?.FullName;

            columns[i] = new DatabaseColumn(name, length, typeName);
        }

        return columns;
    }

    private static string? AsString(DataRow row, string column) =>
        row.Table.Columns.Contains(column) && row[column] is not DBNull ? row[column]?.ToString() : null;

    private static int AsInt(DataRow row, string column) =>
        row.Table.Columns.Contains(column) && row[column] is not DBNull && int.TryParse(row[column]?.ToString(), out var v) ? v : 0;
}

/// <summary>
/// Copies each DatabaseParameter onto the command in list order, with names taken as given. A null
/// value is sent as DBNull.Value so the provider passes a database NULL, and a null list adds
/// nothing.
/// </summary>
internal static class ParameterBinder
{
    public static void AddParameters(DbCommand command, IReadOnlyList<DatabaseParameter>? parameters)
    {
        if (command is null)
        {
            throw new ArgumentNullException(nameof(command));
        }

        if (parameters is null)
        {
            return;
        }

        foreach (var parameter in parameters)
        {
            var dbParameter = command.CreateParameter();
            dbParameter.ParameterName = parameter.Name;
            dbParameter.Value = parameter.Value ?? DBNull.Value;
            command.Parameters.Add(dbParameter);
        }
    }
}
