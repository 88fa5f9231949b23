#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy METAOBJ table: one property a column.</summary>
public class METAOBJ
{
    public Guid OBJ_PK { get; set; }
    public Guid OBJ_ProjDir_REF { get; set; }
    public string OBJ_Key { get; set; }
    public string OBJ_Foreign_REF { get; set; }
    public int? OBJ_SortOrder { get; set; }
    public decimal? OBJ_SysData { get; set; }
    public DateTime? OBJ_Deleted { get; set; }
    public DateTime? OBJ_TimeStamp { get; set; }
}
