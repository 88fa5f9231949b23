#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy PROJECTPX table: one property a column.</summary>
public class PROJECTPX
{
    public Guid PPX_PK { get; set; }
    public Guid PPX_Project_FK { get; set; }
    public Guid? PPX_Participant_REF { get; set; }
    public string PPX_Type { get; set; }
    public DateTime? PPX_TimeStamp { get; set; }
}
