/*
 * Exercises the database service, resolved from a fresh service collection, against SQLite files
 * in a temporary folder. The tests cover creating a database from a shipped schema, restoring a
 * dropped table, updates that depend on the version, and create failures reported in the response.
 * Each test builds its database through TestDatabases.CreateAsync and checks the result with raw
 * SQL through TestDatabases.Scalar, so the assertions read the file itself. xUnit makes a new
 * class instance for each test, so no two tests share _folder or _service.
 */
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CalveFen.Api.LegacyServices.Tests;

public class DatabaseServiceTests
{
    /// <summary>
    /// CreateTempSubdirectory makes a new, uniquely named folder on each call, so tests that all
    /// use the file name Project.db3 never meet a file left by another test.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("vx-db-").FullName;
    /// <summary>
    /// The container holds only logging and the legacy API registrations, so these tests also check
    /// that those registrations are enough to build the service.
    /// </summary>
    private readonly IApiDatabaseService _service = new ServiceCollection().AddLogging()
        .AddValvaRiaLegacyApiServices().BuildServiceProvider().GetRequiredService<IApiDatabaseService>();

    [Fact]
    public async Task Create_BuildsAllTablesIndexesAndTheFirstVersionRow()
    {
        var info = await TestDatabases.CreateAsync(_service, _folder, "Project.db3", TestDatabases.ProjectSchema);

        // These counts pin how many tables and IX_-prefixed indexes the project schema produces;
        // any schema change that adds or removes one of them breaks this line.
        Assert.Equal(79L, TestDatabases.Scalar(info, "SELECT COUNT(*) FROM sqlite_master WHERE type='table'"));
        Assert.Equal(72L, TestDatabases.Scalar(info, "SELECT COUNT(*) FROM sqlite_master WHERE type='index' AND name LIKE 'IX_%'"));
        // Scalar returns the first column of the first row, so this reads the version row that has
        // a GUID and expects it to hold 1.0.0.0.
        Assert.Equal("1.0.0.0", TestDatabases.Scalar(info, "SELECT VER_Version FROM USRVER WHERE VER_GUID IS NOT NULL"));
    }

    [Fact]
    public async Task UpdateSchema_RestoresWhatTheDatabaseLacks()
    {
        var info = await TestDatabases.CreateAsync(_service, _folder, "Meta.db3", TestDatabases.MetaSchema);
        // Scalar runs any SQL, here a DDL statement whose result is ignored; the dropped table is
        // what UpdateSchemaAsync has to put back.
        TestDatabases.Scalar(info, "DROP TABLE WGEQX");
        var request = new DatabaseUpdateSchemaRequest
        {
            DbConnectionInfo = info, SchemaCsdlFilePath = TestDatabases.Schema(TestDatabases.MetaSchema), UniDataProviderConfig = TestDatabases.Config()
        };

        // The same request is sent twice: the first call must report a change, and the second must
        // find nothing left to add.
        var first = await _service.UpdateSchemaAsync(request);
        var second = await _service.UpdateSchemaAsync(request);

        Assert.True(first.ApiCall.IsSuccess && first.SchemaHasBeenUpdated, first.ApiCall.Message);
        // The count query succeeds only if the table exists again, and the restored table is
        // empty.
        Assert.Equal(0L, TestDatabases.Scalar(info, "SELECT COUNT(*) FROM WGEQX"));
        Assert.True(second.ApiCall.IsSuccess);
        Assert.False(second.SchemaHasBeenUpdated);
    }

    [Theory]
    [InlineData("1.0.0.0", false, 1L)]
    [InlineData("0.9", false, 1L)]
    [InlineData("1.10.0.0", true, 2L)]
    public async Task Update_RunsOnlyForANewerMasterVersion(string master, bool performed, long versionRows)
    {
        var info = await TestDatabases.CreateAsync(_service, _folder, "Project.db3", TestDatabases.ProjectSchema);

        var response = await _service.UpdateAsync(new DatabaseUpdateRequest
        {
            DbConnectionInfo = info, SchemaCsdlFile = TestDatabases.Schema(TestDatabases.ProjectSchema),
            UniDataProviderConfig = TestDatabases.Config(), MasterVersion = master
        });

        Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
        Assert.Equal(performed, response.UpdatePerformed);
        // PreviousVersion is the version found before the call, and it is reported whether or not
        // an update ran.
        Assert.Equal("1.0.0.0", response.PreviousVersion);
        Assert.Equal(versionRows, TestDatabases.Scalar(info, "SELECT COUNT(*) FROM USRVER"));
        // An update keeps the origin GUID of the database.
        Assert.Equal(1L, TestDatabases.Scalar(info, "SELECT COUNT(DISTINCT VER_GUID) FROM USRVER"));
    }

    [Theory]
    [InlineData("existing database")]
    [InlineData("missing schema file")]
    [InlineData("missing folder")]
    public async Task Create_FailsInTheResponse(string problem)
    {
        // The request starts out valid and each case spoils one part of it, so each row tests one
        // cause of failure.
        var request = new DatabaseCreateRequest
        {
            DbConnectionInfo = TestDatabases.Sqlite(_folder, "Project.db3"),
            SchemaCsdlFile = TestDatabases.Schema(TestDatabases.ProjectSchema), UniDataProviderConfig = TestDatabases.Config()
        };
        if (problem == "existing database")
            File.WriteAllText(Path.Combine(_folder, "Project.db3"), "");
        if (problem == "missing schema file")
            request.SchemaCsdlFile = TestDatabases.Schema("Missing.csdl");
        if (problem == "missing folder")
            request.DbConnectionInfo.Datasource = Path.Combine(_folder, "absent");

        var response = await _service.CreateAsync(request);

        // Failures come back in ApiCall, with a message that is not empty, rather than as
        // exceptions.
        Assert.False(response.ApiCall.IsSuccess);
        Assert.False(string.IsNullOrEmpty(response.ApiCall.Message));
        // A null request is the exception to that rule: it throws ArgumentNullException instead of
        // returning a failed response.
        await Assert.ThrowsAsync<ArgumentNullException>(() => _service.CreateAsync(null!));
    }
}
