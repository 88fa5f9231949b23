#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBOBJX table: one property a column.</summary>
public class JOBOBJX
{
    public Guid JOX_PK { get; set; }
    public string JOX_Type { get; set; }
    public Guid JOX_Job_REF { get; set; }
    public Guid? JOX_Object_REF { get; set; }
    public DateTime? JOX_TimeStamp { get; set; }
}
