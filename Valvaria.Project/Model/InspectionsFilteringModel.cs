namespace Valvaria.Project.Model;

/// <summary>
/// The inspection filter chosen for a project.
/// </summary>
public class InspectionsFilteringModel
{
    public InspectionFiltering InspectionFiltering { get; set; } = InspectionFiltering.Off;

    /// <summary>
    /// Chosen inspection keys by inspection table (SECINSP, NODINSP), for
    /// <see cref="Model.InspectionFiltering.SelectedInspections"/>.
    /// </summary>
    public Dictionary<string, Guid[]> SelectedInspections { get; set; } = new();
}
