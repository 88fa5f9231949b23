#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy EQOPX table: one property a column.</summary>
public class EQOPX
{
    public Guid EOX_PK { get; set; }
    public Guid EOX_Equipment_FK { get; set; }
    public Guid EOX_Operator_FK { get; set; }
    public string EOX_Type { get; set; }
    public DateTime? EOX_TimeStamp { get; set; }
}
