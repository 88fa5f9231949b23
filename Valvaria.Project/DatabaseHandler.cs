using System.Data;
using System.Data.Common;
using System.Globalization;
using Dapper;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project;

/// <summary>
/// <see cref="IDatabaseHandler"/> on Dapper.
/// </summary>
public class DatabaseHandler : IDatabaseHandler
{
    private readonly IValvariaDbConnectionFactory _connectionFactory;

    static DatabaseHandler()
    {
        // SQLite keeps Guids as text, which Dapper would neither bind nor read by default.
        SqlMapper.RemoveTypeMap(typeof(Guid));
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

    public Task<IEnumerable<T>> QueryAsync<T>(DbConnection connection, string sql, object? parameters = null, CancellationToken token = default) =>
        connection.QueryAsync<T>(new CommandDefinition(sql, parameters, cancellationToken: token));

    public Task<int> ExecuteAsync(DbConnection connection, string sql, CancellationToken token = default) =>
        ExecuteAsync(connection, sql, null, token);

    public Task<int> ExecuteAsync(DbConnection connection, string sql, object? parameters, CancellationToken token = default) =>
        connection.ExecuteAsync(new CommandDefinition(sql, parameters, cancellationToken: token));

    public async Task<DbDataReader> ExecuteReaderAsync(DbConnection connection, string sql, object? parameters = null, int? commandTimeout = null, CancellationToken token = default) =>
        (DbDataReader)await connection.ExecuteReaderAsync(new CommandDefinition(sql, parameters, commandTimeout: commandTimeout, cancellationToken: token));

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

        public override Guid Parse(object value) => value switch
        {
            Guid guid => guid,
            byte[] bytes => new Guid(bytes),
            _ => Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture)!),
        };
    }
}
