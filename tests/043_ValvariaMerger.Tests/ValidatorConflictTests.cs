/*
 * Runs one validator at a time through the merger on SQLite projects built inside each test, hands
 * its result to the matching conflict provider, and checks both the validation result and the
 * conflicts that come back. Other tests give DefaultValidationSolver a resolution built by hand
 * and read the single merge conflict it leaves in the configuration options. The rest check how
 * projects are looked up by short name, including from an inspection-length provider reached by
 * reflection. Conflict items are built by Item from short name, id and key, the same property
 * names the providers emit.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Factory;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Merger.ProjectValidationSolving.Services;
using Valvaria.Merger.ProjectValidationSolving.Solvers;
using Valvaria.Merger.ProjectValidators;
using Valvaria.Project;
using ConflictItem = Valvaria.Merger.ProjectValidationSolving.Models.ConflictItem;

namespace Valvaria.Merger.Tests;

/// <summary>
/// Validators run by the merger on SQLite projects, and the conflicts their providers build.
/// </summary>
public class ValidatorConflictTests : MergeTestBase
{
    /// <summary>
    /// Only the one given validator is configured, and Single requires the merger to return exactly
    /// one result set.
    /// </summary>
    private async Task<ValidationResultData> ValidateAsync(IValidator validator, IValvariaProject target, params IValvariaProject[] sources) =>
        (await Merger.ValidateAsync(Configuration(target, sources, MergerTarget.NewProject, "M", new MergerOptions { Validators = [validator] }), new MergerProgress(), false)).Single();

    private void AddNode(IValvariaProject project, Guid id, string key) =>
        Execute(project, "INSERT INTO NODE (OBJ_PK, OBJ_Project_FK, OBJ_Key, OBJ_Type) VALUES (@id, (SELECT PRJ_PK FROM PROJECT), @key, 'NOD')", new { id, key });

    private void AddInspection(IValvariaProject project, Guid id, Guid sectionId) =>
        Execute(project, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key) VALUES (@id, @sectionId, 'I1')", new { id, sectionId });

    /// <summary>
    /// Properties whose value is null are left out, so Item("A.db3", null, "S1") yields only
    /// ShortName and OBJ_Key. Only OBJ_Key is marked as the conflicting property.
    /// </summary>
    private static ConflictItem Item(string project, Guid? id, string? key) =>
        new(new[] { ("ShortName", project), ("OBJ_PK", id?.ToString()), ("OBJ_Key", key) }
            .Where(p => p.Item2 is not null)
            .Select(p => new ConflictProperty { PropertyName = p.Item1, PropertyValue = p.Item2!, IsConflict = p.Item1 == "OBJ_Key" }));

    /// <summary>
    /// A resolution of a section key conflict, turned into a merge conflict by the default solver.
    /// </summary>
    private IConflict Solve(ResolutionType resolutionType, int selectedItemIndex, params ConflictItem[] items)
    {
        // These projects only supply a configuration for the solver; the conflict items name
        // projects by short name alone.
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

        // The solver has to report the resolution as resolved and add exactly one conflict to
        // configuration.Options.MergeConflicts, which is what Solve returns.
        var result = new DefaultValidationSolver().Solve(new SolvingContext { Configuration = configuration },
            new ValidationResultData(new SectionNodeKeyValidator()), [], [resolution]);

        Assert.True(result.Resolved);
        return Assert.Single(configuration.Options.MergeConflicts);
    }

    /// <summary>
    /// Both projects hold section S1 (different rows, or one row copied); the case sets the field
    /// the validator compares apart (conflicting) or alike.
    /// </summary>
    [Theory]
    [InlineData("type", true)]
    [InlineData("type", false)]
    [InlineData("reference", true)]
    [InlineData("reference", false)]
    [InlineData("inspection", true)]
    [InlineData("inspection", false)]
    public async Task Validator_FindsDifferingRows_AndItsProviderBuildsOneConflict(string kind, bool conflicting)
    {
        var (idA, idB) = (Guid.NewGuid(), Guid.NewGuid());
        var target = CreateProject("A", ("S1", idA));
        // For "type" and "reference", the source's S1 reuses idA when the case is not conflicting,
        // so it is a copy of the target row. For "inspection", the two sections always differ,
        // because the clash lies in the inspection ids instead.
        var source = CreateProject("B", ("S1", kind == "inspection" || conflicting ? idB : idA));
        (IValidator validator, IValidationConflictProvider provider) = kind switch
        {
            "type" => ((IValidator)new SectionNodeTypeValidator(), (IValidationConflictProvider)new SectionNodeTypeValidationConflictProvider()),
            "reference" => (new SectionReferenceValidator(), new SectionReferenceValidationConflictProvider()),
            _ => (new SectionNodeInspectionReferenceValidator(), new SectionNodeInspectionReferenceValidationConflictProvider()),
        };
        switch (kind)
        {
            case "type":
                // With "SEC" the source type matches the target's, so the validator should find
                // nothing.
                Execute(source, "UPDATE SECTION SET OBJ_Type = @type", new { type = conflicting ? "LAT" : "SEC" });
                break;
            case "reference":
                // Both projects get a node N1. In the conflicting case the source's N1 has a
                // different id, and its section points at that id.
                var (n1, n2) = (Guid.NewGuid(), Guid.NewGuid());
                AddNode(target, n1, "N1");
                AddNode(source, conflicting ? n2 : n1, "N1");
                Execute(target, "UPDATE SECTION SET OBJ_FromNode_REF = @n1", new { n1 });
                Execute(source, "UPDATE SECTION SET OBJ_FromNode_REF = @n", new { n = conflicting ? n2 : n1 });
                break;
            default:
                // In the conflicting case, one inspection id sits under two different sections,
                // idA and idB; otherwise the source gets a fresh id.
                var inspection = Guid.NewGuid();
                AddInspection(target, inspection, idA);
                AddInspection(source, conflicting ? inspection : Guid.NewGuid(), idB);
                break;
        }

        var result = await ValidateAsync(validator, target, source);
        var configuration = Configuration(target, [source], MergerTarget.NewProject, "M");
        // The provider gets a fresh configuration for the same two projects, and it turns the
        // validation result into conflicts.
        var conflicts = await provider.GetConflictsAsync(configuration, result, null, CancellationToken.None);

        Assert.Equal(conflicting ? ValidationResult.Error : ValidationResult.Valid, result.Result);
        if (conflicting)
        {
            var conflict = Assert.Single(conflicts!).Conflict;
            // The single conflict must hold one item from each project, named by short name with
            // ".db3" appended. Their conflicting property values must differ, giving 2 distinct
            // joined strings.
            Assert.Equal(["A.db3", "B.db3"], conflict.ConflictItems.Select(i => i.Single(p => p.PropertyName == "ShortName").PropertyValue).Order());
            Assert.Equal(2, conflict.ConflictItems.Select(i => string.Join("|", i.Where(p => p.IsConflict).Select(p => p.PropertyValue))).Distinct().Count());
        }
        else
        {
            // When the rows agree, the provider returns null rather than an empty list.
            Assert.Null(conflicts);
        }
    }

    [Theory]
    [InlineData("EPSG:25832", "EPSG:25832", ValidationResult.Valid)]
    [InlineData(null, "EPSG:25832", ValidationResult.Valid)]
    [InlineData("EPSG:25832", "EPSG:4326", ValidationResult.Error)]
    public async Task CoordinateSystemValidator_ComparesTheProjectSystems(string? systemA, string systemB, ValidationResult expected)
    {
        var target = CreateProject("A");
        var source = CreateProject("B");
        // A target with no coordinate system set (null) still counts as valid. A mismatch yields
        // one conflict with two items, one per project.
        Execute(target, "UPDATE PROJECT SET PRJ_SystemCoordinate = @systemA", new { systemA });
        Execute(source, "UPDATE PROJECT SET PRJ_SystemCoordinate = @systemB", new { systemB });

        var result = await ValidateAsync(new ProjectSystemCoordinateValidator(), target, source);
        var conflicts = await new ProjectSystemCoordinateValidationConflictProvider().GetConflictsAsync(Configuration(target, [source], MergerTarget.NewProject, "M"), result, null);

        Assert.Equal(expected, result.Result);
        Assert.Equal(expected == ValidationResult.Error ? 2 : 0, conflicts?.Single().Conflict.ConflictItems.Count ?? 0);
    }

    [Theory]
    [InlineData("9.10", "9.9", ValidationResult.Valid)]
    [InlineData("9.9", "9.10", ValidationResult.Error)]
    [InlineData(null, "9.10", ValidationResult.Valid)]
    public async Task VersionValidator_RefusesSourcesNewerThanTheTarget(string? targetVersion, string sourceVersion, ValidationResult expected)
    {
        var target = CreateProject("A");
        var source = CreateProject("B");
        // A null version gets no USRVER row at all. The cases expect a numeric comparison: a 9.10
        // target accepts a 9.9 source, and a 9.9 target rejects 9.10, although "9.10" sorts before
        // "9.9" as text.
        foreach (var (project, version) in new[] { (target, targetVersion), (source, sourceVersion) }.Where(p => p.Item2 is not null))
        {
            Execute(project, "INSERT INTO USRVER (VER_PK, VER_Version, VER_Date) VALUES (@id, @version, '2024-01-01')", new { id = Guid.NewGuid(), version });
        }

        var result = await ValidateAsync(new ProjectVersionValidator(), target, source);

        Assert.Equal(expected, result.Result);
    }

    [Fact]
    public async Task KeyValidator_ForCopyingDuplicatesIntoAnExistingTarget_ReadsTheSharedTargetKeys()
    {
        var target = CreateProject("A", ("S1", Guid.NewGuid()), ("S2", Guid.NewGuid()));
        // The source key " s1" differs from the target's "S1" only by a leading space and its
        // case. The test expects the validator to report "S1" and "s1" and to leave out S2, which
        // has no match in the source.
        var source = CreateProject("B", (" s1", Guid.NewGuid()));

        var result = await ValidateAsync(new SectionNodeKeyValidator(MergerTarget.ExistingProject, MergerEfficiency.CopyDuplicatedDataOnly), target, source);

        Assert.Equal(["S1", "s1"], result.ValidationEntities.Select(e => (string)e.EntityKey));
    }

    [Fact]
    public async Task KeyProvider_OffersEachClashingRowOnce()
    {
        var (idA, idB) = (Guid.NewGuid(), Guid.NewGuid());
        var target = CreateProject("A", ("S1", idA));
        var source = CreateProject("B", ("S1", idB));
        var result = await ValidateAsync(new SectionNodeKeyValidator(), target, source);

        // The section row of each project should appear once, matched by OBJ_PK against idA and
        // idB.
        var conflicts = await new SectionNodeKeyValidationConflictProvider().GetConflictsAsync(Configuration(target, [source], MergerTarget.NewProject, "M"), result, null, CancellationToken.None);

        var conflict = Assert.Single(conflicts!).Conflict;
        Assert.Equal(new[] { idA, idB }.Select(id => id.ToString()).Order(), conflict.ConflictItems.Select(i => i.Single(p => p.PropertyName == "OBJ_PK").PropertyValue).Order());
    }

    [Fact]
    public void SelectedRow_AfterARowWithoutId_IsTheRowTheUserChose()
    {
        var (idA, idB) = (Guid.NewGuid(), Guid.NewGuid());

        // Index 1 refers to the second input item, which is idA. The first item has no id, so the
        // merge conflict's own index has to point at idA within SpecificItems, whatever position
        // idA lands at there.
        var conflict = (MergeConflict)Solve(ResolutionType.SelectSingleItem, 1,
            Item("A.db3", null, "S1"), Item("A.db3", idA, "S1"), Item("B.db3", idB, "S1"));

        Assert.Equal(idA, conflict.SpecificItems[conflict.SelectedItemIndex!.Value].Id);
    }

    [Fact]
    public void AddOnlyKey_SkipsARowWithoutKey()
    {
        var (idA, idB) = (Guid.NewGuid(), Guid.NewGuid());

        // The third item has no OBJ_Key, so only the two S1 items should become key items.
        var conflict = (KeyConflict)Solve(ResolutionType.AddOnlyKey, 0,
            Item("A.db3", idA, "S1"), Item("B.db3", idB, "S1"), Item("B.db3", Guid.NewGuid(), null));

        Assert.Equal(["S1", "S1"], conflict.SpecificItems.Select(i => i.Key));
    }

    /// <summary>
    /// A source whose short name ("North.db3") is part of the target's ("OldNorth.db3") is found as
    /// itself, not as the earlier target.
    /// </summary>
    [Fact]
    public void ProjectLookup_ByAShortNameContainedInAnEarlierProjects_FindsTheNamedProject()
    {
        // The source's short name "North.db3" is contained in the target's "OldNorth.db3". Order 1
        // and the Same check both require an exact name match, not a substring match.
        var configuration = Configuration(CreateProject("OldNorth"), [CreateProject("North")], MergerTarget.NewProject, "M");
        var item = new ConflictItem { new ConflictProperty { PropertyName = "ShortName", PropertyValue = "North.db3" } };

        Assert.Equal(1, configuration.GetProjectTargetOrder("North.db3"));
        Assert.Same(configuration.SourceProjects[0], new ProjectProviderService().GetItemProject(item, configuration.GetAllProjects()));
    }

    /// <summary>
    /// The inspection length provider finds the project of an item whose name ("a.db3") differs
    /// in case from the project's short name ("A.db3").
    /// </summary>
    [Fact]
    public async Task InspectionLengthProvider_FindsAProjectNamedInAnotherCase()
    {
        var (idA, idB) = (Guid.NewGuid(), Guid.NewGuid());
        var target = CreateProject("A", ("S1", idA));
        var source = CreateProject("B", ("S1", idB));
        // Both inspections share a start time and differ only in length, 20 in the target and 30
        // in the source.
        Execute(target, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_InspectedLength, INS_StartTime) VALUES (@id, @idA, 'I1', 20, '2024-05-01 10:00:00')", new { id = Guid.NewGuid(), idA });
        Execute(source, "INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_InspectedLength, INS_StartTime) VALUES (@id, @idB, 'I1', 30, '2024-05-01 10:00:00')", new { id = Guid.NewGuid(), idB });
        // The provider type is looked up by its full name in the assembly of AutoResolverFactory
        // and created with its parameterless constructor. If that name no longer resolves, GetType
        // returns null and Activator.CreateInstance throws.
        var provider = (IAssetInspectionLengthDataProvider)Activator.CreateInstance(typeof(AutoResolverFactory).Assembly
            .GetType("Worker.MergerWorker.ValidationSolving.AutoResolving.Provider.AssetInspectionLengthDataProvider")!)!;
        var conflict = new ValidationConflict { Conflict = new Conflict { TableName = "SECTION", ConflictItems = [Item("a.db3", idA, "S1"), Item("B.db3", idB, "S1")] } };

        var inspections = await provider.GetRelevantInspectionDataAsync(conflict, [target, source],
            new SolvingContext { Configuration = Configuration(target, [source], MergerTarget.NewProject, "M") }, CancellationToken.None);

        // Both lengths must come back, which shows that the item named "a.db3" was matched to
        // project A.db3 despite the different case.
        Assert.Equal([20d, 30d], inspections.Select(i => i.InspectedLength!.Value).Order());
    }
}
