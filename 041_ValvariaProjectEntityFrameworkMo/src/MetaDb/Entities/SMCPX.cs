#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy SMCPX table: one property a column.</summary>
public class SMCPX
{
    public Guid SCX_PK { get; set; }
    public Guid SCX_SingleMethod_FK { get; set; }
    public Guid SCX_CostPosition_FK { get; set; }
    public int? SCX_SortOrder { get; set; }
    public DateTime? SCX_TimeStamp { get; set; }
}
