/*
 * Runs InspectionFilteringService against a real SQLite project built in a temporary folder. The
 * constructor creates the project, inserts rows by SQL, and keeps the IDs the asserts need, while
 * Dispose deletes the folder. Because xUnit makes a new instance per test, every test gets its own
 * fresh database. The tests check the listing order, the node and section keys joined onto each
 * inspection, the counts under each filter mode, and the count for an explicit selection.
 */
using Dapper;
using Valvaria.Merger.App.Services;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Model;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxSqLite;

namespace Valvaria.Merger.App.Tests;

/// <summary>
/// A SQLite project with one node (two inspections) and one section between two nodes (one
/// inspection).
/// </summary>
public class InspectionFilteringTests : IDisposable
{
    /// <summary>
    /// CreateTempSubdirectory gives each instance a unique folder, which Dispose deletes
    /// recursively.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("merger-filter").FullName;
    private readonly IValvariaProject _project;
    /// <summary>
    /// Only these two inspection IDs are asserted on; the older node inspection gets an unnamed
    /// GUID.
    /// </summary>
    private readonly Guid _newestNodeInspection = Guid.NewGuid();
    private readonly Guid _sectionInspection = Guid.NewGuid();

    public InspectionFilteringTests()
    {
        // The database file sits under P/DB/P.db3 inside the temporary folder.
        var dbFolder = Directory.CreateDirectory(Path.Combine(_folder, "P", "DB")).FullName;
        _project = new VxProjectProvider(new VxSqliteProjectProvider()).Create(new LocalDatabaseAddress(DatabaseType.SQLite, Path.Combine(dbFolder, "P.db3")), null);
        Guid projectId = Guid.NewGuid(), up = Guid.NewGuid(), down = Guid.NewGuid(), section = Guid.NewGuid();
        // One connection serves every insert and is disposed when the constructor ends. Each
        // insert refers to keys written by the ones before it, so the order is project, nodes,
        // section, then inspections.
        using var connection = _project.UserDatabase.CreateConnection();
        connection.Execute("INSERT INTO PROJECT (PRJ_PK, PRJ_Key) VALUES (@projectId, 'P')", new { projectId });
        connection.Execute("INSERT INTO NODE (OBJ_PK, OBJ_Project_FK, OBJ_Key) VALUES (@up, @projectId, 'N1'), (@down, @projectId, 'N2')", new { up, down, projectId });
        connection.Execute("INSERT INTO SECTION (OBJ_PK, OBJ_Project_FK, OBJ_Key, OBJ_Type, OBJ_FromNode_REF, OBJ_ToNode_REF) VALUES (@section, @projectId, 'S1', 'SEC', @up, @down)", new { section, projectId, up, down });
        // Both node inspections belong to N1. I1 is the older one with INS_Control 2, and I2 is
        // the newer with INS_Control 1.
        connection.Execute("INSERT INTO NODINSP (INS_PK, INS_Node_FK, INS_Key, INS_StartDate, INS_Control) VALUES (@a, @up, 'I1', '2024-01-01', 2), (@b, @up, 'I2', '2024-06-01', 1)",
            new { a = Guid.NewGuid(), b = _newestNodeInspection, up });
        // The section inspection's start date falls between the two node inspections' dates.
        connection.Execute("INSERT INTO SECINSP (INS_PK, INS_Section_FK, INS_Key, INS_StartDate, INS_Control) VALUES (@c, @section, 'I3', '2024-03-01', 2)", new { c = _sectionInspection, section });
    }

    public void Dispose() => Directory.Delete(_folder, true);

    [Fact]
    public async Task Inspections_AreListedWithTheirSectionOrNode()
    {
        var inspections = await new InspectionFilteringService().GetInspectionsAsync(_project.UserDatabase);

        // The list runs newest first by start date, I2, I3, I1, mixing node and section
        // inspections in one sequence.
        Assert.Equal(["I2", "I3", "I1"], inspections.Select(i => i.INS_Key));
        var sectionInspection = inspections.Single(i => i.INS_PK == _sectionInspection);
        // A section inspection carries the section key as its parent, plus the keys of the
        // section's from-node and to-node.
        Assert.Equal(("SECINSP", "S1", "N1", "N2"), (sectionInspection.SourceTable, sectionInspection.Parent_Key, sectionInspection.UpstreamNode_KEY, sectionInspection.DownstreamNode_KEY));
        Assert.Equal(("NODINSP", "N1"), (inspections[0].SourceTable, inspections[0].Parent_Key));
    }

    [Theory]
    [InlineData(InspectionFiltering.All, 3)]
    [InlineData(InspectionFiltering.MostRecent, 1)]
    [InlineData(InspectionFiltering.MostRecentComplete, 1)]
    [InlineData(InspectionFiltering.CompletedAndAbandonedInspections, 3)]
    public async Task Count_FollowsTheFilter(InspectionFiltering filtering, int expected)
    {
        var count = await new InspectionFilteringService().GetInspectionCountAsync(_project.UserDatabase, new InspectionsFilteringModel { InspectionFiltering = filtering });

        Assert.Equal(expected, count);
    }

    [Fact]
    public async Task Count_OfSelectedInspections_IsTheSelection()
    {
        // A custom selection is keyed by source table. The null entry for SECINSP adds nothing, so
        // only the one listed node inspection is counted.
        var model = new InspectionsFilteringModel
        {
            InspectionFiltering = InspectionFiltering.Custom,
            SelectedInspections = new() { ["NODINSP"] = [_newestNodeInspection], ["SECINSP"] = null }
        };

        Assert.Equal(1, await new InspectionFilteringService().GetInspectionCountAsync(_project.UserDatabase, model));
    }
}
