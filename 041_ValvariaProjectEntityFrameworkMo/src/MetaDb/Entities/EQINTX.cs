#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy EQINTX table: one property a column.</summary>
public class EQINTX
{
    public Guid EIX_PK { get; set; }
    public Guid EIX_Equipment_FK { get; set; }
    public Guid EIX_Interface_FK { get; set; }
    public DateTime? EIX_TimeStamp { get; set; }
}
