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
    SingletonTableResolution
}
