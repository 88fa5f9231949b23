using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Merger.ProjectValidationSolving.Solvers;
using Valvaria.Merger.ProjectValidators;
using ConflictItem = Valvaria.Merger.ProjectValidationSolving.Models.ConflictItem;

namespace Valvaria.Merger.Tests;

/// <summary>
/// Resolutions of section key conflicts turned into merge conflicts by the default solver, where
/// one row of the resolution lacks its id or key.
/// </summary>
public class MergeConflictFactoryMendTests : MergeTestBase
{
    private static ConflictItem Item(string project, Guid? id, string? key) =>
        new(new[] { ("ShortName", project), ("OBJ_PK", id?.ToString()), ("OBJ_Key", key) }
            .Where(p => p.Item2 is not null)
            .Select(p => new ConflictProperty { PropertyName = p.Item1, PropertyValue = p.Item2!, IsConflict = p.Item1 == "OBJ_Key" }));

    private IConflict Solve(ResolutionType resolutionType, int selectedItemIndex, params ConflictItem[] items)
    {
        var target = CreateProject("A");
        var source = CreateProject("B");
        var configuration = Configuration(target, [source], MergerTarget.NewProject, "M");
        var resolution = new ValidationResolution
        {
            Conflict = new Conflict { TableName = "SECTION", ConflictItems = [.. items] },
            SelectedItemIndex = selectedItemIndex,
            ResolutionType = resolutionType,
            ConflictSolvingTypes = [SolvingType.SectionNodeKey]
        };

        var result = new DefaultValidationSolver().Solve(new SolvingContext { Configuration = configuration },
            new ValidationResultData(new SectionNodeKeyValidator()), [], [resolution]);

        Assert.True(result.Resolved);
        return Assert.Single(configuration.Options.MergeConflicts);
    }

    [Fact]
    public void SelectedRow_AfterARowWithoutId_IsTheRowTheUserChose()
    {
        var (idA, idB) = (Guid.NewGuid(), Guid.NewGuid());

        var conflict = (MergeConflict)Solve(ResolutionType.SelectSingleItem, 1,
            Item("A.db3", null, "S1"), Item("A.db3", idA, "S1"), Item("B.db3", idB, "S1"));

        Assert.Equal(idA, conflict.SpecificItems[conflict.SelectedItemIndex!.Value].Id);
    }

    [Fact]
    public void AddOnlyKey_SkipsARowWithoutKey()
    {
        var (idA, idB) = (Guid.NewGuid(), Guid.NewGuid());

        var conflict = (KeyConflict)Solve(ResolutionType.AddOnlyKey, 0,
            Item("A.db3", idA, "S1"), Item("B.db3", idB, "S1"), Item("B.db3", Guid.NewGuid(), null));

        Assert.Equal(["S1", "S1"], conflict.SpecificItems.Select(i => i.Key));
    }
}
