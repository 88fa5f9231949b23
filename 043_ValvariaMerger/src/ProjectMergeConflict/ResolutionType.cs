namespace Valvaria.Merger.ProjectMergeConflict;

public enum ResolutionType
{ 
	Unknown,
	SelectSingleItem,
	MergeIntoChosenItem,
	AddOnlyKey,
    /// <summary>
    /// Resolution for tables that hold a single row.
    /// </summary>
    SingletonTableResolution,
    // Spellings of the shape auto-resolver: same geometry keeps one item, other geometry keeps every item under its own key.
    AssetCopy = SelectSingleItem,
    MaxConflictKey = AddOnlyKey,
}
