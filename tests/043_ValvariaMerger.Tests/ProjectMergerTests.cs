using Valvaria.Merger.Configuration;

namespace Valvaria.Merger.Tests;

public class ProjectMergerTests : MergeTestBase
{
    [Fact]
    public async Task MergeIntoNewProject_CopiesRowsOfAllProjects()
    {
        var target = CreateProject("A", ("S1", Guid.NewGuid()));
        var source = CreateProject("B", ("S2", Guid.NewGuid()));

        var merged = await Merger.MergeProjectsAsync(Configuration(target, [source], MergerTarget.NewProject, "M"), new MergerProgress(), CancellationToken.None);

        Assert.Equal(["S1", "S2"], Query<string>(merged, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
        Assert.Equal("M", Query<string>(merged, "SELECT PRJ_Key FROM PROJECT").Single());
    }
}
