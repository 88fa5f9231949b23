using CalveFen.Api.FeatureInterfaces.Data;
using CalveFen.Api.FeatureInterfaces.Data.Repositories;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Legacy.WCUSER;
using Xunit;

namespace CalveFen.Api.DataServices.Tests;

/// <summary>
/// Measurement create/update/delete/restore and the latest observation video, on the project database.
/// </summary>
public class RepositoryServicesTests : IDisposable
{
    private readonly TestDatabases _db = new();
    /// <summary>
    /// One section with two inspections. The 2024 one is the latest, and both new measurements and
    /// the video lookup must use it.
    /// </summary>
    private readonly Guid _section = Guid.NewGuid();
    private readonly Guid _oldInspection = Guid.NewGuid();
    private readonly Guid _latestInspection = Guid.NewGuid();

    public RepositoryServicesTests()
    {
        _db.Seed(DataContextCategory.Project,
            new SECINSP { INS_PK = _oldInspection, INS_Section_FK = _section, INS_StartDate = new DateTime(2020, 1, 1) },
            new SECINSP { INS_PK = _latestInspection, INS_Section_FK = _section, INS_StartDate = new DateTime(2024, 1, 1) });
    }

    public void Dispose() => _db.Dispose();

    [Fact]
    public async Task Measurement_IsCreatedUpdatedDeletedAndRestored()
    {
        var service = _db.Get<IApiSectionRepositoryService>();

        // Create hands back a measurement with a new id but stores nothing. The view stays empty
        // until the first update.
        var created = await service.CreateNewMeasurementAsync(new CreateMeasurementRequest
        {
            ProjectDbConnectionInfo = _db.Project, ProjectMetaDbConnectionInfo = _db.ProjectMeta,
            SectionId = _section, Type = PipelineMeasurementType.Spirallo
        });
        var measurement = created.Measurement;
        Assert.NotEqual(Guid.Empty, measurement.Id);
        Assert.Empty(await ReadMeasurementsAsync());

        measurement.Name = "spiral 1";
        // The first update stores the measurement under the section's latest inspection, with
        // Spirallo written as "SPIR".
        var updated = await service.UpdateMeasurementAsync(new UpdateMeasurementRequest
        {
            ProjectDbConnectionInfo = _db.Project, ProjectMetaDbConnectionInfo = _db.ProjectMeta, Measurement = measurement
        });
        Assert.True(updated.ApiCall.IsSuccess);
        var stored = Assert.Single(await ReadMeasurementsAsync());
        Assert.Equal(("spiral 1", "SPIR", _latestInspection, _section), (stored.Name, stored.TypeCode, stored.InspectionId, stored.AssetId));

        // Delete hides the row from the view without removing it for good. Restore brings back the
        // same id.
        var deleted = await service.DeleteMeasurementAsync(new DeleteMeasurementRequest
        {
            ProjectDbConnectionInfo = _db.Project, ProjectMetaDbConnectionInfo = _db.ProjectMeta, MeasurementId = measurement.Id
        });
        Assert.True(deleted.ApiCall.IsSuccess);
        Assert.Empty(await ReadMeasurementsAsync());

        var restored = await service.RestoreMeasurementAsync(new RestoreMeasurementRequest
        {
            ProjectDbConnectionInfo = _db.Project, ProjectMetaDbConnectionInfo = _db.ProjectMeta, MeasurementId = measurement.Id
        });
        Assert.True(restored.ApiCall.IsSuccess);
        Assert.Single(await ReadMeasurementsAsync());
    }

