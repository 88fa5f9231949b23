#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy USRVAR table: one property a column.</summary>
public class USRVAR
{
    public Guid VAR_PK { get; set; }
    public Guid? VAR_Template_REF { get; set; }
    public string VAR_Key { get; set; }
    public string VAR_Description { get; set; }
    public int? VAR_SortOrder { get; set; }
    public decimal? VAR_SysData { get; set; }
    public DateTime? VAR_Deleted { get; set; }
    public DateTime? VAR_TimeStamp { get; set; }
}
