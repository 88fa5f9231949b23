#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy INTERFACE table: one property a column.</summary>
public class INTERFACE
{
    public Guid INT_PK { get; set; }
    public string INT_Key { get; set; }
    public string INT_Type { get; set; }
    public string INT_Description { get; set; }
    public int? INT_SortOrder { get; set; }
    public decimal? INT_SysData { get; set; }
    public DateTime? INT_Deleted { get; set; }
    public DateTime? INT_TimeStamp { get; set; }
}
