#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy REATX table: one property a column.</summary>
public class REATX
{
    public Guid RAX_PK { get; set; }
    public Guid RAX_Method_FK { get; set; }
    public Guid RAX_Attribute_FK { get; set; }
    public DateTime? RAX_TimeStamp { get; set; }
}
