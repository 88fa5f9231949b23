/*
 * Tests the SQLite project provider end to end against real files in the temporary folder. They
 * cover which addresses it accepts, creating and loading projects, and the table model built from
 * the schema. They also cover record counts, bulk copy between two projects, and temporary
 * in-memory projects.
 */
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;
using Xunit;

namespace Valvaria.Project.VxSqLite.Tests;

public class VxSqliteProjectProviderTests : ProjectTestBase
{
    /// <summary>
    /// The extension check is case-sensitive: only the lower-case ".db3" is accepted, and ".DB3"
    /// and ".sdf" are rejected.
    /// </summary>
    [Theory]
    [InlineData("project.db3", true)]
    [InlineData("project.DB3", false)]
    [InlineData("project.sdf", false)]
    public void CanHandle_LocalFiles_ByExtension(string fileName, bool expected) =>
        Assert.Equal(expected, Platform.CanHandle(Address(fileName)));

    [Fact]
    public void CanHandle_InMemoryYes_RemoteNo()
    {
        // In-memory addresses are accepted, but remote server addresses are not.
        Assert.True(Platform.CanHandle(new InMemoryDatabaseAddress("tmp")));
        Assert.False(Platform.CanHandle(new RemoteDatabaseAddress { ServerName = "srv", DatabaseName = "db" }));
    }

    [Fact]
    public async Task TestConnectionAsync_Succeeds()
    {
        // The file does not exist yet, and the connection test still reports success.
        var result = await Platform.TestConnectionAsync(Address("project.db3"));
        Assert.True(result.IsSuccess);
    }

    [Fact]
    public void Create_BuildsTablesKeysAndForeignKeysFromTheModel()
    {
        var project = Provider.Create(Address("new.db3"), null);

        var user = project.UserDatabase.Model;
        Assert.Equal("USER", user.Name);
        // The expected counts pin the model: 79 user tables and 39 meta tables. Any schema change
        // must update these numbers.
        Assert.Equal(79, user.Tables.Count);
        Assert.Equal(39, project.MetaDatabase.Model.Tables.Count);
        var section = user["SECTION"];
        Assert.Equal("OBJ_PK", Assert.Single(section.PrimaryKey!.Columns).Name);
        Assert.Equal(ColumnDataType.Guid, section["OBJ_PK"].Type);
        Assert.Equal(ColumnDataType.String, section["OBJ_Key"].Type);
        Assert.Contains(section.ForeignKeys, f => f.Column.Name == "OBJ_Project_FK" && f.PrincipalTable.Name == "PROJECT");
        // Foreign keys can be read from both sides: SECTION points at PROJECT, and PROJECT lists
        // SECTION among the tables that reference it.
        Assert.Contains(user["PROJECT"].GetReferencingForeignKeys(null), f => f.Table.Name == "SECTION");
        Assert.False(project.IsTemporary);
    }

    [Fact]
    public async Task Load_OpensByAddress_AndReadsRowsBack()
    {
        var address = Address("open.db3");
        var created = Provider.Create(address, null);
        var projectId = Guid.NewGuid();
        var sectionId = Guid.NewGuid();
        await InsertSectionAsync(created, projectId, sectionId, "S-1");

        // The same address is passed as both arguments; the test reads back through this second
        // instance the rows written through the first.
        var project = Provider.Load(address, address);

        using var connection = project.UserDatabase.CreateConnection();
        await connection.OpenAsync();
        var keys = await project.UserDatabase.QueryAsync<string>(connection,
            "SELECT OBJ_Key FROM SECTION WHERE OBJ_PK = @id", new { id = sectionId });
        Assert.Equal("S-1", Assert.Single(keys));
        // Runs synchronously on the connection already opened; the foreign key stored by
        // InsertSectionAsync comes back as a Guid.
        var projectOfSection = project.UserDatabase.ExecuteScalar<Guid>(connection,
            "SELECT OBJ_Project_FK FROM SECTION WHERE OBJ_Key = @key", new { key = "S-1" });
        Assert.Equal(projectId, projectOfSection);
    }

    [Fact]
    public void Load_MissingFile_Throws() =>
        Assert.Throws<FileNotFoundException>(() => Provider.Load(Address("missing.db3"), Address("missing.db3")));

