namespace Valvaria.Merger.Shared;

/// <summary>
/// Texts of the merge engine: progress steps shown to the user and log lines. Fields, so a host
/// can put translated texts in place before a merge.
/// </summary>
public static class ValvaRiaMergerTranslations
{
    // Progress steps
    public static string MergingStartedText = "Merging started";
    public static string ValidatingProjectsText = "Validating projects";
    public static string CreatingTempStructureText = "Creating temporary structure";
    public static string CopyingDataSourceText = "Copying data from source projects";
    public static string CopyingDataTargetText = "Copying data from target project";
    public static string RemovingDuplicatesText = "Removing duplicates";
    /// <summary>{0}: strategy name.</summary>
    public static string RemovingDuplicatesStrategyText = "Removing duplicates ({0})";
    public static string CreatingProjectText = "Creating project";
    public static string CopyingDataFinalText = "Copying data to the target project";
    public static string UpdatingPropertiesText = "Updating project properties";
    public static string PerformingPostMergingText = "Performing post-merge actions";
    public static string DoneText = "Done";
    public static string RemovingTempDataText = "Removing temporary data";

    // Merge log
    /// <summary>{0}: elapsed time.</summary>
    public static string LoadMergeSaveTookLog = "Load, merge and save took {0}";
    /// <summary>{0}: project names.</summary>
    public static string ProjectsToMergeLog = "Projects to merge: {0}";
    /// <summary>{0}: seconds.</summary>
    public static string SqlCommangTimeoutLog = "SQL command timeout: {0}";
    /// <summary>{0}: merger target.</summary>
    public static string MergerTargetModeLog = "Merger target mode: {0}";
    /// <summary>{0}: address.</summary>
    public static string ProjectToCreateLog = "Project to create: {0}";
    /// <summary>{0}: address.</summary>
    public static string UpdateMergeresultLog = "Merge result updates the project: {0}";

    // Copying
    /// <summary>{0}: database.</summary>
    public static string ClearingDatabaseLog = "Clearing database {0}";
    /// <summary>{0}: table, {1}: database.</summary>
    public static string CopyingSourceLog = "Copying table {0} from {1}";
    /// <summary>{0}: table, {1}: database.</summary>
    public static string CopyingTableFromLog = "Copying table {0} from {1}";
    /// <summary>{0}: table, {1}: database.</summary>
    public static string DuplicatedTargetCopyingTableFromyLog = "Copying duplicated rows of table {0} from {1}";
    /// <summary>{0}: table, {1}: database.</summary>
    public static string TableEmptyLog = "Table {0} in {1} is empty";
    /// <summary>{0}: table, {1}: database.</summary>
    public static string SmartTableEmptyLog = "Table {0} in {1} has nothing to write";
    /// <summary>{0}: table, {1}: database.</summary>
    public static string PerformingUpdatesLog = "Performing updates of table {0} in {1}";

