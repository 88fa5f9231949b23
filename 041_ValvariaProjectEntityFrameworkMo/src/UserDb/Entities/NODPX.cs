#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy NODPX table: one property a column.</summary>
public class NODPX
{
    public Guid OPX_PK { get; set; }
    public Guid OPX_TableDir_REF { get; set; }
    public Guid OPX_Record_REF { get; set; }
    public Guid? OPX_Participant_REF { get; set; }
    public string OPX_Type { get; set; }
    public int? OPX_Visibility { get; set; }
    public DateTime? OPX_TimeStamp { get; set; }
}
