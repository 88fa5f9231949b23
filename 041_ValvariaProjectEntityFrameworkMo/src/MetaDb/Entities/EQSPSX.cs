#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy EQSPSX table: one property a column.</summary>
public class EQSPSX
{
    public Guid EPX_PK { get; set; }
    public Guid EPX_Sensor_FK { get; set; }
    public Guid EPX_Standard_FK { get; set; }
    public string EPX_ObjectType { get; set; }
    public string EPX_TestType { get; set; }
    public bool? EPX_Active { get; set; }
    public DateTime? EPX_TimeStamp { get; set; }
}
