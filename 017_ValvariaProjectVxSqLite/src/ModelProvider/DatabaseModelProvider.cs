/*
 * Reads the schema of a SQLite database into the project's DatabaseModel. It builds EF Core's
 * SqliteDatabaseModelFactory from a hand-assembled service collection, asks it to scaffold the
 * tables supplied by the table provider, and then hands the scaffolding result to the shared
 * EfCoreScaffoldingModelProvider. ParseSqLiteType is passed along as the callback that turns each
 * column's declared type text into a ColumnDataType.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore.Sqlite.Design.Internal;
using System.Data.Common;
using System;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Diagnostics.Internal;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.EntityFrameworkCore.Scaffolding.Metadata;
using Microsoft.EntityFrameworkCore.Scaffolding;
using Valvaria.Project.Database;
using Valvaria.Project.Shared;
using Microsoft.EntityFrameworkCore.Sqlite.Scaffolding.Internal;
using Valvaria.Project.VxProjectBase.ModelProvider;
using Valvaria.Project.VxProjectBase.Factories;
using Valvaria.Project.Connection;
using Valvaria.Merger.Logging;
using System.Diagnostics;

namespace Valvaria.Project.VxSqLite.ModelProvider;

internal class DatabaseModelProvider(IValvariaDbConnectionFactory connectionFactory) : IDatabaseModelProvider
{
    private readonly IValvariaDbConnectionFactory _connectionFactory = connectionFactory;

    /// <summary>
    /// Converter shared by every GetModelFromDatabase call on this instance; it receives
    /// ParseSqLiteType for column types.
    /// </summary>
    private Valvaria.Project.VxProjectBase.ModelProvider.EfCoreScaffoldingModelProvider _efCoreScaffoldingModelProvider = new();

    public Valvaria.Project.Database.DatabaseModel GetModelFromDatabase(string databaseName, IDatabaseAddress databaseAddress, IDatabaseModelTableProvider tableProvider)
    {
        // A new service provider and factory are built on every call; nothing is cached between
        // reads.
        var databaseModelFactory = CreateSqliteDatabaseModelFactory();
        using var connection = _connectionFactory.CreateConnection(databaseAddress);
        // A null table provider yields an empty table list, and EF Core scaffolding treats an
        // empty list as no filter, so every table is read. The schema list is always empty.
        var tables = tableProvider?.GetTables(databaseAddress) ?? [];
        var options = new DatabaseModelFactoryOptions(tables, []);
        Microsoft.EntityFrameworkCore.Scaffolding.Metadata.DatabaseModel scaffoldingModel = databaseModelFactory.Create(connection, options);

        return _efCoreScaffoldingModelProvider.ToValvariaDatabaseModel(databaseName, scaffoldingModel, ParseSqLiteType);
    }

    /// <summary>
    /// Drops any size suffix and lowercases the result before matching, so "NVARCHAR(50)" becomes
    /// "nvarchar" and maps to Nvarchar, and "decimal(18, 2)" maps to Decimal. Nothing is trimmed,
    /// so "INT (10)" becomes "int " and throws, as does an empty or unlisted type such as
    /// "varchar". Both text and ntext map to Nvarchar.
    /// </summary>
    private ColumnDataType ParseSqLiteType(string type)
    {
        var sizeStartIndex = type.IndexOf('(');

        if(sizeStartIndex != -1)
        {
            type = type.Substring(0, sizeStartIndex);
        }

        type = type.ToLowerInvariant();

        switch (type)
        {
            case "integer":
            case "int":
                return ColumnDataType.Int;

            case "bigint":
                return ColumnDataType.Bigint;

            case "bit":
                return ColumnDataType.Bit;

            case "nvarchar":
                return ColumnDataType.Nvarchar;

            case "datetime":
                return ColumnDataType.Datetime;

            case "uniqueidentifier":
                return ColumnDataType.Uniqueidentifier;

            case "binary":
            case "blob":
            case "varbinary":
            case "image":
                return ColumnDataType.Varbinary;

            case "numeric":
            case "decimal":
                return ColumnDataType.Decimal;
            case "text":
            case "ntext":
                return ColumnDataType.Nvarchar;
            default:
                throw new ArgumentException("Failed to parse SQLite type: " + type);
        }
    }


    /// <summary>
    /// Registers the core EF Core services that SqliteDesignTimeServices relies on but does not add
    /// itself, including logging and diagnostics. The design-time services then supply the SQLite
    /// scaffolding pieces, and the resolved IDatabaseModelFactory is cast to its concrete SQLite
    /// type.
    /// </summary>
    private SqliteDatabaseModelFactory CreateSqliteDatabaseModelFactory()
    {
        var services = new ServiceCollection();

        services.AddSingleton<TypeMappingSourceDependencies>();
        services.AddSingleton<RelationalTypeMappingSourceDependencies>();
        services.AddSingleton<ValueConverterSelectorDependencies>();
        var listener = new DiagnosticListener("Microsoft.EntityFrameworkCore");
        services.AddSingleton<DiagnosticSource>(listener);
        services.AddSingleton<ILoggingOptions, LoggingOptions>();
        services.AddSingleton(typeof(IDiagnosticsLogger<>), typeof(DiagnosticsLogger<>));
        services.AddSingleton<IValueConverterSelector, ValueConverterSelector>();
        var loggerFactory = new LoggerFactory();
        services.AddSingleton<ILoggerFactory>(loggerFactory);
        services.AddSingleton<IDbContextLogger, DbContextLogger>();

        new SqliteDesignTimeServices().ConfigureDesignTimeServices(services);

        var serviceProvider = services.BuildServiceProvider();

        var databaseModelFactory = (SqliteDatabaseModelFactory)serviceProvider.GetRequiredService<IDatabaseModelFactory>();

        return databaseModelFactory;
    }
}
