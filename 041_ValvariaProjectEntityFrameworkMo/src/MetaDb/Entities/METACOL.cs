/*
 * Stores one record as public auto-properties with no behaviour. Only the primary key is
 * non-nullable, and every other column may be absent.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy METACOL table: one property a column.</summary>
public class METACOL
{
    public Guid MC_PK { get; set; }
    public Guid? MC_TableDir_REF { get; set; }
    public string MC_Column { get; set; }
    public string MC_IndexCol { get; set; }
    public string MC_Caption { get; set; }
    public int? MC_DisplayLength { get; set; }
    public string MC_ControlType { get; set; }
    /// <summary>
    /// This has three states: null means no value is held, which is distinct from false.
    /// </summary>
    public bool? MC_Visible { get; set; }
    public int? MC_SortOrder { get; set; }
    public decimal? MC_SysData { get; set; }
    public DateTime? MC_Deleted { get; set; }
    public DateTime? MC_TimeStamp { get; set; }
}
