/*
 * Holds translated labels for the inspection filtering window: column headers, button captions,
 * inspection states, flow directions and section or node headers. Each field is resolved once at
 * type initialization through Translation.Txt, using this class's full name as scope, a lookup key
 * and an English fallback.
 */
namespace Valvaria.Merger.App.Features.InspectionFiltering;

using TORLATIX.Core;

internal class InspectionsFilteringWindowTranslations
{
    const string CLASS_NAME = $"{nameof(Valvaria)}.{nameof(Merger)}.App.{nameof(Features)}.{nameof(InspectionFiltering)}.{nameof(InspectionsFilteringWindowTranslations)}";

    public static readonly string KeyHeader = Translation.Txt(CLASS_NAME, "INS_Key_Header", "Key");
    public static readonly string StartDateHeader = Translation.Txt(CLASS_NAME, "INS_StartDate_Header", "Start date");
    public static readonly string StartTimeHeader = Translation.Txt(CLASS_NAME, "INS_StartTime_Header", "Start time");
    public static readonly string InspectionLengthHeader = Translation.Txt(CLASS_NAME, "INS_InspectedLength_Header", "Length");
    /// <summary>
    /// Unlike its neighbours, this header uses the key "State" without the INS_ prefix.
    /// </summary>
    public static readonly string CompletedHeader = Translation.Txt(CLASS_NAME, "State", "State");
    public static readonly string InspectionDirHeader = Translation.Txt(CLASS_NAME, "INS_InspectionDir_Header", "Dir");

    public static readonly string OkButton = Translation.Txt(CLASS_NAME, "OkButtonContent", "Ok");
    public static readonly string CancelButton = Translation.Txt(CLASS_NAME, "CancelButtonContent", "Cancel");

    /// <summary>
    /// State and direction words used to label individual inspection rows.
    /// </summary>
    public static readonly string Abandoned = Translation.Txt(CLASS_NAME, "Abandoned", "Abandoned");
    public static readonly string Completed = Translation.Txt(CLASS_NAME, "Completed", "Completed");
    public static readonly string Combined = Translation.Txt(CLASS_NAME, "Combined", "Combined");
    public static readonly string Unknown = Translation.Txt(CLASS_NAME, "Unknown", "Unknown");
    public static readonly string DownStream = Translation.Txt(CLASS_NAME, "Downstream", "Downstream");
    public static readonly string UpStream = Translation.Txt(CLASS_NAME, "Upstream", "Upstream");

    /// <summary>
    /// Prefix of ParentItemViewModel.InspectionCount, which appends ": " and the count.
    /// </summary>
    public static readonly string InspectionsCountText = Translation.Txt(CLASS_NAME, "InspectionsCountText", "Inspections");

    /// <summary>
    /// ParentItemViewModel chooses between the section and node wording according to the item's
    /// source table.
    /// </summary>
    public static readonly string SectionHeader = Translation.Txt(CLASS_NAME, "SectionHeader", "Section");
    public static readonly string NodeHeader = Translation.Txt(CLASS_NAME, "NodeHeader", "Node");
    public static readonly string DownStreamNodeHeader = Translation.Txt(CLASS_NAME, "DownStreamNodeHeader", "Downstream node");
    public static readonly string UpStreamNodeHeader = Translation.Txt(CLASS_NAME, "UpStreamNodeHeader", "Upstream node");


    public static readonly string SelectAllToolTip = Translation.Txt(CLASS_NAME, "SelectAllToolTip", "Select all");
    public static readonly string ExpandAllCheck = Translation.Txt(CLASS_NAME, "ExpandAllCheck", "Expand all");
}
