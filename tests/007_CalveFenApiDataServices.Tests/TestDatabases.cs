using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Data.DataProvider.Legacy;
using CalveFen.Data.DataProvider.Legacy.Model;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Interfaces;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

namespace CalveFen.Api.DataServices.Tests;

/// <summary>
/// A fresh project (WCUSER) and project meta (WCMETA) SQLite database in a temp folder, plus the
/// services as AddDataApiServices joins them. The databases are created with EnsureCreated from
/// 010's EF model; the DatabaseService create job (011) is to take this over once it builds.
/// </summary>
public sealed class TestDatabases : IDisposable
{
    public string Folder { get; } = Directory.CreateTempSubdirectory("dataservices-").FullName;

    public ServiceProvider Services { get; }

    public DataConnectionInfo Project => Sqlite("project.db");

    public DataConnectionInfo ProjectMeta => Sqlite("meta.db");

    public TestDatabases()
    {
        Services = new ServiceCollection().AddLogging().AddDataApiServices().BuildServiceProvider();

        foreach (var file in new[] { "project.db", "meta.db" })
        {
            File.Copy(Path.Combine(Template.Value, file), Path.Combine(Folder, file));
        }
    }

    /// <summary>
    /// The empty databases are created once and copied for each test.
    /// </summary>
    private static readonly Lazy<string> Template = new(() =>
    {
        var folder = Directory.CreateTempSubdirectory("dataservices-template-").FullName;
        var provider = NewProvider(folder);
        provider._wcProjectContextLazy.Value.Database.EnsureCreated();
        provider._wcProjectMetaContextLazy.Value.Database.EnsureCreated();
        SqliteConnection.ClearAllPools();
        AppDomain.CurrentDomain.ProcessExit += (_, _) => Directory.Delete(folder, true);
        return folder;
    });

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    public DataConnectionInfo Sqlite(string fileName) =>
        new() { DatabaseType = DatabaseType.SQLite, Datasource = Folder, DatabaseName = fileName };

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
