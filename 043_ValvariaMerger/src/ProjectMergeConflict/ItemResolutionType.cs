/*
 * Item resolution kinds; Default has the implicit value 0 and PrimaryKeySubstitution has 1.
 */
namespace Valvaria.Merger.ProjectMergeConflict;

public enum ItemResolutionType
{
    Default,
    
    PrimaryKeySubstitution
}
