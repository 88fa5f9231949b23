using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Api.LegacyServices;
using CalveFen.Data.DataProvider.Legacy;
using CalveFen.Data.DataProvider.Legacy.Model;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Interfaces;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Legacy = CalveFen.Api.LegacyServices.Tests;

namespace CalveFen.Api.DataServices.Tests;

/// <summary>
/// A fresh project (WCUSER) and project meta (WCMETA) SQLite database in a temp folder, created through
/// the DatabaseService create job (011) from the shipped schemas, plus the services as the server joins them.
/// </summary>
public sealed class TestDatabases : IDisposable
{
    public string Folder { get; } = Directory.CreateTempSubdirectory("dataservices-").FullName;

    public ServiceProvider Services { get; }

    public DataConnectionInfo Project { get; }

    public DataConnectionInfo ProjectMeta { get; }

    public TestDatabases()
    {
        Services = new ServiceCollection().AddLogging().AddValvaRiaLegacyApiServices().AddDataApiServices().BuildServiceProvider();
        var create = Get<IApiDatabaseService>();
        Project = Legacy.TestDatabases.CreateAsync(create, Folder, "project.db", Legacy.TestDatabases.ProjectSchema).GetAwaiter().GetResult();
        ProjectMeta = Legacy.TestDatabases.CreateAsync(create, Folder, "meta.db", Legacy.TestDatabases.MetaSchema).GetAwaiter().GetResult();
    }

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    /// <summary>
    /// Adds legacy rows to one of the databases and saves them.
    /// </summary>
    public void Seed<T>(DataContextCategory category, params T[] rows) where T : class, IWCv2DataEntity, new()
    {
        var provider = NewProvider(Folder);
        provider.AddLegacyEntities(rows, category);
        provider.SaveChangesLegacyAsync(category).GetAwaiter().GetResult();
    }

    private static LegacyDataProvider NewProvider(string folder) => new(
        LegacyDataProvider.GetContextOptionsSqlite<WcUserContext>(Path.Combine(folder, "project.db")),
        LegacyDataProvider.GetContextOptionsSqlite<WcMetaContext>(Path.Combine(folder, "meta.db")),
        LegacyDataProvider.GetContextOptionsSqlite<WcMetaContext>(Path.Combine(folder, "meta.db")),
        NullLogger.Instance);

    public void Dispose()
    {
        Services.Dispose();
        SqliteConnection.ClearAllPools();
        Directory.Delete(Folder, true);
    }
}
