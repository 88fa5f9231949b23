/*
 * Checks the project service: registering opened projects in the shared ProjectList.json with the
 * database password stored encrypted, marking projects deleted, and initializing a new project's
 * SQLite databases. Each test builds its own provider, but all share one documents root, so each
 * test uses its own repository names and fresh GUIDs to stay apart from the others.
 */
using System.Data.SQLite;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Api.LegacyServices.Tests;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CalveFen.Api.Services.Tests;

public class ProjectServicesTests
{
    private readonly ServiceProvider _provider = ApiServices.Build();
    private IApiProjectService Projects => _provider.GetRequiredService<IApiProjectService>();

    /// <summary>
    /// Every item carries the same recognizable password so the stored file can be searched for it
    /// in plain text.
    /// </summary>
    private static ProjectItem NewItem(Guid id, string repository) => new()
    {
        ProjectId = id, ProjectName = "P-" + repository, Repository = repository,
        DbConnectionInfo = new DataConnectionInfo { DatabaseType = DatabaseType.SqlServer, Datasource = "srv", DatabaseName = "db", UserName = "u", Password = "secret-pw" }
    };

    [Fact]
    public async Task RegisterOpen_StoresTheItemWithAnEncryptedPasswordAndListsItDecrypted()
    {
        var id = Guid.NewGuid();
        Assert.True((await Projects.RegisterProjectOpenAsync(new ProjectRegisterOpenRequest { ProjectItem = NewItem(id, "repo-open") })).ApiCall.IsSuccess);
        // The same project registered a second time counts as a second opening, not a new entry;
        // the item of the other repository must not show in the list.
        await Projects.RegisterProjectOpenAsync(new ProjectRegisterOpenRequest { ProjectItem = NewItem(id, "repo-open") });
        await Projects.RegisterProjectOpenAsync(new ProjectRegisterOpenRequest { ProjectItem = NewItem(Guid.NewGuid(), "repo-other") });

        // The repository filter ignores case: "REPO-OPEN" finds items registered as "repo-open".
        var list = await Projects.GetProjectItemsAsync(new ProjectGetListRequest { Repository = "REPO-OPEN" });

        Assert.DoesNotContain("secret-pw", File.ReadAllText(Path.Combine(ApiServices.Documents, "Common", "Data", "ProjectList.json")));
        var listed = Assert.Single(list.ProjectItems);
        Assert.Equal(id, listed.ProjectId);
        // The list returns the password decrypted although the file holds it encrypted.
        Assert.Equal("secret-pw", listed.DbConnectionInfo.Password);
        Assert.Equal(2, listed.AmountOfTimesOpened);
    }

    [Fact]
    public async Task RegisterDeletion_MarksTheItemDeletedAndHidesItFromTheList()
    {
        var id = Guid.NewGuid();
        await Projects.RegisterProjectOpenAsync(new ProjectRegisterOpenRequest { ProjectItem = NewItem(id, "repo-delete") });

        // Deleting a registered id succeeds; a GUID never registered makes the call fail.
        var deleted = await Projects.RegisterDeletionAsync(new ProjectRegisterDeletionRequest { ProjectIds = [id] });
        var unknown = await Projects.RegisterDeletionAsync(new ProjectRegisterDeletionRequest { ProjectIds = [Guid.NewGuid()] });

        Assert.True(deleted.ApiCall.IsSuccess);
        Assert.False(unknown.ApiCall.IsSuccess);
        Assert.Empty((await Projects.GetProjectItemsAsync(new ProjectGetListRequest { Repository = "repo-delete" })).ProjectItems);
        // Deleted items are kept and only listed on request, with DateDeleted set.
        var all = await Projects.GetProjectItemsAsync(new ProjectGetListRequest { Repository = "repo-delete", IncludeDeleted = true });
        Assert.NotNull(Assert.Single(all.ProjectItems).DateDeleted);
    }

