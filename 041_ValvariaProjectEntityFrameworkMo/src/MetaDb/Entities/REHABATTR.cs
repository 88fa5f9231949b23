/*
 * Holds one record as settable properties with no logic. The key and RA_TypeFlag are the only
 * non-nullable columns, and RA_Rehab_FK is a nullable Guid.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy REHABATTR table: one property a column.</summary>
public class REHABATTR
{
    public Guid RA_PK { get; set; }
    public Guid? RA_Rehab_FK { get; set; }
    /// <summary>
    /// This is a 64-bit long that cannot be null, so an unset value reads as 0 rather than missing.
    /// </summary>
    public long RA_TypeFlag { get; set; }
    public string RA_Type { get; set; }
    public string RA_Code { get; set; }
    public string RA_Description { get; set; }
    public decimal? RA_Quantity1 { get; set; }
    public decimal? RA_Quantity2 { get; set; }
    public Guid? RA_TableDir_REF { get; set; }
    public string RA_Field { get; set; }
    public string RA_Property { get; set; }
    public string RA_FromInfo { get; set; }
    public string RA_ToInfo { get; set; }
    public decimal? RA_Length { get; set; }
    public int? RA_SortOrder { get; set; }
    public decimal? RA_SysData { get; set; }
    public DateTime? RA_Deleted { get; set; }
    public DateTime? RA_TimeStamp { get; set; }
}
