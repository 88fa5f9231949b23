/*
 * Covers the section/node key validator under both merge overloads, and inspection filtering set
 * on a source project. KeyConflictConfiguration gives the target S1 and the source "s1 " with the
 * validator enabled. The overload without a logger throws ValidationException, and the overload
 * with a logger returns null. The filtering tests set source.InspectionsFiltering before building
 * the configuration, then read which SECINSP rows reach the merged project.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidators;
using Valvaria.Project.Connection;
using Valvaria.Project.Model;
using Valvaria.Merger.ProjectInspectionFiltering;

namespace Valvaria.Merger.Tests;

public class ValidationAndFilteringTests : MergeTestBase
{
    private MergerConfiguration KeyConflictConfiguration()
    {
        var target = CreateProject("A", ("S1", Guid.NewGuid()));
        // "s1 " differs from "S1" only in case and a trailing space, yet it must be reported as a
        // conflict.
        var source = CreateProject("B", ("s1 ", Guid.NewGuid()));
        return Configuration(target, [source], MergerTarget.NewProject, "M", new MergerOptions { Validators = [new SectionNodeKeyValidator()] });
    }

    [Fact]
    public async Task KeyConflict_StopsTheValidatingMerge()
    {
        var error = await Assert.ThrowsAsync<ValidationException>(() =>
            Merger.MergeProjectsAsync(KeyConflictConfiguration(), new MergerProgress(), CancellationToken.None));

        Assert.Equal(2, error.ValidationEntities.Count);
    }

    [Fact]
    public async Task KeyConflict_HandedToTheDefaultSolver_DeclinesTheMerge()
    {
        var configuration = KeyConflictConfiguration();

        // Passing a logger selects the overload that hands the conflict to the default solver.
        // That overload returns null instead of throwing.
        var merged = await Merger.MergeProjectsAsync(configuration, new MergerProgress(), Logger.Get<ValidationAndFilteringTests>(configuration.LogContext), CancellationToken.None);

        Assert.Null(merged);
    }

    [Theory]
    [InlineData(InspectionFiltering.Off, new[] { "I1", "I2", "I3" })]
    [InlineData(InspectionFiltering.MostRecent, new[] { "I3" })]
    [InlineData(InspectionFiltering.MostRecentComplete, new[] { "I2" })]
    [InlineData(InspectionFiltering.CompletedAndAbandonedInspections, new[] { "I1", "I2" })]
    public async Task InspectionFiltering_CopiesTheChosenInspections(InspectionFiltering filtering, string[] expected)
    {
        var sectionId = Guid.NewGuid();
        var target = CreateProject("A");
        var source = CreateProject("B", ("S1", sectionId));
        // I1 is from 2020 with control 1, I2 from 2021 with control 2, and I3 from 2022 with
        // control 0. MostRecent keeps the newest, I3. MostRecentComplete keeps I2.
        // CompletedAndAbandoned keeps the rows with control 1 and 2.
        foreach (var (key, date, control) in new[] { ("I1", "2020-01-01 00:00:00", 1), ("I2", "2021-01-01 00:00:00", 2), ("I3", "2022-01-01 00:00:00", 0) })
        {
            Execute(source, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_StartDate, INS_StartTime, INS_Control) VALUES (@id, @sectionId, @key, @date, @date, @control)",
                new { id = Guid.NewGuid(), sectionId, key, date, control });
        }

        // The filter is set on the source project, so it applies to the rows copied from that
        // project.
        source.InspectionsFiltering.InspectionFiltering = filtering;
        var configuration = Configuration(target, [source], MergerTarget.NewProject, "M");

        var merged = await Merger.MergeProjectsAsync(configuration, new MergerProgress(), Logger.Get<ValidationAndFilteringTests>(configuration.LogContext), CancellationToken.None);

        Assert.Equal(expected, Query<string>(merged, "SELECT INS_Key FROM SECINSP ORDER BY INS_Key"));
    }

    [Fact]
    public async Task MostRecentFiltering_WithStartTimesLaterThanTheStartDates_CopiesTheNewestInspection()
    {
        var sectionId = Guid.NewGuid();
        var target = CreateProject("A");
        var source = CreateProject("B", ("S1", sectionId));
        foreach (var (key, date) in new[] { ("I1", new DateTime(2021, 1, 1)), ("I2", new DateTime(2022, 1, 1)) })
        {
            // Each start time is ten hours after its start date. The newest inspection must still
            // be I2.
            Execute(source, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_StartDate, INS_StartTime, INS_Control) VALUES (@id, @sectionId, @key, @date, @time, 0)",
                new { id = Guid.NewGuid(), sectionId, key, date, time = date.AddHours(10) });
        }

        source.InspectionsFiltering.InspectionFiltering = InspectionFiltering.MostRecent;
        var configuration = Configuration(target, [source], MergerTarget.NewProject, "M");

        var merged = await Merger.MergeProjectsAsync(configuration, new MergerProgress(), Logger.Get<ValidationAndFilteringTests>(configuration.LogContext), CancellationToken.None);

        Assert.Equal(["I2"], Query<string>(merged, "SELECT INS_Key FROM SECINSP ORDER BY INS_Key"));
    }

    [Fact]
    public void QueryBuilder_EmitsSqliteLimitAndParameters()
    {
        // Building for DatabaseType.SQLite must produce the LIMIT 1 form of the most-recent-date
        // query.
        var command = ProjectInspectionFilteringQueryHelper.GetInspectionRecentDateQueryString("SECINSP", false).Build(DatabaseType.SQLite);

        Assert.Equal("SELECT INS_StartDate FROM SECINSP ORDER BY INS_StartDate DESC LIMIT 1", command.Sql.Trim());
    }
}
