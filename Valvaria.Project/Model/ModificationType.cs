namespace Valvaria.Project.Model;

/// <summary>
/// What the merge did to a row of the temporary database; stored as a number in its modified
/// column, so the values must stay fixed. Aliases are the other spellings used for the same state.
/// </summary>
public enum ModificationType
{
    /// <summary>Copied in unchanged (the value written on copy).</summary>
    Source = 0,

    /// <summary>A source row matched onto a target row: written back as an update, not an insert.</summary>
    MODIFIED = 1,

    /// <summary>Row values changed: a target row is updated, a source row is inserted with them.</summary>
    UPDATED = 2,
    Update = UPDATED,
    RowUpdated = UPDATED,
    Modified = UPDATED,

    /// <summary>Merged with a duplicate: empty columns are filled from it.</summary>
    DUPLICATED = 3,
    RowChanged = DUPLICATED,

    /// <summary>Only the geometry columns changed.</summary>
    UPDATED_GEOMETRY = 4,

    /// <summary>Marked deleted by the merge.</summary>
    Deleted = 5,

    /// <summary>The row kept when its duplicates were marked deleted.</summary>
    Deletion = 6,

    /// <summary>A foreign key was pointed at another row; ranks lowest, so the row keeps its state (e.g. Source).</summary>
    ForeignKey = -1,

    /// <summary>A new row added by a conflict resolution.</summary>
    Added = 8,
}
