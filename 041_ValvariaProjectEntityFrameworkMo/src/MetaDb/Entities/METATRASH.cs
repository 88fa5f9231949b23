/*
 * Stores one record as mutable properties with no logic. The key, T_UndoPoint, T_TableDir_REF and
 * T_Record_REF are non-nullable value types and cannot hold null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy METATRASH table: one property a column.</summary>
public class METATRASH
{
    public Guid T_PK { get; set; }
    public string T_Type { get; set; }
    /// <summary>
    /// If never assigned, this reads as DateTime.MinValue rather than null.
    /// </summary>
    public DateTime T_UndoPoint { get; set; }
    public string T_User { get; set; }
    public string T_Workstation { get; set; }
    public string T_Memo { get; set; }
    public Guid T_TableDir_REF { get; set; }
    public Guid T_Record_REF { get; set; }
    public Guid? T_Reference_REF { get; set; }
    public string T_State { get; set; }
    public decimal? T_SysData { get; set; }
    public DateTime? T_TimeStamp { get; set; }
}
