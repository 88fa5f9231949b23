namespace Valvaria.Project.Model;

/// <summary>
/// Bits of an inspection's INS_Control value.
/// </summary>
[Flags]
public enum InspectionControlFlag
{
    Abandoned = 1,
    Completed = 2,
}
