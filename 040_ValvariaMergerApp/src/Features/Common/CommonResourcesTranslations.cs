/*
 * Provides shared, translated UI labels for database summaries and inspection-merge modes. Each
 * field calls Translation.Txt once at type initialization with this class's full name as scope, a
 * lookup key and an English fallback, so the strings are fixed for the life of the process.
 */
namespace Valvaria.Merger.App.Features.Common;

using TORLATIX.Core;

public static class CommonResourcesTranslations
{
    /// <summary>
    /// Built with nameof so it resolves to
    /// "Valvaria.Merger.App.Features.Common.CommonResourcesTranslations" and follows renames of
    /// those identifiers.
    /// </summary>
    const string CLASS_NAME = $"{nameof(Valvaria)}.{nameof(Merger)}.App.{nameof(Features)}.{nameof(Common)}.{nameof(CommonResourcesTranslations)}";

    public static readonly string TypeText = Translation.Txt(CLASS_NAME, "TypeText", "Type:");
    public static readonly string CommonResourcesSchemaText = Translation.Txt(CLASS_NAME, "CommonResourcesSchemaText", "Schema:");
    public static readonly string SectionsCountText = Translation.Txt(CLASS_NAME, "SectionsCountText", "Sections count:");
    public static readonly string LateralsCountText = Translation.Txt(CLASS_NAME, "LateralsCountText", "Laterals count:");
    public static readonly string NodesCountText = Translation.Txt(CLASS_NAME, "NodesCountText", "Nodes count:");
    public static readonly string TotalRecordsText = Translation.Txt(CLASS_NAME, "TotalRecordsText", "Total records:");
    public static readonly string SizeText = Translation.Txt(CLASS_NAME, "SizeText", "Size:");
    public static readonly string TemplateText = Translation.Txt(CLASS_NAME, "TemplateText", "Template:");
    public static readonly string TemplateUnitsText = Translation.Txt(CLASS_NAME, "TemplateUnitsText", "Template Units:");
    public static readonly string TemplateUnitsToolTip = Translation.Txt(CLASS_NAME, "TemplateUnitsToolTip", "Template Units (NOE_Drop/NOP_Size1/Project):");

    /// <summary>
    /// The lookup keys of these entries end in "Text" while the field names do not; the key string,
    /// not the field name, selects the translation.
    /// </summary>
    public static readonly string MergeInspectionsAll = Translation.Txt(CLASS_NAME, "MergeInspectionsAllText", "Merge all inspections");
    public static readonly string MergeInspectionsMostRecent = Translation.Txt(CLASS_NAME, "MergeInspectionsMostRecentText", "Merge only most recent inspection");
    public static readonly string MergeInspectionsMostRecentCompleted = Translation.Txt(CLASS_NAME, "MergeInspectionsMostRecentCompletedText", "Merge only most recent complete inspection");
    public static readonly string MergeInspectionsCustomText = Translation.Txt(CLASS_NAME, "MergeInspectionsCustomText", "Custom");

    public static readonly string MergeSelectedInspectionsText = Translation.Txt(CLASS_NAME, "MergeSelectedInspectionsText", "Selected inspections");
}
