namespace Valvaria.Merger.ProjectValidationSolving.Models;

/// <summary>
/// Enum type for defining the <see cref="ValidationConflict"/> type.
/// </summary>
public enum SolvingType
{
    /// <summary>
    /// Zero is the enum's default value, so an unset type reads as None.
    /// </summary>
    None = 0,
    ProjectSystemCoordinate = 1,
    SectionNodeInspectionReference = 2,
    SectionNodeKey = 3,
    SectionNodeType = 4,
    SectionReference = 5,
}
