/*
 * Stores one record as settable properties and runs no code. Only the key is non-nullable, so
 * every other column, including the three Guid links, may be null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy METHODGROUP table: one property a column.</summary>
public class METHODGROUP
{
    public Guid MG_PK { get; set; }
    public Guid? MG_Rehab_FK { get; set; }
    /// <summary>
    /// Nothing here stops this reference from equalling MG_PK of the same row.
    /// </summary>
    public Guid? MG_MethodGroup_REF { get; set; }
    public string MG_Key { get; set; }
    public string MG_Type { get; set; }
    public string MG_CostType { get; set; }
    public string MG_EvalGroup { get; set; }
    public string MG_DefectGroup { get; set; }
    public int? MG_Number { get; set; }
    public string MG_Position { get; set; }
    public string MG_Text1 { get; set; }
    public string MG_Text2 { get; set; }
    public string MG_Text3 { get; set; }
    /// <summary>
    /// As decimal? this keeps fractional values exactly in base ten, and null means no value is
    /// held.
    /// </summary>
    public decimal? MG_Lifetime { get; set; }
    public int? MG_Level { get; set; }
    public string MG_Standard { get; set; }
    public int? MG_Color { get; set; }
    public string MG_Symbol { get; set; }
    public string MG_Memo { get; set; }
    public Guid? MG_SmDgX_REF { get; set; }
    public int? MG_SortOrder { get; set; }
    public decimal? MG_SysData { get; set; }
    public DateTime? MG_Deleted { get; set; }
    public DateTime? MG_TimeStamp { get; set; }
}
