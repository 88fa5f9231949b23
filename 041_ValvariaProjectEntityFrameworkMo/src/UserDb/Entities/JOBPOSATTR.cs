/*
 * Holds one JOBPOSATTR row with no logic: a required position reference, a type and text, and a
 * nullable decimal quantity with its unit kept as separate text.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBPOSATTR table: one property a column.</summary>
public class JOBPOSATTR
{
    public Guid PA_PK { get; set; }
    public Guid PA_JobPosition_FK { get; set; }
    public string PA_Type { get; set; }
    public string PA_Text { get; set; }
    public decimal? PA_Quantity { get; set; }
    public string PA_Unit { get; set; }
    public int? PA_SortOrder { get; set; }
    public decimal? PA_SysData { get; set; }
    public DateTime? PA_Deleted { get; set; }
    public DateTime? PA_TimeStamp { get; set; }
}
