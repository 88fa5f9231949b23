/*
 * Checks the plain merge, with no options, into a new project and into an existing one where a
 * source repeats a target row's primary key.
 */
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
        // The new project's single PROJECT row takes the name given as newProject.
        Assert.Equal("M", Query<string>(merged, "SELECT PRJ_Key FROM PROJECT").Single());
    }

    [Fact]
    public async Task MergeIntoExistingProject_TakesASourcesCopyOfATargetRowOnce()
    {
        var id = Guid.NewGuid();
        var target = CreateProject("A", ("S1", id));
        // B holds S1 under the same primary key as A. After the merge S1 must appear once, and A
        // must still have only one PROJECT row despite three projects taking part.
        var source = CreateProject("B", ("S1", id), ("S2", Guid.NewGuid()));
        var other = CreateProject("C", ("S3", Guid.NewGuid()));

        await Merger.MergeProjectsAsync(Configuration(target, [source, other], MergerTarget.ExistingProject, "A"), new MergerProgress(), CancellationToken.None);

        Assert.Equal(["S1", "S2", "S3"], Query<string>(target, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
        Assert.Equal(1, Query<int>(target, "SELECT COUNT(*) FROM PROJECT").Single());
    }
}
