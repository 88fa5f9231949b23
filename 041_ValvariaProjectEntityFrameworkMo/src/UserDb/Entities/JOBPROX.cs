#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBPROX table: one property a column.</summary>
public class JOBPROX
{
    public Guid JPPX_PK { get; set; }
    public Guid JPPX_Job_FK { get; set; }
    public Guid? JPPX_Property_REF { get; set; }
    public DateTime? JPPX_TimeStamp { get; set; }
}
