#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy PROPX table: one property a column.</summary>
public class PROPX
{
    public Guid PPX_PK { get; set; }
    public Guid PPX_Property_FK { get; set; }
    public Guid PPX_Participant_FK { get; set; }
    public string PPX_Type { get; set; }
    public DateTime? PPX_TimeStamp { get; set; }
}
