#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy NODINSP_MD table: one property a column.</summary>
public class NODINSP_MD
{
    public Guid MD_PK { get; set; }
    public Guid MD_Object_FK { get; set; }
    public int MD_Index { get; set; }
    public int MD_Type { get; set; }
    public string MD_MetaData { get; set; }
}
