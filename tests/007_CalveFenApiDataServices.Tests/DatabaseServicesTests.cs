/*
 * Tests the project meta database services: generic read, XML export, transactional write and
 * schema listing. xUnit builds a new instance for each test, so the constructor seeds three
 * EQUIPMENT rows into a fresh TestDatabases fixture before every test, and Dispose releases it
 * afterwards. Services come from _db.Get<T>(). One export test bypasses the fixture and uses a
 * DbConnection of its own that attaches a second SQLite file as schema "sales". CountAsync reads
 * write results back through the reader service.
 */
using System.Data;
using System.Data.Common;
using System.Xml.Linq;
using CalveFen.Api.DataServices.DatabaseReader;
using CalveFen.Api.FeatureInterfaces.Database;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.FeatureInterfaces.Types;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Legacy.WCMETA;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace CalveFen.Api.DataServices.Tests;

/// <summary>
/// Generic read, XML export, transactional write and schema listing on the project meta database.
/// </summary>
public class DatabaseServicesTests : IDisposable
{
    private readonly TestDatabases _db = new();

    public DatabaseServicesTests()
    {
        // The tests depend on these exact counts: two CAM rows, one VEH row, three in total.
        _db.Seed(DataContextCategory.ProjectMeta,
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "CAM-1", EQ_Type = "CAM" },
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "CAM-2", EQ_Type = "CAM" },
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "VAN-1", EQ_Type = "VEH" });
    }

    public void Dispose() => _db.Dispose();

    [Fact]
    public async Task Read_WithParameter_ReturnsMatchingRowsInOneLastBatch()
    {
        // The parameter narrows the result to the two CAM rows, and ORDER BY fixes their order, so
        // the assertion can compare CAM-1, CAM-2 as a sequence.
        var request = new DatabaseReadRequest
        {
            Connection = _db.ProjectMeta,
            CommandText = "SELECT EQ_Key FROM EQUIPMENT WHERE EQ_Type = @type ORDER BY EQ_Key",
            Parameters = [new DbQueryParameter { Name = "@type", Value = DbValue.FromObject("CAM") }]
        };

        // ReadAsync yields batches as an async sequence, and ToListAsync gathers all of them so
        // the test can prove there is exactly one.
        var batches = await _db.Get<IApiDatabaseReaderService>().ReadAsync(request).ToListAsync();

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
        // Only EQUIPMENT elements are counted here, so the version row stored in another table is
        // left out: 3 of the 4 exported rows.
        Assert.Equal(3, XDocument.Load(xmlFile).Root!.Elements("EQUIPMENT").Count());
        // At most 4 rows spread over at most two tables, yet more than 30 tables exported: tables
        // without rows are written too.
        Assert.True(response.TablesExported > 30);
    }

    [Fact]
    public async Task ExportToXml_ReadsEachTableFromItsOwnSchema()
    {
        // Both files hold a table ITEM, with 1 row in main and 2 in sales. Reading each from its
        // own schema gives 2 tables and 1 + 2 = 3 rows; reading both from one schema would give 2
        // or 4 rows.
        foreach (var (file, rows) in new[] { ("main.db", 1), ("sales.db", 2) })
        {
            using var db = new SqliteConnection($"Data Source={Path.Combine(_db.Folder, file)}");
            db.Open();
            using var command = db.CreateCommand();
            command.CommandText = "CREATE TABLE ITEM (ID INTEGER);" + string.Concat(Enumerable.Repeat("INSERT INTO ITEM VALUES (1);", rows));
            command.ExecuteNonQuery();
        }
        // The reader is built directly on the two-schema factory. The request below sets no
        // Connection because that factory ignores it.
        var reader = new GenericDatabaseReader(NullLogger<GenericDatabaseReader>.Instance, new TwoSchemaConnectionFactory(_db.Folder));

        var response = await new DatabaseReaderService(NullLogger<DatabaseReaderService>.Instance, reader).ExportToXmlAsync(
            new DatabaseExportToXmlRequest { XmlFilePath = Path.Combine(_db.Folder, "schemas.xml") });

        Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
        Assert.Equal(2, response.TablesExported);
        Assert.Equal(3, response.RowsExported);
    }

    [Fact]
    public async Task Write_CommitsAllStatementsTogether()
    {
        // The update matches the two CAM rows and the delete matches the one VEH row, giving
        // counts [2, 1] and a total of 3.
        var response = await _db.Get<IApiDatabaseWriterService>().WriteAsync(new DatabaseWriteRequest
        {
            Connection = _db.ProjectMeta,
            Statements = ["UPDATE EQUIPMENT SET EQ_Display = 'camera' WHERE EQ_Type = 'CAM'", "DELETE FROM EQUIPMENT WHERE EQ_Type = 'VEH'"]
        });

        Assert.True(response.ApiCall.IsSuccess, response.ApiCall.Message);
        Assert.Equal([2, 1], response.AffectedRowCounts);
        Assert.Equal(3, response.TotalAffectedRows);
        Assert.Equal(2L, await CountAsync("SELECT COUNT(*) FROM EQUIPMENT WHERE EQ_Display = 'camera'"));
    }

    [Fact]
    public async Task Write_FailingStatement_RollsBackTheEarlierOnes()
    {
        // The DELETE succeeds before the second statement fails. The count of 3 afterwards shows
        // that the delete was rolled back with it.
        var response = await _db.Get<IApiDatabaseWriterService>().WriteAsync(new DatabaseWriteRequest
        {
            Connection = _db.ProjectMeta,
            Statements = ["DELETE FROM EQUIPMENT", "UPDATE NO_SUCH_TABLE SET X = 1"]
        });

        Assert.False(response.ApiCall.IsSuccess);
        Assert.Contains("NO_SUCH_TABLE", response.ApiCall.Message);
        Assert.Equal(3L, await CountAsync("SELECT COUNT(*) FROM EQUIPMENT"));
    }

    [Fact]
    public async Task Schema_ListsTablesWithColumnsInOrder()
    {
        var response = await _db.Get<IApiDatabaseSchemaService>().GetSchemaAsync(
            new DatabaseSchemaRequest { Connection = _db.ProjectMeta });

        Assert.True(response.ApiCall.IsSuccess);
        // Take(2) checks that the columns come in table order, EQ_PK first, not just that they are
        // present.
        Assert.Equal(["EQ_PK", "EQ_Brand"], response.Tables["EQUIPMENT"].Take(2));
        Assert.Contains("WORKGROUP", response.Tables.Keys);
        Assert.DoesNotContain(response.Tables.Keys, t => t.StartsWith("sqlite_"));
    }

    /// <summary>
    /// main.db with sales.db attached as schema "sales", both holding a table ITEM, listed with
    /// their schemas as SQL Server lists its tables.
    /// </summary>
    private sealed class TwoSchemaConnectionFactory(string folder) : IDbConnectionFactory
    {
        /// <summary>
        /// The connection info is ignored; each call returns a new connection over the same folder.
        /// </summary>
        public DbConnection Create(DataConnectionInfo connection) => new TwoSchemaConnection(folder);

        public T Create<T>(DataConnectionInfo connection) where T : DbConnection => (T)Create(connection);
    }

    /// <summary>
    /// Every member delegates to one SqliteConnection; only Open and GetSchema add behaviour.
    /// </summary>
    private sealed class TwoSchemaConnection(string folder) : DbConnection
    {
        private readonly SqliteConnection _inner = new($"Data Source={Path.Combine(folder, "main.db")}");

        public override string ConnectionString { get => _inner.ConnectionString; set => _inner.ConnectionString = value; }
        public override string Database => _inner.Database;
        public override string DataSource => _inner.DataSource;
        public override string ServerVersion => _inner.ServerVersion;
        public override ConnectionState State => _inner.State;
        public override void ChangeDatabase(string databaseName) => _inner.ChangeDatabase(databaseName);
        public override void Close() => _inner.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => _inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => _inner.CreateCommand();

        public override void Open()
        {
            _inner.Open();
            using var command = _inner.CreateCommand();
            // ATTACH needs an open connection, so it runs right after _inner.Open(). This makes
            // sales.ITEM reachable beside main.ITEM.
            command.CommandText = $"ATTACH DATABASE '{Path.Combine(folder, "sales.db")}' AS sales";
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the same two rows for any collection name. Both tables are called ITEM, so the
        /// reader must qualify each name with TABLE_SCHEMA to read the right rows.
        /// </summary>
        public override DataTable GetSchema(string collectionName)
        {
            var tables = new DataTable(collectionName);
            tables.Columns.Add("TABLE_SCHEMA");
            tables.Columns.Add("TABLE_NAME");
            tables.Columns.Add("TABLE_TYPE");
            tables.Rows.Add("main", "ITEM", "BASE TABLE");
            tables.Rows.Add("sales", "ITEM", "BASE TABLE");
            return tables;
        }

        protected override void Dispose(bool disposing)
        {
            // The inner connection is released only on the disposing path; the base class is
            // always told.
            if (disposing)
                _inner.Dispose();
            base.Dispose(disposing);
        }
    }

    private async Task<long> CountAsync(string sql)
    {
        var batches = await _db.Get<IApiDatabaseReaderService>()
            .ReadAsync(new DatabaseReadRequest { Connection = _db.ProjectMeta, CommandText = sql }).ToListAsync();
        // Takes the first value of the first row of the first batch. SQLite's COUNT(*) comes back
        // as a 64-bit integer, hence the cast to long.
        return (long)batches[0].Rows[0].Values[0].ToObject();
    }
}
