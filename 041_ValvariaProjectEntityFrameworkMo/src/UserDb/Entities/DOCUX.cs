#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy DOCUX table: one property a column.</summary>
public class DOCUX
{
    public Guid DX_PK { get; set; }
    public Guid DX_Docu_FK { get; set; }
    public Guid? DX_TableDir_REF { get; set; }
    public Guid DX_Record_REF { get; set; }
    public int? DX_Visibility { get; set; }
    public DateTime? DX_TimeStamp { get; set; }
}
