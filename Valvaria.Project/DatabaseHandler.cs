/*
 * Runs SQL through Dapper against one database, named by an address and paired with its schema
 * model. Callers pass in the connection, except for CheckDBIntegrity, which opens its own from the
 * connection factory. The static constructor installs a Guid handler once per process, before this
 * type runs any query. Typed execution turns a name-to-value dictionary into DynamicParameters
 * with a DbType per column and leaves Guids to that handler.
 */
using System.Data;
using System.Data.Common;
using System.Globalization;
using Dapper;
using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project;

/// <summary>
/// <see cref="IDatabaseHandler"/> on Dapper.
/// </summary>
public class DatabaseHandler : IDatabaseHandler
{
    /// <summary>
    /// This is the only source of connections; the handler keeps no connection between calls.
    /// </summary>
    private readonly IValvariaDbConnectionFactory _connectionFactory;

    static DatabaseHandler()
    {
        // SQLite keeps Guids as text, which Dapper would neither bind nor read by default.
        SqlMapper.RemoveTypeMap(typeof(Guid));
        // Dapper consults its built-in type map before registered handlers, so both Guid entries
        // are dropped first; otherwise the handler would not be used when binding parameters.
        SqlMapper.RemoveTypeMap(typeof(Guid?));
        SqlMapper.AddTypeHandler(new GuidTypeHandler());
    }

    public DatabaseHandler(IDatabaseAddress address, DatabaseModel model, IValvariaDbConnectionFactory connectionFactory)
    {
        Address = address;
        Model = model;
        _connectionFactory = connectionFactory;
    }

    public IDatabaseAddress Address { get; }

    public DatabaseModel Model { get; }

    public DbConnection CreateConnection() => _connectionFactory.CreateConnection(Address);

    /// <summary>
    /// Wrapping the SQL in a CommandDefinition is what lets the token reach the command.
    /// </summary>
    public Task<IEnumerable<T>> QueryAsync<T>(DbConnection connection, string sql, object? parameters = null, CancellationToken token = default) =>
        connection.QueryAsync<T>(new CommandDefinition(sql, parameters, cancellationToken: token));

    public Task<int> ExecuteAsync(DbConnection connection, string sql, CancellationToken token = default) =>
        ExecuteAsync(connection, sql, null, token);

    public Task<int> ExecuteAsync(DbConnection connection, string sql, object? parameters, CancellationToken token = default) =>
        connection.ExecuteAsync(new CommandDefinition(sql, parameters, cancellationToken: token));

    public Task<int> ExecuteAsync(DbConnection connection, string sql, object? values, IDictionary<string, ColumnDataType>? types, CancellationToken token = default)
    {
        // A plain object, or a missing type map, falls back to Dapper's own binding of properties
        // or dictionary entries.
        if (types is null || values is not IEnumerable<KeyValuePair<string, object?>> pairs)
        {
            return ExecuteAsync(connection, sql, values, token);
        }

        var parameters = new DynamicParameters();
        foreach (var (name, value) in pairs)
        {
            // Names absent from types get a null DbType, which leaves the choice to the provider;
            // e.g. the pair ("N", 5) with types {N: Bigint} binds N as Int64.
            parameters.Add(name, value, types.TryGetValue(name, out var type) ? ToDbType(type) : null);
        }

        return connection.ExecuteAsync(new CommandDefinition(sql, parameters, cancellationToken: token));
    }

    /// <summary>
    /// Synchronous; it opens and disposes its own connection, so the caller does not need to supply
    /// an open one.
    /// </summary>
    public bool CheckDBIntegrity(out string message, object? sender, bool recover, CancellationToken token = default)
    {
        var logger = Logger.Get<DatabaseHandler>(null);
        using var connection = CreateConnection();
        connection.Open();
        var findings = FindIntegrityProblems(connection);
        if (findings.Count > 0 && recover)
        {
            // Cancellation is honoured only before the repair; the first check itself is not
            // interrupted.
            token.ThrowIfCancellationRequested();
            logger.Warn("Integrity check of {0} for {1} failed, rebuilding indexes: {2}", Address.ShortName, sender?.GetType().Name ?? "-", string.Join("; ", findings));
            // Rebuilds the indexes on the same connection; the check then runs again, and only the
            // second check's findings are reported.
            connection.Execute("REINDEX", commandType: CommandType.Text);
            findings = FindIntegrityProblems(connection);
        }

        message = string.Join(Environment.NewLine, findings);
        // True only when the last check found nothing, in which case message is empty.
        return findings.Count == 0;
    }

