/*
 * Keeps one record as settable properties with no logic. Of its six Guid columns only the key is
 * non-nullable, and the rest, like every other column here, may be null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy METALOG table: one property a column.</summary>
public class METALOG
{
    public Guid L_PK { get; set; }
    public Guid? L_Database_REF { get; set; }
    public Guid? L_TableDir_REF { get; set; }
    public Guid? L_Record_REF { get; set; }
    public Guid? L_Reference_REF { get; set; }
    public string L_Key { get; set; }
    public string L_Type { get; set; }
    public string L_Status { get; set; }
    public DateTime? L_DateTime { get; set; }
    public string L_User { get; set; }
    public string L_Workstation { get; set; }
    public string L_Appendix { get; set; }
    public string L_Version { get; set; }
    public Guid? L_GUID { get; set; }
    /// <summary>
    /// Count, Start, Max and Step are separate nullable ints. Nothing keeps Start or Count within
    /// Max, or Step above zero, so check them before looping or dividing.
    /// </summary>
    public int? L_Count { get; set; }
    public int? L_Start { get; set; }
    public int? L_Max { get; set; }
    public int? L_Step { get; set; }
    public string L_Result { get; set; }
    public string L_Memo { get; set; }
    public int? L_SortOrder { get; set; }
    public decimal? L_SysData { get; set; }
    public DateTime? L_Deleted { get; set; }
    public DateTime? L_TimeStamp { get; set; }
}
