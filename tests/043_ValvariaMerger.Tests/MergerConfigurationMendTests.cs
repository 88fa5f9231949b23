using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Merger.ProjectValidationSolving.Services;

namespace Valvaria.Merger.Tests;

/// <summary>
/// A source whose short name ("North.db3") is part of the target's ("OldNorth.db3") is found as
/// itself, not as the earlier target.
/// </summary>
public class MergerConfigurationMendTests : MergeTestBase
{
    [Fact]
    public void ProjectLookup_ByAShortNameContainedInAnEarlierProjects_FindsTheNamedProject()
    {
        var configuration = Configuration(CreateProject("OldNorth"), [CreateProject("North")], MergerTarget.NewProject, "M");
        var item = new ConflictItem { new ConflictProperty { PropertyName = "ShortName", PropertyValue = "North.db3" } };

        Assert.Equal(1, configuration.GetProjectTargetOrder("North.db3"));
        Assert.Same(configuration.SourceProjects[0], new ProjectProviderService().GetItemProject(item, configuration.GetAllProjects()));
    }
}
