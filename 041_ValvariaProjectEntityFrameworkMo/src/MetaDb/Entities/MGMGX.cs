#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy MGMGX table: one property a column.</summary>
public class MGMGX
{
    public Guid MMX_PK { get; set; }
    public Guid MMX_Parent_FK { get; set; }
    public Guid MMX_Child_FK { get; set; }
    public int? MMX_SortOrder { get; set; }
    public DateTime? MMX_TimeStamp { get; set; }
}
