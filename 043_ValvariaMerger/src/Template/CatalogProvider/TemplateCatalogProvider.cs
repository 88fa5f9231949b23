using Valvaria.Project.Model;

namespace Valvaria.Merger.Template.CatalogProvider;

/// <summary>
/// Catalog values the merger's inspection filters test.
/// </summary>
public static class TemplateCatalogProvider
{
    /// <summary>
    /// Bits of an inspection's INS_Control value; abandoned and completed are the project's own
    /// flags, superseded marks an inspection that a later one replaced.
    /// </summary>
    [Flags]
    public enum InspectionControlFlags
    {
        ABANDONED = InspectionControlFlag.Abandoned,
        COMPLETED = InspectionControlFlag.Completed,
        SUPERSEDED = 4,
    }
}
