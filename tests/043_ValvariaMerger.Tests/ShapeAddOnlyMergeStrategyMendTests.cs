using Valvaria.Merger.Configuration;
using Valvaria.Merger.Geometry.Services;
using Valvaria.Merger.ProjectMerge.Strategies;

namespace Valvaria.Merger.Tests;

public class ShapeAddOnlyMergeStrategyMendTests : MergeTestBase
{
    [Fact]
    public async Task ShapeAddOnly_GivesEachDifferingCopyItsOwnSuffix()
    {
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

        Assert.Equal(["X", "X_1", "X_2"], Query<string>(merged, "SELECT OBJ_AssetNumber FROM SECTION ORDER BY OBJ_AssetNumber"));
    }
}
