using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectValidationSolving.Solvers;
using Valvaria.Merger.ProjectValidators;

namespace Valvaria.Merger.Tests;

public class SectionNodeKeyValidationConflictProviderMendTests : MergeTestBase
{
    [Fact]
    public async Task KeyProvider_OffersEachClashingRowOnce()
    {
        var (idA, idB) = (Guid.NewGuid(), Guid.NewGuid());
        var target = CreateProject("A", ("S1", idA));
        var source = CreateProject("B", ("S1", idB));
        var options = new MergerOptions { Validators = [new SectionNodeKeyValidator()] };
        var result = (await Merger.ValidateAsync(Configuration(target, [source], MergerTarget.NewProject, "M", options), new MergerProgress(), false)).Single();

        var conflicts = await new SectionNodeKeyValidationConflictProvider().GetConflictsAsync(Configuration(target, [source], MergerTarget.NewProject, "M"), result, null, CancellationToken.None);

        var conflict = Assert.Single(conflicts!).Conflict;
        Assert.Equal(new[] { idA, idB }.Select(id => id.ToString()).Order(), conflict.ConflictItems.Select(i => i.Single(p => p.PropertyName == "OBJ_PK").PropertyValue).Order());
    }
}
