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

    Task<DbDataReader> ExecuteReaderAsync(DbConnection connection, string sql, object? parameters = null, int? commandTimeout = null, CancellationToken token = default);

    T? ExecuteScalar<T>(DbConnection connection, string sql, object? parameters = null);

    Task<T?> ExecuteScalarAsync<T>(DbConnection connection, string sql, object? parameters = null, CancellationToken token = default);
}
