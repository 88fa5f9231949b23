#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy WGEQX table: one property a column.</summary>
public class WGEQX
{
    public Guid WGEQX_PK { get; set; }
    public Guid WGEQX_WorkGroup_FK { get; set; }
    public Guid WGEQX_Equipment_FK { get; set; }
    public string WGEQX_Type { get; set; }
    public int? WGEQX_SortOrder { get; set; }
    public virtual WORKGROUP WGEQX_WorkGroup_FKNavigation { get; set; }
}
