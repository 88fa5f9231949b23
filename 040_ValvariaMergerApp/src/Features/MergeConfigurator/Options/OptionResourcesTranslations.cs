/*
 * Supplies the localised texts shown on the merge options screen. Each text is fetched once,
 * during static initialisation, by calling Translation.Txt with the class's full name, a key and
 * an English default. The fields fall into four groups, one per heading: merging process,
 * validation, post-processing and application options. Within a group, a field ending in CheckBox
 * or TextBox holds a control's short label, and the field of the same stem ending in Text holds
 * its longer explanation.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MergeConfigurator.Options
{
    public class OptionResourcesTranslations
    {
        /// <summary>
        /// Passed as the first argument of every Translation.Txt call below, with the field's own
        /// name as the key, so each text is identified by this class name plus that key.
        /// </summary>
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeConfigurator.Options.OptionResourcesTranslations";

        /// <summary>
        /// Heading for the merging process group, which runs through UseAddOnlyMergingText.
        /// </summary>
        public static readonly string MergingProcessOptionsText = Translation.Txt(CLASS_NAME, "MergingProcessOptionsText", "The Merging Process options");
        /// <summary>
        /// Short label with no matching Text field, so this option has no explanation shown.
        /// </summary>
        public static readonly string IgnoreDuplicatesInSingleProjectCheckBox = Translation.Txt(CLASS_NAME, "IgnoreDuplicatesInSingleProjectCheckBox", "Don't look for duplicates when converting single project");
        public static readonly string CopyDuplicatedDataOnlyCheckBox = Translation.Txt(CLASS_NAME, "CopyDuplicatedDataOnlyCheckBox", "When merging to existing project, copy only duplicated target data to temporary database");
        /// <summary>
        /// Explains why the option above should only be used with small source projects: every
        /// source row is checked.
        /// </summary>
        public static readonly string CopyDuplicatedDataOnlyText = Translation.Txt(CLASS_NAME, "CopyDuplicatedDataOnlyText", "If the target project database is huge, then we do not copy all data into temporary database, but only the one which can be duplicated or corrupted. Every source row is checked, so this setting should be used only for small source projects.");
        public static readonly string UseAddOnlyMergingForJobsCheckBox = Translation.Txt(CLASS_NAME, "UseAddOnlyMergingForJobsCheckBox", "Use 'add only' merging style for jobs");
        /// <summary>
        /// The renaming rule it describes, traced: a source job keyed 'Job ABC' that clashes with
        /// the target becomes 'Job ABC.1', and the suffix counts up from 1.
        /// </summary>
        public static readonly string UseAddOnlyMergingForJobsText = Translation.Txt(CLASS_NAME, "UseAddOnlyMergingForJobsText", "If the source project has a job with the same JOB_Key as the target project, then we add the entire job record and edit the JOB_Key from the source project to a concatenation of[JobName] and[.] and # where # is an integer starting at 1, for example 'Job ABC' becomes 'Job ABC.1'");
        public static readonly string UseDifferentialMergingCheckBox = Translation.Txt(CLASS_NAME, "UseDifferentialMergingCheckBox", "Use 'differential' merging style for nodes and sections");
        /// <summary>
        /// Describes three different treatments by table: per-cell merge for NODE and SECTION,
        /// tolerance comparison for NODPART and NODENTRY, and a child-row check for SECINSP and
        /// NODINSP.
        /// </summary>
        public static readonly string UseDifferentialMergingText = Translation.Txt(CLASS_NAME, "UseDifferentialMergingText", "NODE and SECTION tables are differentialy merged(per cell - always not null value, source wins), if two rows have same OBJ_Key value. NODPART and NODENTRY are compared with a 'dimension tolerance'(some given precision, e.g. 0.01), based on template units. For SECINSP and NODINSP during merge we check whether row has any child(data in the referencing tables).");
        /// <summary>
        /// A different option from UseAddOnlyMergingForJobsCheckBox: this add-only style leaves
        /// every duplicate key unresolved.
        /// </summary>
        public static readonly string UseAddOnlyMergingCheckBox = Translation.Txt(CLASS_NAME, "UseAddOnlyMergingCheckBox", "Add-only");
        public static readonly string UseAddOnlyMergingText = Translation.Txt(CLASS_NAME, "UseAddOnlyMergingText", "If there are duplicate keys between the merged projects, those conflicts will not be resolved and all the duplicated entries will be put in the resulting project. This means if all or some projects being merged contain section or node named “ABC” all of it’s instances will appear within the resulting project.");
        /// <summary>
        /// Heading for the validation group. Each of the five checks that follow has a CheckBox
        /// label and a Text explanation.
        /// </summary>
        public static readonly string ValiadtionText = Translation.Txt(CLASS_NAME, "ValiadtionText", "Validation");
        public static readonly string SystemCoordinateValidationCheckBox = Translation.Txt(CLASS_NAME, "SystemCoordinateValidationCheckBox", "Check coordinate systems");
        public static readonly string SystemCoordinateValidationText = Translation.Txt(CLASS_NAME, "SystemCoordinateValidationText", "There could not be two different coordinate systems");
        public static readonly string SectionNodeKeyValidationCheckBox = Translation.Txt(CLASS_NAME, "SectionNodeKeyValidationCheckBox", "Check if keys are unique for sections and nodes");
        public static readonly string SectionNodeKeyValidationText = Translation.Txt(CLASS_NAME, "SectionNodeKeyValidationText", "Keys cannot be duplicated within one project");
        public static readonly string SectionReferenceValidationCheckBox = Translation.Txt(CLASS_NAME, "SectionReferenceValidationCheckBox", "Check section upstream and downstream references");
        /// <summary>
        /// Rule for the reference check: a section key found in several projects must have the same
        /// upstream and downstream IDs in all of them.
        /// </summary>
        public static readonly string SectionReferenceValidationText = Translation.Txt(CLASS_NAME, "SectionReferenceValidationText", "If the section key matches in two or more projects, then the upstream ID and the downstream ID have to match toos");
        public static readonly string SectionNodeTypeValidationCheckBox = Translation.Txt(CLASS_NAME, "SectionNodeTypeValidationCheckBox", "Check if types match for sections and nodes");
        public static readonly string SectionNodeTypeValidationText = Translation.Txt(CLASS_NAME, "SectionNodeTypeValidationText", "If the section or node key matches in two or more projects, then the OBJ_Type has to match too");
        public static readonly string InspectionReferenceValidationCheckBox = Translation.Txt(CLASS_NAME, "InspectionReferenceValidationCheckBox", "Check inspection records' parents");
        public static readonly string InspectionReferenceValidationText = Translation.Txt(CLASS_NAME, "InspectionReferenceValidationText", "If inspection records have the same ID, then they are linked to the same parent object ID.");
        /// <summary>
        /// Heading for the post-processing group, whose only option is copying media files.
        /// </summary>
        public static readonly string PostProcessingOptionsText = Translation.Txt(CLASS_NAME, "PostProcessingOptionsText", "The Post-Processing options");
        public static readonly string CopyMediaFilesCheckBox = Translation.Txt(CLASS_NAME, "CopyMediaFilesCheckBox", "Copy media files");
        /// <summary>
        /// Heading for the application options group, which holds the command timeout and the
        /// remember-last-merge option.
        /// </summary>
        public static readonly string ApplicationOptionsText = Translation.Txt(CLASS_NAME, "ApplicationOptionsText", "The application options");
        /// <summary>
        /// Label of a text box, not a check box; the text that follows gives the unit, seconds.
        /// </summary>
        public static readonly string CommandTimeoutOptionsTextBox = Translation.Txt(CLASS_NAME, "CommandTimeoutOptionsTextBox", "Command timeout:");
        public static readonly string CommandTimeoutOptionsText = Translation.Txt(CLASS_NAME, "CommandTimeoutOptionsText", "Sql command timeout in sec.");
        public static readonly string RememberPreviousMergeCheckBox = Translation.Txt(CLASS_NAME, "RememberPreviousMergeCheckBox", "Remember the last merge");
        /// <summary>
        /// Explains that with this option checked, the last merged projects are loaded again when
        /// the application starts.
        /// </summary>
        public static readonly string RememberPreviousMergeText = Translation.Txt(CLASS_NAME, "RememberPreviousMergeText", "If checked, then the last merged projects are loaded on application start.");
    }
}
