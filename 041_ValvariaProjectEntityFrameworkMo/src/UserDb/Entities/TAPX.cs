#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy TAPX table: one property a column.</summary>
public class TAPX
{
    public Guid TAPX_PK { get; set; }
    public Guid TAPX_TechAsst_FK { get; set; }
    public Guid? TAPX_Participant_REF { get; set; }
    public string TAPX_Type { get; set; }
    public DateTime? TAPX_TimeStamp { get; set; }
}