    /// <summary>
    /// A factory for SQLite rejects an address of another database type with ArgumentException.
    /// </summary>
    [Fact]
    public void ConnectionFactory_AddressOfAnotherPlatform_Throws() =>
        Assert.Throws<ArgumentException>(() => Platform.DbConnectionFactory.CreateConnection(new RemoteDatabaseAddress()));

    [Fact]
    public async Task RecordCountProvider_CountsNonEmptyTablesAndSections()
    {
        var address = Address("count.db3");
        var project = Provider.Create(address, null);
        var projectId = Guid.NewGuid();
        await InsertSectionAsync(project, projectId, Guid.NewGuid(), "A");
        await InsertSectionAsync(project, projectId, Guid.NewGuid(), "B");

        // With true, only non-empty tables are listed: PROJECT with its single row, thanks to
        // INSERT OR IGNORE, and SECTION with 2 rows, so the count is 2.
        var counts = Platform.RecordCountProvider.GetRecordsCount(address, true);

        Assert.Equal(2, counts.Count);
        Assert.Equal(2, counts.Single(c => c.TableName == "SECTION").RecordCount);
        // Both sections were inserted with OBJ_Type 'SEC', so filtering by that type counts 2.
        Assert.Equal(2, Platform.RecordCountProvider.GetSectionRecordsCount(address, "SEC"));
        // With false, empty tables are listed too, which gives more than 100 entries.
        Assert.True(Platform.RecordCountProvider.GetRecordsCount(address, false).Count > 100);
    }

    [Fact]
    public async Task BulkCopy_CopiesRowsBetweenProjects()
    {
        var source = Provider.Create(Address("source.db3"), null);
        var target = Provider.Create(Address("target.db3"), null);
        var projectId = Guid.NewGuid();
        await InsertSectionAsync(source, projectId, Guid.NewGuid(), "A");
        await InsertSectionAsync(source, projectId, Guid.NewGuid(), "B");

        using var sourceConnection = source.UserDatabase.CreateConnection();
        using var targetConnection = target.UserDatabase.CreateConnection();
        await sourceConnection.OpenAsync();
        await targetConnection.OpenAsync();
        // Prepare is called on the target connection before any copy.
        Platform.BulkCopy.Prepare(targetConnection);
        // The column names must follow the same order as the SELECT below, because the reader's
        // fields are matched to them.
        string[] columns = ["OBJ_PK", "OBJ_Project_FK", "OBJ_Key"];
        using (var reader = await source.UserDatabase.ExecuteReaderAsync(sourceConnection, "SELECT OBJ_PK, OBJ_Project_FK, OBJ_Key FROM SECTION"))
        {
            await Platform.BulkCopy.CopyAsync(target.UserDatabase.Model["SECTION"], columns, reader, targetConnection, CancellationToken.None);
        }

        var keys = await target.UserDatabase.QueryAsync<string>(targetConnection,
            "SELECT OBJ_Key FROM SECTION WHERE OBJ_Project_FK = @projectId ORDER BY OBJ_Key", new { projectId });
        // Only the three copied columns are filled in the target; the keys are read back sorted,
        // giving A then B.
        Assert.Equal(["A", "B"], keys);
    }

    [Fact]
    public void CreateTemporary_AddsOrderAndModifiedColumns_KeepsTheModelKey()
    {
        // The two names given here become extra integer columns on the tables of the temporary
        // model, as the asserts on NODE show.
        var temporaryModel = new TemporaryDatabaseModel("TMP_ORDER", "TMP_MODIFIED");

        var project = Provider.CreateTemporary(new InMemoryDatabaseAddress("merge"), temporaryModel, null);

        var node = project.UserDatabase.Model["NODE"];
        Assert.True(project.IsTemporary);
        Assert.Equal(ColumnDataType.Int, node["TMP_ORDER"].Type);
        Assert.Equal(ColumnDataType.Int, node["TMP_MODIFIED"].Type);
        Assert.Equal("OBJ_PK", Assert.Single(node.PrimaryKey!.Columns).Name);
        // The primary key is kept, but NODE carries no foreign keys in the temporary model.
        Assert.Empty(node.ForeignKeys);
    }
}
