/*
 * Serves as the SQLite entry point of the project platform. CanHandle claims local ".db3" files
 * and all in-memory addresses. The other members hand out the helpers that work on such databases:
 * record counting, schema reading, bulk copy, size, table access and context options. The
 * connection factory and the options factory are single instances held by the provider and shared
 * by every helper it hands out, while the other properties build a new object on each access.
 * GetTemporaryContextOptions also sets the static model that
 * IntermediateModelMigrationsSqlGenerator reads, then returns options that swap in that generator.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using System.Data.Common;
using System.IO;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.Model;
using Valvaria.Project.Shared;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxProjectBase.Common;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.VxProjectBase.ModelProvider;
using Valvaria.Project.VxProjectBase.TableProvider;
using Valvaria.Project.VxSqLite.ModelProvider;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.VxSqLite;

public class VxSqliteProjectProvider : IProjectPlatformProvider
{
    public static string CanOnlyDeleteLocalDB = "Only local Sqlite database can be deleted";

    private ILogger? _logger;

    private readonly IValvariaDbConnectionFactory _connectionFactory = new DbConnectionFactory();
    private readonly IDbContextOptionsFactory _dbContextOptionsFactory = new SqLiteOptionsFactory();

    public string Name
    {
        get { return "VxSqLite"; }
    }

    public IRecordCountProvider RecordCountProvider
    {
        get
        {
            // Lists tables and views from both the main and temp schemas, skipping SQLite's
            // internal "sqlite_" objects. ORDER BY 1 sorts the combined result by name.
            const string TableListSql = @"SELECT name FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite_%' 
                  UNION ALL SELECT name FROM sqlite_temp_master  WHERE type IN ('table','view') ORDER BY 1;";
            const string RecordCountSqlTemplate = @"SELECT COUNT(*) FROM {0}";
            // The object type is inserted as text into the quoted literal, and only rows of the
            // SECTION table are counted.
            const string RecordCountFromSectionSqlTemplate = @"SELECT COUNT(*) FROM [SECTION] WHERE OBJ_Type = '{0}'";
            return new RecordCountProvider(_connectionFactory, TableListSql, RecordCountSqlTemplate, RecordCountFromSectionSqlTemplate);
        }
    }

    public IDatabaseModelProvider DatabaseModelProvider
    {
        get
        {
            return new VxSqLite.ModelProvider.DatabaseModelProvider(_connectionFactory);
        }
    }

    public IDatabaseSizeProvider DatabaseSizeProvider
    {
        get
        {
            return new FileDatabaseSizeProvider();
        }
    }

    public IValvariaDbConnectionFactory DbConnectionFactory
    {
        get
        {
            return _connectionFactory;
        }
    }

    public IBulkCopy BulkCopy
    {
        get
        {
            return new BulkCopy();
        }
    }

    public DatabaseType DatabaseType
    {
        get { return DatabaseType.Sql2008; }
    }

    public IDbContextOptionsFactory DbContextOptionsFactory
    {
        get
        {
            return _dbContextOptionsFactory;
        }
    }

    public IDatabaseTableProviderWrapper DatabaseTableProviderWrapper
    {
        get
        {
            return new DatabaseTableProviderWrapper(_connectionFactory, _dbContextOptionsFactory, DbTypeProviderFactory);
        }
    }

    public IDbTypeProviderFactory DbTypeProviderFactory
    {
        get { return new SqliteTypeProviderFactory(); }
    }

    public bool CanHandle(IDatabaseAddress databaseAddress)
    {
        if (databaseAddress is LocalDatabaseAddress localDatabaseAddress)
        {
            // GetExtension keeps the dot, and the comparison is ordinal and case-sensitive, so
            // "data.db3" is handled but "data.DB3" is not.
            return string.Equals(Path.GetExtension(localDatabaseAddress.DatabasePath), ".db3");
        }
        else if (databaseAddress is InMemoryDatabaseAddress)
        {
            return true;
        }

        return false;
    }

    public Task<ConnectionTestResult> TestConnectionAsync(IDatabaseAddress databaseAddress)
    {
        // Reports success without opening any connection, whatever the address.
        return Task.FromResult(ConnectionTestResult.Success);
    }

    public DbContextOptionsBuilder<TContext> GetTemporaryContextOptions<TContext>(TemporaryDatabaseModel databaseModel) where TContext : DbContext
    {
        // Because the model is static, the most recent call applies to every generator instance,
        // so migrations for a context must run before another call replaces the model.
        IntermediateModelMigrationsSqlGenerator.DatabaseModel = databaseModel;

        var options = new DbContextOptionsBuilder<TContext>();
        options.ReplaceService<IMigrationsSqlGenerator, IntermediateModelMigrationsSqlGenerator>();
        return options;
    }
}
