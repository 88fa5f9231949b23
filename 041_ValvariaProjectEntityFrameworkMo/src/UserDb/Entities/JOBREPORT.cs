/*
 * Holds one row of the JOBREPORT table as plain auto-properties with no logic, attributes or
 * navigation properties, so a report links to its job, variant, customer, operator and invoice
 * only through Guid values. Nullable reference types are disabled, so any string column may hold
 * null without a compiler warning, while value-typed columns show by their `?` whether they may be
 * null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBREPORT table: one property a column.</summary>
public class JOBREPORT
{
    public Guid JR_PK { get; set; }
    /// <summary>
    /// Unlike the `_REF` columns, this job link is a non-nullable Guid, so every instance carries a
    /// job value.
    /// </summary>
    public Guid JR_Job_FK { get; set; }
    public Guid? JR_JobVariant_REF { get; set; }
    public Guid? JR_Customer_REF { get; set; }
    /// <summary>
    /// The two copy-to links are independent nullable Guids; nothing here requires the second to be
    /// set only after the first.
    /// </summary>
    public Guid? JR_CopyTo1_REF { get; set; }
    public Guid? JR_CopyTo2_REF { get; set; }
    public string JR_Key { get; set; }
    public string JR_Type { get; set; }
    public string JR_Number { get; set; }
    public string JR_Description { get; set; }
    public DateTime? JR_Date { get; set; }
    public DateTime? JR_ExecutionDate { get; set; }
    public DateTime? JR_FinishDate { get; set; }
    public Guid? JR_Operator_REF { get; set; }
    public Guid? JR_Invoice_REF { get; set; }
    public string JR_Visa { get; set; }
    public DateTime? JR_VisaDate { get; set; }
    public string JR_WorkProcess { get; set; }
    public string JR_Weather { get; set; }
    public string JR_TempOutside { get; set; }
    public string JR_TempBuilding { get; set; }
    public int? JR_NominalDiameter { get; set; }
    public string JR_Accessibility { get; set; }
    /// <summary>
    /// Each flag is `bool?` and so has three states; code reading it must treat null apart from
    /// false.
    /// </summary>
    public bool? JR_IsWeekend { get; set; }
    public bool? JR_IsHoliday { get; set; }
    public bool? JR_IsCharged { get; set; }
    public bool? JR_JobFinished { get; set; }
    public DateTime? JR_ChargedDate { get; set; }
    public bool? JR_OnCallService { get; set; }
    /// <summary>
    /// `long?`, the widest integer type in this class.
    /// </summary>
    public long? JR_Control { get; set; }
    public string JR_Memo { get; set; }
    public string JR_GAEBStatus { get; set; }
    public string JR_MERGEStatus { get; set; }
    public string JR_WORKStatus { get; set; }
    public int? JR_SortOrder { get; set; }
    public decimal? JR_SysData { get; set; }
    /// <summary>
    /// `JR_Deleted` and `JR_TimeStamp` are plain nullable dates that the class never sets itself.
    /// </summary>
    public DateTime? JR_Deleted { get; set; }
    public DateTime? JR_TimeStamp { get; set; }
}
