#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy WGOPX table: one property a column.</summary>
public class WGOPX
{
    public Guid WGOPX_PK { get; set; }
    public Guid WGOPX_WorkGroup_FK { get; set; }
    public Guid WGOPX_Operator_FK { get; set; }
    public string WGOPX_Type { get; set; }
    public int? WGOPX_SortOrder { get; set; }
    public decimal? WGOPX_SysData { get; set; }
    public virtual WORKGROUP WGOPX_WorkGroup_FKNavigation { get; set; }
}
