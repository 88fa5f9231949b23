using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Legacy.WCMETA;
using CalveFen.Data.Model.Legacy.WCUSER;
using Xunit;

namespace CalveFen.Api.DataServices.Tests;

/// <summary>
/// The paged view-item streams of the data service.
/// </summary>
public class DataServiceTests : IDisposable
{
    private readonly TestDatabases _db = new();

    public void Dispose() => _db.Dispose();

    /// <summary>
    /// BatchSize sets how many items one streamed batch holds.
    /// </summary>
    private DataGetViewItemsRequest Request(int batchSize, params string[] propertyNames) => new()
    {
        ProjectDbConnectionInfo = _db.Project,
        ProjectMetaDbConnectionInfo = _db.ProjectMeta,
        PropertyNames = propertyNames,
        BatchSize = batchSize
    };

    [Fact]
    public async Task ProjectEquipment_IsStreamedInBatches_WithoutDeletedRows()
    {
        // Equipment lives in the project meta database. Row D carries a deletion date and must be
        // left out.
        _db.Seed(DataContextCategory.ProjectMeta,
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "A", EQ_Brand = "Acme" },
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "B" },
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "C" },
            new EQUIPMENT { EQ_PK = Guid.NewGuid(), EQ_Key = "D", EQ_Deleted = DateTime.Now });

        var batches = await _db.Get<IApiDataService>().ProjectEquipmentViewItemsAsync(Request(2, "EQ_Brand")).ToListAsync();

        // Three live rows at batch size 2 give two batches (2 + 1). They are indexed from 0, and
        // only the second is marked last.
        Assert.Equal([0L, 1L], batches.Select(b => b.BatchIndex));
        Assert.Equal([false, true], batches.Select(b => b.IsLast));
        var items = batches.SelectMany(b => b.Items).OrderBy(i => i.Name).ToList();
        Assert.Equal(["A", "B", "C"], items.Select(i => i.Name));
        Assert.Equal("Acme", items[0].LegacyEntity.EQ_Brand);
    }

    /// <summary>
    /// Batch size 0 and a large size alike must still yield exactly one batch, empty and marked
    /// last, so a consumer always sees an end.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(3000)]
    public async Task EmptyView_YieldsOneEmptyLastBatch(int batchSize)
    {
        // This view also takes a global meta connection, and the project meta database is passed
        // for it.
        var batch = Assert.Single(await _db.Get<IApiDataService>().GlobalWorkGroupViewItemsAsync(
            new DataGetViewItemsRequest
            {
                ProjectDbConnectionInfo = _db.Project,
                ProjectMetaDbConnectionInfo = _db.ProjectMeta,
                GlobalMetaDbConnectionInfo = _db.ProjectMeta,
                BatchSize = batchSize
            }).ToListAsync());

        Assert.True(batch.IsLast);
        Assert.Empty(batch.Items);
    }

    [Fact]
    public async Task SectionMeasurements_TakeTheirAssetFromTheInspection()
    {
        Guid section = Guid.NewGuid(), inspection = Guid.NewGuid();
        // The measurement holds only its inspection key, so its asset id has to be resolved
        // through the inspection's section.
        _db.Seed(DataContextCategory.Project, new SECINSP { INS_PK = inspection, INS_Section_FK = section });
        _db.Seed(DataContextCategory.Project,
            new SECMES { MES_PK = Guid.NewGuid(), MES_Name = "m1", MES_Type = "TOF", MES_Inspection_FK = inspection });

        var batch = Assert.Single(await _db.Get<IApiDataService>().SectionMeasurementViewItemsAsync(Request(10)).ToListAsync());

        var measurement = Assert.Single(batch.Items);
        Assert.Equal(section, measurement.AssetId);
        // The stored code "TOF" must map to SpiralloToF.
        Assert.Equal(CalveFen.Data.Model.Abstracts.PipelineMeasurementType.SpiralloToF, measurement.Type);
    }
}
