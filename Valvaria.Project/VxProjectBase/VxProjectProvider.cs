using Valvaria.Merger.Logging;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.EntityFrameworkModel;
using Valvaria.Project.Model;
using Valvaria.Project.Shared;
using Valvaria.Project.VxProjectBase.Common;

namespace Valvaria.Project.VxProjectBase;

/// <summary>
/// Project provider for the program's own project format, on the database system of the given
/// platform. A project keeps its user and meta tables in one database.
/// </summary>
public class VxProjectProvider(IProjectPlatformProvider platform) : IProjectProvider
{
    public const string UserDatabaseName = "USER";
    public const string MetaDatabaseName = "META";

    public IProjectPlatformProvider Platform { get; } = platform;

    public string Name => Platform.Name;

    public IBulkCopy BulkCopy => Platform.BulkCopy;

    public IRecordCountProvider RecordCountProvider => Platform.RecordCountProvider;

    public bool CanHandle(IDatabaseAddress databaseAddress) => Platform.CanHandle(databaseAddress);

    public Task<ConnectionTestResult> TestConnectionAsync(IDatabaseAddress databaseAddress) =>
        Platform.TestConnectionAsync(databaseAddress);

    public IValvariaProject Load(IDatabaseAddress userDatabaseAddress, IDatabaseAddress metaDatabaseAddress) =>
        Open(userDatabaseAddress, metaDatabaseAddress, null);

    /// <summary>
    /// The tables are created first. Loading then reads the user model from this address and the
    /// meta model from its meta path.
    /// </summary>
    public IValvariaProject Create(IDatabaseAddress databaseAddress, LogContext? logContext)
    {
        Logger.Get<VxProjectProvider>(logContext).Info("Creating project at {0}", databaseAddress.FullName);
        CreateTables(databaseAddress, null);
        return Load(databaseAddress, databaseAddress.GetMetaDatabasePath());
    }

    public IValvariaProject CreateTemporary(IDatabaseAddress databaseAddress, TemporaryDatabaseModel databaseModel, LogContext? logContext)
    {
        Logger.Get<VxProjectProvider>(logContext).Info("Creating temporary project at {0}", databaseAddress.FullName);
        CreateTables(databaseAddress, databaseModel);
        // Opened with the temporary model, so the project is flagged as temporary and its keys
        // drop the order column.
        return Open(databaseAddress, databaseAddress.GetMetaDatabasePath(), databaseModel);
    }

    public void RemoveTemporaryData(IDatabaseAddress databaseAddress, LogContext? logContext)
    {
        Logger.Get<VxProjectProvider>(logContext).Info("Removing temporary data at {0}", databaseAddress.FullName);
        // Only local files and in-memory databases can be removed; any other address throws.
        // File.Delete does not throw for a file that is already gone.
        switch (databaseAddress)
        {
            case LocalDatabaseAddress local:
                File.Delete(local.DatabasePath);
                break;
            case InMemoryDatabaseAddress inMemory:
                inMemory.RemoveConnection();
                break;
            default:
                throw new InvalidOperationException(string.Format(ValvaRiaProjectTranslations.CannotRemoveDatabaseMessage, databaseAddress.FullName));
        }
    }

    /// <summary>
    /// Creates the user and meta tables from the EF model; with a temporary model, through the
    /// platform's temporary table settings.
    /// </summary>
    private void CreateTables(IDatabaseAddress databaseAddress, TemporaryDatabaseModel? temporaryModel)
    {
        var builder = temporaryModel is null ? null : Platform.GetTemporaryContextOptions<ProjectSingleDbContext>(temporaryModel);
        using var connection = Platform.DbConnectionFactory.CreateConnection(databaseAddress);
        using var context = new ProjectSingleDbContext(
            Platform.DbContextOptionsFactory.CreateProjectSingleDbOptions(connection, builder),
            Platform.DbTypeProviderFactory.CreateTypeProvider());
        // EnsureCreated leaves a database that already has tables untouched, so an existing schema
        // is not brought up to date here.
        context.Database.EnsureCreated();
    }

    private VxProject Open(IDatabaseAddress userDatabaseAddress, IDatabaseAddress metaDatabaseAddress, TemporaryDatabaseModel? temporaryModel)
    {
        var tables = Platform.DatabaseTableProviderWrapper;
        var userModel = ReadModel(UserDatabaseName, userDatabaseAddress, tables.UserTableProvider, temporaryModel);
        var metaModel = ReadModel(MetaDatabaseName, metaDatabaseAddress, tables.MetaTableProvider, temporaryModel);
        // The user and meta handlers are built separately, even when both addresses are the same.
        return new VxProject(
            new DatabaseHandler(userDatabaseAddress, userModel, Platform.DbConnectionFactory),
            new DatabaseHandler(metaDatabaseAddress, metaModel, Platform.DbConnectionFactory),
            temporaryModel is not null,
            Platform);
    }

    private DatabaseModel ReadModel(string name, IDatabaseAddress address, ModelProvider.IDatabaseModelTableProvider tableProvider, TemporaryDatabaseModel? temporaryModel)
    {
        // Fails early, naming the file, instead of reading a model from a path where no file
        // exists.
        if (address is LocalDatabaseAddress local && !File.Exists(local.DatabasePath))
        {
            throw new FileNotFoundException(string.Format(ValvaRiaProjectTranslations.DatabaseNotFoundMessage, local.FullName), local.DatabasePath);
        }

        var model = Platform.DatabaseModelProvider.GetModelFromDatabase(name, address, tableProvider);
        if (temporaryModel is not null)
        {
            // The order column only keeps the copies of a row apart in storage; the model keys
            // rows as the project does.
            foreach (var table in model.Tables.Where(t => t.PrimaryKey is not null))
            {
                var key = table.PrimaryKey!;
                // For example, a key (PK, order column) becomes (PK). A key made only of the order
                // column ends up with no columns.
                table.PrimaryKey = new PrimaryKeyModel(key.Name, table, key.Columns.Where(c => c.Name != temporaryModel.OrderColumn).ToList());
            }
        }

        return model;
    }
}
