using System.Data.Common;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;

namespace Valvaria.Project;

/// <summary>
/// One database of a project: its address, its schema model and SQL execution on connections
/// made for it. Parameters are an object or a dictionary whose names match the @names in the SQL.
/// </summary>
public interface IDatabaseHandler
{
    IDatabaseAddress Address { get; }

    DatabaseModel Model { get; }

    /// <summary>
    /// A new, closed connection to the database; the caller opens and disposes it.
    /// </summary>
    DbConnection CreateConnection();

    Task<IEnumerable<T>> QueryAsync<T>(DbConnection connection, string sql, object? parameters = null, CancellationToken token = default);

    Task<int> ExecuteAsync(DbConnection connection, string sql, CancellationToken token = default);

    Task<int> ExecuteAsync(DbConnection connection, string sql, object? parameters, CancellationToken token = default);

    /// <summary>
    /// Runs the SQL with the values of a dictionary (or object), each bound with the database type
    /// of its column in <paramref name="types"/> where one is given.
    /// </summary>
    Task<int> ExecuteAsync(DbConnection connection, string sql, object? values, IDictionary<string, ColumnDataType>? types, CancellationToken token = default);

    /// <summary>
    /// Checks the database's integrity (storage and foreign keys). With <paramref name="recover"/>,
    /// a failed check is followed by a repair (index rebuild) and a second check. False with the
    /// findings in <paramref name="message"/> when the database is not intact.
    /// </summary>
    bool CheckDBIntegrity(out string message, object? sender, bool recover, CancellationToken token = default);

    Task<DbDataReader> ExecuteReaderAsync(DbConnection connection, string sql, object? parameters = null, int? commandTimeout = null, CancellationToken token = default);

    T? ExecuteScalar<T>(DbConnection connection, string sql, object? parameters = null);

    Task<T?> ExecuteScalarAsync<T>(DbConnection connection, string sql, object? parameters = null, CancellationToken token = default);
}
