using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project.Model;

namespace Valvaria.Merger.Tests;

public class ProjectInspectionFilteringHelperMendTests : MergeTestBase
{
    /// <summary>
    /// The start time holds the hour of the inspection, later than its midnight start date; the
    /// most recent start date still decides which inspections are copied.
    /// </summary>
    [Fact]
    public async Task MostRecentFiltering_WithStartTimesLaterThanTheStartDates_CopiesTheNewestInspection()
    {
        var sectionId = Guid.NewGuid();
        var target = CreateProject("A");
        var source = CreateProject("B", ("S1", sectionId));
        foreach (var (key, date) in new[] { ("I1", new DateTime(2021, 1, 1)), ("I2", new DateTime(2022, 1, 1)) })
        {
            Execute(source, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_StartDate, INS_StartTime, INS_Control) VALUES (@id, @sectionId, @key, @date, @time, 0)",
                new { id = Guid.NewGuid(), sectionId, key, date, time = date.AddHours(10) });
        }

        source.InspectionsFiltering.InspectionFiltering = InspectionFiltering.MostRecent;
        var configuration = Configuration(target, [source], MergerTarget.NewProject, "M");

        var merged = await Merger.MergeProjectsAsync(configuration, new MergerProgress(), Logger.Get<ProjectInspectionFilteringHelperMendTests>(configuration.LogContext), CancellationToken.None);

        Assert.Equal(["I2"], Query<string>(merged, "SELECT INS_Key FROM SECINSP ORDER BY INS_Key"));
    }
}
