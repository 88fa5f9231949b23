/*
 * Builds a read-only summary of a project for the database info window: its short name as title
 * and the per-table record counts of the user and meta databases.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Valvaria.Merger.App.Features.DatabaseInfo;

using Project;
using Project.Database;
using Project.VxProjectBase.Common;

internal class DatabaseInfoViewModel : ObservableObject
{
    public delegate DatabaseInfoViewModel Factory(IValvariaProject project);

    private string _title;
    public string Title { get => _title; set => SetProperty(ref _title, value); }
    public IReadOnlyList<TableRecordCountInfo> UserDatabaseRecordsCounts { get; }
    public IReadOnlyList<TableRecordCountInfo> MetaDatabaseRecordsCounts { get; }

    public DatabaseInfoViewModel(IValvariaProject project)
    {
        var projectInfo = project.GetProjectInformation();

        Title = projectInfo.ShortName;

        // Drops empty tables and sorts largest first; counts 5, 0, 12 become 12, 5. ToArray makes
        // the query run once.
        UserDatabaseRecordsCounts = projectInfo.UserDatabaseRecordCounts.Where(x => (x.RecordCount > 0)).OrderByDescending(t => t.RecordCount).ToArray();
        MetaDatabaseRecordsCounts = projectInfo.MetaDatabaseRecordCounts.Where(x => (x.RecordCount > 0)).OrderByDescending(t => t.RecordCount).ToArray();
    }
}
