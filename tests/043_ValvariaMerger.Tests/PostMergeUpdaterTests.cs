/*
 * Runs full merges of two SQLite projects and checks the merged rows after the post-merge actions
 * set in MergerOptions have run. The first test pairs the project id updater with the document
 * reference updater. The second pairs the template validator with the template updater; whether
 * the source template is declared equivalent decides whether the merge throws or completes.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectPostMerge;
using Valvaria.Merger.ProjectValidators;

namespace Valvaria.Merger.Tests;

/// <summary>
/// The post-merge updaters the merger application adds, in merges of two SQLite projects.
/// </summary>
public class PostMergeUpdaterTests : MergeTestBase
{
    [Fact]
    public async Task ProjectIdAndDocumentReferences_GiveTheNewProjectItsOwnIdAndKeepItsDocuments()
    {
        var target = CreateProject("A", ("S1", Guid.NewGuid()));
        var source = CreateProject("B", ("S2", Guid.NewGuid()));
        var formerIds = new List<Guid>();
        foreach (var project in new[] { target, source })
        {
            // Each input project's own PRJ_PK is recorded, so the test can show the merged
            // project's key is new.
            formerIds.Add(Query<Guid>(project, "SELECT PRJ_PK FROM PROJECT").Single());
            // Each document row points at its own project's key through the subquery. Both should
            // end up pointing at the merged project's key.
            Execute(project, "INSERT INTO DOCU (DOC_PK, DOC_Record_REF) VALUES (@id, (SELECT PRJ_PK FROM PROJECT))", new { id = Guid.NewGuid() });
        }

        var options = new MergerOptions { PostMergeActions = [new ProjectIdUpdater(), new ProjectDocumentReferenceUpdater()] };
        var merged = await Merger.MergeProjectsAsync(Configuration(target, [source], MergerTarget.NewProject, "M", options), new MergerProgress(), CancellationToken.None);

        var projectId = Query<Guid>(merged, "SELECT PRJ_PK FROM PROJECT").Single();
        Assert.DoesNotContain(projectId, formerIds);
        // Sections from both projects must all carry the one new project key.
        Assert.Equal([projectId], Query<Guid>(merged, "SELECT DISTINCT OBJ_Project_FK FROM SECTION"));
        Assert.Equal([projectId, projectId], Query<Guid>(merged, "SELECT DOC_Record_REF FROM DOCU"));
    }

    /// <summary>
    /// A source job on another template passes validation only when that template is declared
    /// equivalent to the target's, and then takes the target's template.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public async Task Template_EquivalentTemplatesPassValidationAndAreReplacedByTheTargets(bool declared)
    {
        var target = CreateProject("A");
        var source = CreateProject("B");
        Guid targetTemplate = Guid.NewGuid(), sourceTemplate = Guid.NewGuid();
        Execute(target, "INSERT INTO JOB (JOB_PK, JOB_Key, JOB_DefSectionTpl_REF) VALUES (@id, 'J1', @targetTemplate)", new { id = Guid.NewGuid(), targetTemplate });
        Execute(source, "INSERT INTO JOB (JOB_PK, JOB_Key, JOB_DefSectionTpl_REF) VALUES (@id, 'J2', @sourceTemplate)", new { id = Guid.NewGuid(), sourceTemplate });
        // The dictionary maps the source template to the target's. In the undeclared case it stays
        // empty.
        var validator = new ProjectTemplateValidator { EquivalentTemplatesAndCatalogs = declared ? new() { [sourceTemplate] = targetTemplate } : new() };
        var options = new MergerOptions { Validators = [validator], PostMergeActions = [new TemplateUpdater()] };

        // The task is held without awaiting it, so the undeclared branch can assert the exception
        // and the declared branch can take the result.
        var merge = Merger.MergeProjectsAsync(Configuration(target, [source], MergerTarget.NewProject, "M", options), new MergerProgress(), CancellationToken.None);

        if (!declared)
        {
            await Assert.ThrowsAsync<ValidationException>(() => merge);
            return;
        }

        // Both jobs, including the source's J2, now carry the target's template.
        Assert.Equal([targetTemplate, targetTemplate], Query<Guid>(await merge, "SELECT JOB_DefSectionTpl_REF FROM JOB"));
    }
}
