/*
 * Creates SQLite connections from a database address. A local address gets a new file connection
 * on each call, while an in-memory address caches one connection that cannot be closed and hands
 * back that same instance every time. Any other address type raises ArgumentException.
 */
using Microsoft.Data.Sqlite;
using System.Data.Common;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxSqLite;

internal class DbConnectionFactory : IValvariaDbConnectionFactory
{
    public DbConnection CreateConnection(IDatabaseAddress databaseAddress)
    {
        if (databaseAddress is LocalDatabaseAddress localDatabaseAddress)
        {
            return new SqliteConnection($"Data Source={localDatabaseAddress.DatabasePath};");
        }
        else if (databaseAddress is InMemoryDatabaseAddress inMemoryDatabaseAddress)
        {
            // The factory runs only when the address has no cached connection yet, so every caller
            // using that address shares one in-memory database.
            return inMemoryDatabaseAddress.GetOrAddConnection(() => new NeverDisposedInMemoryConnection());
        }
        else
        {
            throw new ArgumentException(nameof(databaseAddress));
        }
    }

    internal class NeverDisposedInMemoryConnection : SqliteConnection
    {
        public NeverDisposedInMemoryConnection() : base("Data Source=:memory:") { }
        /// <summary>
        /// Close is a no-op because SQLite keeps an in-memory database only while its connection is
        /// open; callers closing the shared connection therefore do not erase its data.
        /// </summary>
        public override void Close() { }
    }
}
