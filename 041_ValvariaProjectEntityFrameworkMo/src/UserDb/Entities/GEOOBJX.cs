#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy GEOOBJX table: one property a column.</summary>
public class GEOOBJX
{
    public Guid GOX_PK { get; set; }
    public Guid GOX_GeoObject_FK { get; set; }
    public Guid? GOX_TableDir_REF { get; set; }
    public Guid GOX_Record_REF { get; set; }
    public DateTime? GOX_TimeStamp { get; set; }
}
