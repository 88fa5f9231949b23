/*
 * Holds one record as public auto-properties with no behaviour. Apart from the Guid key, every
 * column is nullable, so code reading it must handle missing values.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy METAVER table: one property a column.</summary>
public class METAVER
{
    public Guid VER_PK { get; set; }
    public string VER_Version { get; set; }
    public DateTime? VER_Date { get; set; }
    public string VER_Type { get; set; }
    public string VER_Creator { get; set; }
    public int? VER_Update { get; set; }
    public string VER_Memo { get; set; }
    public string VER_Security { get; set; }
    public Guid? VER_GUID { get; set; }
    public DateTime? VER_TimeStamp { get; set; }
}
