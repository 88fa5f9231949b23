using Microsoft.EntityFrameworkCore;
using Valvaria.Project.Connection;
using Valvaria.Project.Model;
using Valvaria.Project.VxProjectBase.Common;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.ModelProvider;
using Valvaria.Project.VxProjectBase.TableProvider;

namespace Valvaria.Project.VxProjectBase;

/// <summary>
/// The database-system specific services behind a <see cref="VxProjectProvider"/>.
/// </summary>
public interface IProjectPlatformProvider
{
    string Name { get; }

    DatabaseType DatabaseType { get; }

    IRecordCountProvider RecordCountProvider { get; }

    IDatabaseModelProvider DatabaseModelProvider { get; }

    IDatabaseSizeProvider DatabaseSizeProvider { get; }

    /// <summary>
    /// One factory serves the database handlers, table creation and the reading of table names.
    /// </summary>
    IValvariaDbConnectionFactory DbConnectionFactory { get; }

    IBulkCopy BulkCopy { get; }

    IDbContextOptionsFactory DbContextOptionsFactory { get; }

    IDatabaseTableProviderWrapper DatabaseTableProviderWrapper { get; }

    /// <summary>
    /// Asked for a type provider every time a context is built.
    /// </summary>
    IDbTypeProviderFactory DbTypeProviderFactory { get; }

    /// <summary>
    /// VxProjectProvider passes this through unchanged as its own CanHandle.
    /// </summary>
    bool CanHandle(IDatabaseAddress databaseAddress);

    Task<ConnectionTestResult> TestConnectionAsync(IDatabaseAddress databaseAddress);

    /// <summary>
    /// Options whose table creation adds the temporary model's columns.
    /// </summary>
    DbContextOptionsBuilder<TContext> GetTemporaryContextOptions<TContext>(TemporaryDatabaseModel databaseModel) where TContext : DbContext;
}
