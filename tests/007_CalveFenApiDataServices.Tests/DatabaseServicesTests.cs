using System.Xml.Linq;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Legacy.WCMETA;
using Xunit;

namespace CalveFen.Api.DataServices.Tests;

/// <summary>
/// Generic read, XML export, transactional write and schema listing on the project meta database.
/// </summary>
public class DatabaseServicesTests : IDisposable
{
    private readonly TestDatabases _db = new();

    /// <summary>
    /// Every test starts from three equipment rows: two of type CAM and one of type VEH.
    /// </summary>
    public DatabaseServicesTests()
    {
        _db.Seed(DataContextCategory.ProjectMeta,
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "CAM-1", EQ_Type = "CAM" },
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "CAM-2", EQ_Type = "CAM" },
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "VAN-1", EQ_Type = "VEH" });
    }

    public void Dispose() => _db.Dispose();

    [Fact]
    public async Task Read_WithParameter_ReturnsMatchingRowsInOneLastBatch()
    {
        // The parameter is bound by name. ORDER BY fixes the row order the assertion relies on.
        var request = new DatabaseReadRequest
        {
            Connection = _db.ProjectMeta,
            CommandText = "SELECT EQ_Key FROM EQUIPMENT WHERE EQ_Type = @type ORDER BY EQ_Key",
            Parameters = [new DbQueryParameter { Name = "@type", Value = DbValue.FromObject("CAM") }]
        };

        var batches = await _db.Get<IApiDatabaseReaderService>().ReadAsync(request).ToListAsync();

        // Two rows fit in one batch, and that batch is also the last.
        var batch = Assert.Single(batches);
        Assert.True(batch.IsLast);
        Assert.Equal(["EQ_Key"], batch.FieldNames);
        Assert.Equal(["CAM-1", "CAM-2"], batch.Rows.Select(r => (string)r.Values[0].ToObject()));
    }

    [Fact]
    public async Task ExportToXml_WritesEveryTableWithItsRows()
    {
        var xmlFile = Path.Combine(_db.Folder, "meta.xml");

        var response = await _db.Get<IApiDatabaseReaderService>().ExportToXmlAsync(
            new DatabaseExportToXmlRequest { Connection = _db.ProjectMeta, XmlFilePath = xmlFile });

        Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
        // the three equipment rows plus the version row that the create job writes
        Assert.Equal(4, response.RowsExported);
        // The XML holds one element per row, named after its table.
        Assert.Equal(3, XDocument.Load(xmlFile).Root!.Elements("EQUIPMENT").Count());
        // Tables with no rows are exported too, which is why over 30 tables come out against 4
        // rows.
        Assert.True(response.TablesExported > 30);
    }

    [Fact]
    public async Task Write_CommitsAllStatementsTogether()
    {
        var response = await _db.Get<IApiDatabaseWriterService>().WriteAsync(new DatabaseWriteRequest
        {
            Connection = _db.ProjectMeta,
            Statements = ["UPDATE EQUIPMENT SET EQ_Display = 'camera' WHERE EQ_Type = 'CAM'", "DELETE FROM EQUIPMENT WHERE EQ_Type = 'VEH'"]
        });

        Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
        // Counts come per statement, in order: two CAM rows updated, then one VEH row deleted, for
        // 3 in total.
        Assert.Equal([2, 1], response.AffectedRowCounts);
        Assert.Equal(3, response.TotalAffectedRows);
        Assert.Equal(2L, await CountAsync("SELECT COUNT(*) FROM EQUIPMENT WHERE EQ_Display = 'camera'"));
    }

    [Fact]
    public async Task Write_FailingStatement_RollsBackTheEarlierOnes()
    {
        // The first statement succeeds on its own and the second fails. The delete must be undone,
        // leaving all three rows.
        var response = await _db.Get<IApiDatabaseWriterService>().WriteAsync(new DatabaseWriteRequest
        {
            Connection = _db.ProjectMeta,
            Statements = ["DELETE FROM EQUIPMENT", "UPDATE NO_SUCH_TABLE SET X = 1"]
        });

        Assert.False(response.ApiCall.IsSuccess);
        // The database error text is passed through in the message.
        Assert.Contains("NO_SUCH_TABLE", response.ApiCall.Message);
        Assert.Equal(3L, await CountAsync("SELECT COUNT(*) FROM EQUIPMENT"));
    }

    [Fact]
    public async Task Schema_ListsTablesWithColumnsInOrder()
    {
        var response = await _db.Get<IApiDatabaseSchemaService>().GetSchemaAsync(
            new DatabaseSchemaRequest { Connection = _db.ProjectMeta });

        Assert.True(response.ApiCall.IsSuccess);
        // Columns come in table definition order, EQ_PK first.
        Assert.Equal(["EQ_PK", "EQ_Brand"], response.Tables["EQUIPMENT"].Take(2));
        Assert.Contains("WORKGROUP", response.Tables.Keys);
        // SQLite's own internal tables must not be listed.
        Assert.DoesNotContain(response.Tables.Keys, t => t.StartsWith("sqlite_"));
    }

    private async Task<long> CountAsync(string sql)
    {
        var batches = await _db.Get<IApiDatabaseReaderService>()
            .ReadAsync(new DatabaseReadRequest { Connection = _db.ProjectMeta, CommandText = sql }).ToListAsync();
        // COUNT(*) comes back as a 64-bit integer, so it is unboxed as long.
        return (long)batches[0].Rows[0].Values[0].ToObject();
    }
}
