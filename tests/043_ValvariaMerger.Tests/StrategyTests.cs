using Valvaria.Merger.Configuration;

namespace Valvaria.Merger.Tests;

public class StrategyTests : MergeTestBase
{
    private async Task<List<string>> MergeSectionKeysAsync(Guid targetId, Guid sourceId, params IMergeStrategy[] strategies)
    {
        var target = CreateProject("A", ("S1", targetId));
        var source = CreateProject("B", ("S1", sourceId));
        var options = new MergerOptions { CustomMergeStrategies = strategies };
        var merged = await Merger.MergeProjectsAsync(Configuration(target, [source], MergerTarget.NewProject, "M", options), new MergerProgress(), CancellationToken.None);
        return Query<string>(merged, "SELECT OBJ_Key FROM SECTION WHERE OBJ_Deleted IS NULL ORDER BY OBJ_Key");
    }

    [Fact]
    public async Task Default_KeepsOneRowOfAPrimaryKey()
    {
        var id = Guid.NewGuid();
        Assert.Equal(["S1"], await MergeSectionKeysAsync(id, id));
    }

    [Fact]
    public async Task AddOnly_KeepsBothRowsUnderOwnKeys()
    {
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
        Execute(source, "UPDATE PROJECT SET PRJ_SystemCoordinate = 'EPSG:25832'");
        var options = new MergerOptions { CustomMergeStrategies = [new CoordinateSystemMergeStrategy()] };

        var merged = await Merger.MergeProjectsAsync(Configuration(target, [source], MergerTarget.NewProject, "M", options), new MergerProgress(), CancellationToken.None);

        Assert.Equal("EPSG:25832", Query<string>(merged, "SELECT PRJ_SystemCoordinate FROM PROJECT").Single());
    }
}
