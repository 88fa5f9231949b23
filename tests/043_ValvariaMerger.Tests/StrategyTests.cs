/*
 * Exercises the custom merge strategies passed in MergerOptions.CustomMergeStrategies. Most tests
 * go through MergeSectionKeysAsync, which builds projects A and B with one section keyed S1 each
 * and merges them into a new project M. The test chooses the primary keys and strategies, then
 * reads back the live section keys. The coordinate-system and shape tests build their own projects
 * so they can set PROJECT and SECTION columns first.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Geometry.Services;
using Valvaria.Merger.ProjectMerge.Strategies;

namespace Valvaria.Merger.Tests;

public class StrategyTests : MergeTestBase
{
    private async Task<List<string>> MergeSectionKeysAsync(Guid targetId, Guid sourceId, params IMergeStrategy[] strategies)
    {
        var target = CreateProject("A", ("S1", targetId));
        var source = CreateProject("B", ("S1", sourceId));
        var options = new MergerOptions { CustomMergeStrategies = strategies };
        var merged = await Merger.MergeProjectsAsync(Configuration(target, [source], MergerTarget.NewProject, "M", options), new MergerProgress(), CancellationToken.None);
        // Only rows with a null OBJ_Deleted are counted. A strategy that marks a row deleted
        // instead of dropping it therefore shows up as one key.
        return Query<string>(merged, "SELECT OBJ_Key FROM SECTION WHERE OBJ_Deleted IS NULL ORDER BY OBJ_Key");
    }

    [Fact]
    public async Task Default_KeepsOneRowOfAPrimaryKey()
    {
        var id = Guid.NewGuid();
        // Both sections share one primary key and no strategy is given, so only one row survives.
        Assert.Equal(["S1"], await MergeSectionKeysAsync(id, id));
    }

    [Fact]
    public async Task AddOnly_KeepsBothRowsUnderOwnKeys()
    {
        // The primary keys differ but both rows are keyed S1. Add-only keeps both and gives the
        // second one the key S1.1.
        Assert.Equal(["S1", "S1.1"], await MergeSectionKeysAsync(Guid.NewGuid(), Guid.NewGuid(), new AddOnlyMergeStrategy("SECTION", "OBJ_Key")));
    }

    [Fact]
    public async Task Differential_MergesRowsOfOneKey()
    {
        Assert.Equal(["S1"], await MergeSectionKeysAsync(Guid.NewGuid(), Guid.NewGuid(), new DifferentialMergeStrategy("SECTION", "OBJ_Key")));
    }

    [Fact]
    public async Task CoordinateSystem_TakesTheSourcesSystemWhenTheTargetHasNone()
    {
        var target = CreateProject("A");
        var source = CreateProject("B");
        // Only the source has a coordinate system set. The target's stays empty.
        Execute(source, "UPDATE PROJECT SET PRJ_SystemCoordinate = 'EPSG:25832'");
        var options = new MergerOptions { CustomMergeStrategies = [new CoordinateSystemMergeStrategy()] };

        var merged = await Merger.MergeProjectsAsync(Configuration(target, [source], MergerTarget.NewProject, "M", options), new MergerProgress(), CancellationToken.None);

        Assert.Equal("EPSG:25832", Query<string>(merged, "SELECT PRJ_SystemCoordinate FROM PROJECT").Single());
    }

    [Fact]
    public async Task ShapeAddOnly_GivesEachDifferingCopyItsOwnSuffix()
    {
        // Every section gets asset number X, but the lines have lengths 10, 100 and 1000, so no
        // two shapes match.
        var projects = new[] { ("A", "LINESTRING(0 0, 10 0)"), ("B", "LINESTRING(0 0, 100 0)"), ("C", "LINESTRING(0 0, 1000 0)") }
            .Select(p =>
            {
                var project = CreateProject(p.Item1, ("S" + p.Item1, Guid.NewGuid()));
                Execute(project, "UPDATE PROJECT SET PRJ_SystemCoordinate = 'EPSG:25832'");
                Execute(project, "UPDATE SECTION SET OBJ_AssetNumber = 'X', OBJ_Shape = @shape", new { shape = p.Item2 });
                return project;
            }).ToArray();
        var strategy = new ShapeAddOnlyMergeStrategy(new ShapeWKTService(), new ProjectCSPrecisionService(), new ProjectCoordinateSystemService(), "SECTION", "OBJ_Shape", "OBJ_AssetNumber");
        var options = new MergerOptions { CustomMergeStrategies = [strategy] };

        var merged = await Merger.MergeProjectsAsync(Configuration(projects[0], projects[1..], MergerTarget.NewProject, "M", options), new MergerProgress(), CancellationToken.None);

        // One copy keeps X, and the other two get X_1 and X_2.
        Assert.Equal(["X", "X_1", "X_2"], Query<string>(merged, "SELECT OBJ_AssetNumber FROM SECTION ORDER BY OBJ_AssetNumber"));
    }
}
