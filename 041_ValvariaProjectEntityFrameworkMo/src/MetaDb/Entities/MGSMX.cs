#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy MGSMX table: one property a column.</summary>
public class MGSMX
{
    public Guid MSX_PK { get; set; }
    public Guid MSX_MethodGroup_FK { get; set; }
    public Guid MSX_SingleMethod_FK { get; set; }
    public int? MSX_SortOrder { get; set; }
    public DateTime? MSX_TimeStamp { get; set; }
}
