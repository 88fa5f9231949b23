#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy PITSTD table: one property a column.</summary>
public class PITSTD
{
    public Guid PS_PK { get; set; }
    public string PS_Key { get; set; }
    public string PS_Description { get; set; }
    public bool? PS_Active { get; set; }
    public int? PS_SortOrder { get; set; }
    public decimal? PS_SysData { get; set; }
    public DateTime? PS_Deleted { get; set; }
    public DateTime? PS_TimeStamp { get; set; }
}
