/*
 * Checks a merge into an existing target, then runs two post-merge actions on their own, outside a
 * merge: the database integrity check and the media file copier. The last two tests build a
 * configuration by hand and call PerformActionAsync directly.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectPostMerge;

namespace Valvaria.Merger.Tests;

public class PostMergeTests : MergeTestBase
{
    [Fact]
    public async Task MergeIntoExistingProject_AddsTheSourceRowsToTheTarget()
    {
        var target = CreateProject("A", ("S1", Guid.NewGuid()));
        var source = CreateProject("B", ("S2", Guid.NewGuid()));

        // With ExistingProject, the output address is A's own database, so the result is read back
        // from target.
        await Merger.MergeProjectsAsync(Configuration(target, [source], MergerTarget.ExistingProject, "A"), new MergerProgress(), CancellationToken.None);

        Assert.Equal(["S1", "S2"], Query<string>(target, "SELECT OBJ_Key FROM SECTION ORDER BY OBJ_Key"));
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, true)]
    public async Task IntegrityCheck_ReportsRowsPointingAtMissingRows(bool breakReference, bool expectReport)
    {
        var project = CreateProject("A", ("S1", Guid.NewGuid()));
        if (breakReference)
        {
            Execute(project, "PRAGMA foreign_keys = OFF; UPDATE SECTION SET OBJ_Project_FK = @id", new { id = Guid.NewGuid() });
        }

        var configuration = Configuration(project, [], MergerTarget.ExistingProject, "A");
        // No merge runs here, so the project under check is put into NewProjectInstance by hand.
        configuration.NewProjectInstance = project;
        string? report = null;

        // The callback stores the report text. If nothing is reported, report stays null, and the
        // comparison with true yields false.
        await new DatabaseIntegrityCheck(m => report = m).PerformActionAsync(configuration, CancellationToken.None);

        Assert.Equal(expectReport, report?.Contains("SECTION") == true);
    }

    [Fact]
    public async Task MediaFileCopier_CopiesProjectFoldersButNotIgnoredOnes()
    {
        var target = CreateProject("A");
        var source = CreateProject("B");
        var sourceFolder = Path.Combine(Folder, "B");
        // Two of the files sit in folders the copier should take, and Misc/Backup holds the file
        // it should skip.
        foreach (var file in new[] { "Video/v.txt", "Misc/Exchange/Map/m.txt", "Misc/Backup/b.txt" })
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(sourceFolder, file))!);
            File.WriteAllText(Path.Combine(sourceFolder, file), file);
        }

        var configuration = Configuration(target, [source], MergerTarget.NewProject, "M");
        await new MediaFileCopier().PerformActionAsync(configuration, CancellationToken.None);

        var newFolder = Path.Combine(Folder, "M");
        Assert.True(File.Exists(Path.Combine(newFolder, "Video", "v.txt")));
        Assert.True(File.Exists(Path.Combine(newFolder, "Misc", "Exchange", "Map", "m.txt")));
        Assert.False(Directory.Exists(Path.Combine(newFolder, "Misc", "Backup")));
        // The source's own database file must not be copied across with the media folders.
        Assert.False(File.Exists(Path.Combine(newFolder, "DB", "B.db3")));
    }
}
