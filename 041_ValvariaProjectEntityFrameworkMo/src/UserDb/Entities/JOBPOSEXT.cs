/*
 * Holds one JOBPOSEXT row with no logic; PE_From and PE_To are independent nullable decimals, so
 * the class enforces no order between them.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBPOSEXT table: one property a column.</summary>
public class JOBPOSEXT
{
    public Guid PE_PK { get; set; }
    public Guid PE_JobPosition_FK { get; set; }
    public string PE_Type { get; set; }
    public string PE_Text { get; set; }
    public decimal? PE_From { get; set; }
    public decimal? PE_To { get; set; }
    public int? PE_SortOrder { get; set; }
    public decimal? PE_SysData { get; set; }
    public DateTime? PE_Deleted { get; set; }
    public DateTime? PE_TimeStamp { get; set; }
}
