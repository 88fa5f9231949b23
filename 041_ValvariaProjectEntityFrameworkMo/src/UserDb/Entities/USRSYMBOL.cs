/*
 * Carries one USRSYMBOL row for the USRSYMBOL table, keyed by SYM_PK, and SYM_Template_FK is
 * required in type but linked to no table. SYM_Bound_Column and SYM_Bound_Value hold a column name
 * and a value as text, with no typing or check in the model.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy USRSYMBOL table: one property a column.</summary>
public class USRSYMBOL
{
    public Guid SYM_PK { get; set; }
    public Guid SYM_Template_FK { get; set; }
    public string SYM_Key { get; set; }
    public string SYM_Type { get; set; }
    public string SYM_Icon_ID { get; set; }
    public int? SYM_Color { get; set; }
    public string SYM_Bound_Column { get; set; }
    public string SYM_Bound_Value { get; set; }
    public string SYM_ObsCode_Value { get; set; }
    public int? SYM_SortOrder { get; set; }
    public decimal? SYM_SysData { get; set; }
    public DateTime? SYM_Deleted { get; set; }
    public DateTime? SYM_TimeStamp { get; set; }
}
