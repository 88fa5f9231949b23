namespace Valvaria.Project.Model;

/// <summary>
/// Which inspections of a project take part in a merge. One declaration for the spellings of
/// the engine and of the merger program; the numbers stay fixed.
/// </summary>
public enum InspectionFiltering
{
    /// <summary>Every inspection.</summary>
    Off = 0,
    All = Off,

    /// <summary>The inspections from the most recent inspection date on.</summary>
    InspectionsPerSector = 1,
    MostRecent = InspectionsPerSector,

    /// <summary>The completed inspections from the most recent completed date on.</summary>
    InspectionPerPipe = 2,
    MostRecentComplete = InspectionPerPipe,

    /// <summary>The inspections chosen one by one.</summary>
    SelectedInspections = 3,
    Custom = SelectedInspections,

    /// <summary>The completed or abandoned inspections.</summary>
    CompletedAndAbandonedInspections = 4,
}
