#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBPX table: one property a column.</summary>
public class JOBPX
{
    public Guid JPX_PK { get; set; }
    public Guid JPX_Job_FK { get; set; }
    public Guid? JPX_Participant_REF { get; set; }
    public string JPX_Type { get; set; }
    public DateTime? JPX_TimeStamp { get; set; }
}