    [Fact]
    public async Task Initialize_WritesTheProjectRowDefaultJobAndCopiesTheDefaultContractor()
    {
        var databases = _provider.GetRequiredService<IApiDatabaseService>();
        // A fresh folder with three empty SQLite databases built from the project and meta
        // schemas: project, project meta and global meta.
        string folder = Directory.CreateTempSubdirectory("vx-prj-").FullName;
        var project = await TestDatabases.CreateAsync(databases, folder, "Project.db3", TestDatabases.ProjectSchema);
        var meta = await TestDatabases.CreateAsync(databases, folder, "Project_Meta.db3", TestDatabases.MetaSchema);
        var globalMeta = await TestDatabases.CreateAsync(databases, folder, "Global_Meta.db3", TestDatabases.MetaSchema);
        // The key is an upper-case hyphenated GUID string, the text form the JOBPX reference is
        // compared against below.
        string contractor = Guid.NewGuid().ToString("D").ToUpperInvariant();
        InsertDefaultContractor(globalMeta, contractor);

        var response = await Projects.InitializeAsync(new ProjectInitializeRequest
        {
            DbConnectionInfo = project, MetaDbConnectionInfo = meta, GlobalMetaDbConnectionInfo = globalMeta,
            ProjectName = "Main street", ProjectPath = folder, OwnerUserName = "tester",
            Standard = new InspectionStandard { Country = "DE", Language = "de" }
        });

        Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
        // The project's name becomes PRJ_Key, the meta database type is stored as SQLITE and one
        // TVI job with key "01" is created.
        Assert.Equal("Main street", TestDatabases.Scalar(project, "SELECT PRJ_Key FROM PROJECT"));
        Assert.Equal("SQLITE", TestDatabases.Scalar(project, "SELECT PRJ_MetaDatabaseType FROM PROJECT"));
        Assert.Equal("01", TestDatabases.Scalar(project, "SELECT JOB_Key FROM JOB WHERE JOB_Type = 'TVI'"));
        // The default contractor is referenced from the job as a participant of type CON.
        Assert.Equal(contractor, TestDatabases.Scalar(project, "SELECT JPX_Participant_REF FROM JOBPX WHERE JPX_Type = 'CON'"));
        // SQLite returns integers as long; the contractor's copy in the project meta database is
        // no longer marked as default.
        Assert.Equal(0L, TestDatabases.Scalar(meta, $"SELECT P_IsDefault FROM PARTICIPANT WHERE P_PK = '{contractor}'"));
        Assert.NotEqual(Guid.Empty, response.ProjectOriginId);
    }

    /// <summary>
    /// A default contractor in the global meta database; the text and binary columns get empty
    /// values because the EF model reads them as required.
    /// </summary>
    private static void InsertDefaultContractor(DataConnectionInfo globalMeta, string contractorPk)
    {
        // The column list comes from the meta schema file, so the insert fills exactly the String
        // and Binary columns it declares; P_Type is left out because the statement sets it.
        string schemaFile = Path.Combine(AppContext.BaseDirectory, "MetaResources", "Schemas", TestDatabases.MetaSchema);
        var columns = TORLATIX.UniDataProvider.UniDbSchema.LoadFromCsdl(schemaFile).Tables.Single(t => t.Name == "PARTICIPANT")
            .Columns.Where(c => c.Type is "String" or "Binary" && c.Name != "P_Type").ToList();
        using var connection = new SQLiteConnection($"Data Source={globalMeta.GetDbFilePath()}");
        connection.Open();
        // For two such columns, one String and one Binary, the statement ends in "VALUES (@pk,
        // 'CON', 1, '', X'')", where X'' is an empty blob.
        using var insert = new SQLiteCommand($"INSERT INTO PARTICIPANT (P_PK, P_Type, P_IsDefault, {string.Join(", ", columns.Select(c => c.Name))}) " +
            $"VALUES (@pk, 'CON', 1{string.Concat(columns.Select(c => c.Type == "String" ? ", ''" : ", X''"))})", connection);
        insert.Parameters.AddWithValue("@pk", contractorPk);
        insert.ExecuteNonQuery();
    }
}
