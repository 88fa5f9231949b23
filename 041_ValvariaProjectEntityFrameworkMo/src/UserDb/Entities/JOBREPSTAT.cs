/*
 * Holds one status row of the JOBREPSTAT table, linked to a report position by a non-nullable
 * Guid.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBREPSTAT table: one property a column.</summary>
public class JOBREPSTAT
{
    public Guid JRS_PK { get; set; }
    public Guid JRS_JobRepPos_FK { get; set; }
    /// <summary>
    /// A non-nullable int, so every status row holds a number; what each value means is not defined
    /// here.
    /// </summary>
    public int JRS_Status { get; set; }
    public DateTime? JRS_Date { get; set; }
    public string JRS_Editor { get; set; }
    public string JRS_Memo { get; set; }
    public int? JRS_SortOrder { get; set; }
    public decimal? JRS_SysData { get; set; }
    public DateTime? JRS_Deleted { get; set; }
    public DateTime? JRS_TimeStamp { get; set; }
}
