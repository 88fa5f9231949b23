/*
 * Holds one JOBPOSSTAT row with no logic; unlike most columns of these tables, JPS_Status is a
 * non-nullable int, so each row always carries a status value.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBPOSSTAT table: one property a column.</summary>
public class JOBPOSSTAT
{
    public Guid JPS_PK { get; set; }
    public Guid JPS_JobPosition_FK { get; set; }
    public int JPS_Status { get; set; }
    public DateTime? JPS_Date { get; set; }
    public string JPS_Editor { get; set; }
    public string JPS_Memo { get; set; }
    public int? JPS_SortOrder { get; set; }
    public decimal? JPS_SysData { get; set; }
    public DateTime? JPS_Deleted { get; set; }
    public DateTime? JPS_TimeStamp { get; set; }
}