    [Fact]
    public async Task UpdatingAMeasurementReadFromTheView_KeepsItsOtherColumns()
    {
        Guid id = Guid.NewGuid();
        // MES_Method is set only in the stored row. An update built from the view item must not
        // clear it.
        _db.Seed(DataContextCategory.Project,
            new SECMES { MES_PK = id, MES_Inspection_FK = _latestInspection, MES_Type = "SPIR", MES_Name = "spiral 1", MES_Method = "forward" });
        var measurement = Assert.Single(await ReadMeasurementsAsync());

        measurement.Name = "spiral 2";
        var updated = await _db.Get<IApiSectionRepositoryService>().UpdateMeasurementAsync(new UpdateMeasurementRequest
        {
            ProjectDbConnectionInfo = _db.Project, ProjectMetaDbConnectionInfo = _db.ProjectMeta, Measurement = measurement
        });

        Assert.True(updated.ApiCall.IsSuccess);
        // The database file is read directly to see MES_Method, which the view item has no
        // property for.
        using var connection = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(_db.Folder, "project.db"));
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT MES_Name, MES_Method FROM SECMES";
        using var reader = command.ExecuteReader();
        Assert.True(reader.Read());
        Assert.Equal(("spiral 2", "forward"), (reader.GetString(0), reader.IsDBNull(1) ? null : reader.GetString(1)));
    }

    [Fact]
    public async Task DeletingAnUnknownMeasurement_ReportsNotFound()
    {
        // An unknown id gives a failed call with a fixed message, not an exception.
        var response = await _db.Get<IApiSectionRepositoryService>().DeleteMeasurementAsync(new DeleteMeasurementRequest
        {
            ProjectDbConnectionInfo = _db.Project, ProjectMetaDbConnectionInfo = _db.ProjectMeta, MeasurementId = Guid.NewGuid()
        });

        Assert.False(response.ApiCall.IsSuccess);
        Assert.Equal("Measurement not found.", response.ApiCall.Message);
    }

    [Fact]
    public async Task LatestObservationVideo_OfASection_IsTheFirstVideoOfItsLatestInspection()
    {
        Guid first = Guid.NewGuid(), second = Guid.NewGuid(), video = Guid.NewGuid();
        // The old inspection's observation must be ignored. In the latest one, sort order 1 is
        // seeded after sort order 2, so insertion order cannot decide which comes first.
        _db.Seed(DataContextCategory.Project,
            new SECOBS { OBS_PK = Guid.NewGuid(), OBS_Inspection_FK = _oldInspection, OBS_SortOrder = 0 },
            new SECOBS { OBS_PK = second, OBS_Inspection_FK = _latestInspection, OBS_SortOrder = 2, OBS_Distance = 12.5m },
            new SECOBS { OBS_PK = first, OBS_Inspection_FK = _latestInspection, OBS_SortOrder = 1 });
        _db.Seed(DataContextCategory.Project,
            new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = first, OMM_Type = "PIC", OMM_Key = "p", OMM_FileName = "a.jpg" },
            new SECOBSMM { OMM_PK = video, OMM_Observation_FK = second, OMM_Type = "CLI", OMM_Key = "v", OMM_FilePath = "videos", OMM_FileName = "b.mp4" });
        var service = _db.Get<IApiObservationRepositoryService>();

        var found = await service.GetLatestObservationVideoBySectionAsync(
            new GetLatestObservationVideoBySectionRequest { ProjectDbConnectionInfo = _db.Project, SectionId = _section });
        var missing = await service.GetLatestObservationVideoBySectionAsync(
            new GetLatestObservationVideoBySectionRequest { ProjectDbConnectionInfo = _db.Project, SectionId = Guid.NewGuid() });

        Assert.True(found.Found);
        // FilePath joins the stored path and file name with the platform separator, and Distance
        // comes from the observation.
        Assert.Equal((second, video, Path.Combine("videos", "b.mp4"), 12.5m), (found.Video.ObservationId, found.Video.MediaId, found.Video.FilePath, found.Video.Distance));
        // An unknown section is still a successful call, just with Found false.
        Assert.True(missing.ApiCall.IsSuccess);
        Assert.False(missing.Found);
    }

    private async Task<List<CalveFen.Data.Model.Project.MasterData.SectionMeasurement>> ReadMeasurementsAsync()
    {
        // Reading through the data service means these tests see what consumers see, deleted rows
        // filtered out.
        var batches = await _db.Get<IApiDataService>().SectionMeasurementViewItemsAsync(new DataGetViewItemsRequest
        {
            ProjectDbConnectionInfo = _db.Project, ProjectMetaDbConnectionInfo = _db.ProjectMeta
        }).ToListAsync();
        return batches.SelectMany(b => b.Items).ToList();
    }
}