    /// <summary>
    /// Storage problems and foreign keys pointing at missing rows; empty when the database is intact.
    /// </summary>
    private List<string> FindIntegrityProblems(DbConnection connection)
    {
        if (Address.Type != DatabaseType.SQLite)
        {
            try
            {
                // Reports through errors; NO_INFOMSGS leaves nothing to read when all is well.
                connection.Execute("DBCC CHECKDB WITH NO_INFOMSGS");
                return [];
            }
            catch (DbException ex)
            {
                // When the check completes without an exception, the database counts as intact;
                // otherwise the error text becomes the single finding.
                return [ex.Message];
            }
        }

        // integrity_check yields one row "ok" when intact and otherwise one row per problem, so
        // dropping "ok" leaves only the problems.
        var findings = connection.Query<string>("PRAGMA integrity_check")
            .Where(r => !string.Equals(r, "ok", StringComparison.OrdinalIgnoreCase))
            .ToList();
        // foreign_key_check yields one row per child row whose reference has no target row; each
        // of those rows becomes a finding.
        using var reader = connection.ExecuteReader("PRAGMA foreign_key_check");
        while (reader.Read())
        {
            // table, rowid, referenced table, foreign key index
            findings.Add($"{Address.ShortName}: {reader.GetValue(0)} row {reader.GetValue(1)} refers to a missing row of {reader.GetValue(2)}");
        }

        return findings;
    }

    /// <summary>
    /// Column types not listed here map to null, so the provider infers the type from the value.
    /// </summary>
    private static DbType? ToDbType(ColumnDataType type) => type switch
    {
        ColumnDataType.Int => DbType.Int32,
        ColumnDataType.Bigint => DbType.Int64,
        ColumnDataType.Bit => DbType.Boolean,
        ColumnDataType.Nvarchar or ColumnDataType.NText => DbType.String,
        ColumnDataType.Char or ColumnDataType.NChar => DbType.StringFixedLength,
        ColumnDataType.Datetime => DbType.DateTime,
        // Guids go through the Guid type handler, which knows the SQLite form.
        ColumnDataType.Uniqueidentifier => null,
        ColumnDataType.Varbinary => DbType.Binary,
        ColumnDataType.Decimal => DbType.Decimal,
        ColumnDataType.Double => DbType.Double,
        _ => null,
    };

    /// <summary>
    /// The reader is returned open, so the connection must stay open until the caller disposes the
    /// reader; a null timeout keeps the provider's default.
    /// </summary>
    public async Task<DbDataReader> ExecuteReaderAsync(DbConnection connection, string sql, object? parameters = null, int? commandTimeout = null, CancellationToken token = default) =>
        await connection.ExecuteReaderAsync(new CommandDefinition(sql, parameters, commandTimeout: commandTimeout, cancellationToken: token));

    public T? ExecuteScalar<T>(DbConnection connection, string sql, object? parameters = null) =>
        connection.ExecuteScalar<T>(sql, parameters);

    public Task<T?> ExecuteScalarAsync<T>(DbConnection connection, string sql, object? parameters = null, CancellationToken token = default) =>
        connection.ExecuteScalarAsync<T?>(new CommandDefinition(sql, parameters, cancellationToken: token));

    /// <summary>
    /// Binds Guids as lowercase text on SQLite (the form the bulk copy writes) and as Guids
    /// elsewhere; reads them from text, blobs or Guids.
    /// </summary>
    private class GuidTypeHandler : SqlMapper.TypeHandler<Guid>
    {
        public override void SetValue(IDbDataParameter parameter, Guid value)
        {
            // The SQLite provider is recognised by the name of its parameter class; the text
            // written is the lowercase hyphenated "D" form, 36 characters long.
            if (parameter.GetType().Name.StartsWith("Sqlite", StringComparison.Ordinal))
            {
                parameter.DbType = DbType.String;
                parameter.Value = value.ToString("D", CultureInfo.InvariantCulture);
            }
            else
            {
                parameter.DbType = DbType.Guid;
                parameter.Value = value;
            }
        }

        /// <summary>
        /// A byte array must hold exactly 16 bytes for the Guid constructor; any other value is
        /// read as text, and Guid.Parse throws on text that is not a Guid.
        /// </summary>
        public override Guid Parse(object value) => value switch
        {
            Guid guid => guid,
            byte[] bytes => new Guid(bytes),
            _ => Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture)!),
        };
    }
}