    // Strategies
    /// <summary>{0}: strategy.</summary>
    public static string DefaultMergeStrategyyLog = "Running {0}";
    /// <summary>{0}: table.</summary>
    public static string RemovingPrimaryKeyDuplicatesLog = "Removing primary key duplicates of table {0}";
    /// <summary>{0}: key values.</summary>
    public static string ResolvingPrimaryKeyLog = "Resolving primary key {0}";
    /// <summary>{0}: table.</summary>
    public static string RemovingTableDuplicatesLog = "Removing duplicates of singleton table {0}";
    /// <summary>{0}: table, {1}: column.</summary>
    public static string UpdateTableDuplicatesLog = "Updating references {0}.{1}";
    /// <summary>{0}: table, {1}: index.</summary>
    public static string RemovingUniqueIndexLog = "Removing duplicates of table {0} by unique index {1}";
    /// <summary>{0}: index values.</summary>
    public static string ResolvingUniqueIndexLog = "Resolving unique index {0}";
    /// <summary>{0}: table, {1}: column.</summary>
    public static string QueryHelperUpdatingChildrenLog = "Updating children {0}.{1}";
    /// <summary>{0}: strategy, {1}: table.</summary>
    public static string AddOnlyMergeLog = "Running {0} on table {1}";
    /// <summary>{0}: strategy, {1}: table, {2}: unique column.</summary>
    public static string AddOnlyMergeDetailsLog = "{0}: table {1}, unique column {2}";
    /// <summary>{0}: strategy, {1}: table.</summary>
    public static string ChildrenDependMergeStrategyLog = "Running {0} on table {1}";
    /// <summary>{0}: strategy, {1}: table, {2}: unique columns, {3}: children tables.</summary>
    public static string ChildrenDependMergeStrategyDetailsLog = "{0}: table {1}, unique columns {2}, children tables {3}";
    /// <summary>{0}: key values.</summary>
    public static string ChildrenResolvingPotentialConflictLog = "Resolving potential conflict {0}";
    public static string FindingAndMergingDuplicatesLog = "Finding and merging duplicates";
    public static string RemovingNoChildrenRows = "Removing rows without children";
    /// <summary>{0}: table, {1}: depth, {2}: key values.</summary>
    public static string ResolvingDuplicatesLog = "Resolving duplicates of table {0} (depth {1}): {2}";
    /// <summary>{0}: strategy, {1}: table.</summary>
    public static string CoordinateSystemMergeStrategyLog = "Running {0} on table {1}";
    /// <summary>{0}: strategy, {1}: coordinate system.</summary>
    public static string CoordinateSystemMergeStrategyUpdatingCoordinateSystemLog = "{0}: setting the coordinate system {1} on every project row";
    /// <summary>{0}: strategy.</summary>
    public static string NoProjectDataFoundForMergeProjectsLog = "{0}: no project data found in the merged projects";
    /// <summary>{0}: strategy, {1}: table.</summary>
    public static string DifferentialMergeStrategyLog = "Running {0} on table {1}";
    /// <summary>{0}: strategy, {1}: table, {2}: unique columns.</summary>
    public static string DifferentialMergeStrategyDetailsLog = "{0}: table {1}, unique columns {2}";
    /// <summary>{0}: table, {1}: key values.</summary>
    public static string ResolvingDuplicatesDifferentialLog = "Resolving duplicates of table {0}: {1}";
    /// <summary>{0}: source key, {1}: target key.</summary>
    public static string MergingIntoLog = "Merging {0} into {1}";
    /// <summary>{0}: strategy.</summary>
    public static string ValidationConflictMergeStrategyLog = "Running {0}";
    /// <summary>{0}: strategy, {1}: tables.</summary>
    public static string ValidationConflictMergeStrategyDetailsLog = "{0}: conflicts in tables {1}";
    /// <summary>{0}: winner id, {1}: table.</summary>
    public static string ValidationConflictMergeStrategyConflictResolveFailedLog = "Could not resolve the conflict won by {0} in table {1}";

    /// <summary>{0}: strategy, {1}: table.</summary>
    public static string CustomMergeStrategyLog = "Running {0} on table {1}";
    /// <summary>{0}: strategy, {1}: table, {2}: columns.</summary>
    public static string CustomMergeStrategyDetailsLog = "{0}: table {1}, columns {2}";
    /// <summary>{0}: table, {1}: rows.</summary>
    public static string RemovingRowsLog = "Removing {1} row(s) of table {0}";

    // Post-merge
    /// <summary>{0}: action, {1}: rows.</summary>
    public static string PostMergeUpdatedRowsLog = "{0}: {1} row(s) updated";
    public static string DatabaseIntegrityLostMessage = "Database integrity lost: ";
    public static string TargetPathNotCorrectLog = "The target project path is not correct; media files are not copied";
    /// <summary>{0}: path, {1}: project.</summary>
    public static string ProjectPathIncorrectLog = "The path {0} of project {1} is not correct; its media files are not copied";
    /// <summary>{0}: source, {1}: target.</summary>
    public static string CopyingMediaFiles = "Copying media files from {0} to {1}";
    /// <summary>{0}: target, {1}: source.</summary>
    public static string PathSameAsSourceLog = "The target path {0} is the source path {1}; nothing to copy";
    /// <summary>{0}: file.</summary>
    public static string CopyingLog = "Copying {0}";
    /// <summary>{0}: file.</summary>
    public static string OmittedLog = "Omitted {0}";
    public static string RemovingMediaLog = "Removing media folders";
    /// <summary>{0}: folder.</summary>
    public static string RemovingLog = "Removing {0}";
}
