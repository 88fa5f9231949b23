/*
 * Carries one USRCOLEXT row for the USRCOLEXT table, keyed by EXT_PK, with the property, operator
 * and value held as text. EXT_Column_FK is a required Guid and EXT_Template_FK an optional one,
 * and ConfigureProperties ties neither to a table.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy USRCOLEXT table: one property a column.</summary>
public class USRCOLEXT
{
    public Guid EXT_PK { get; set; }
    public Guid? EXT_Template_FK { get; set; }
    public Guid EXT_Column_FK { get; set; }
    public string EXT_Type { get; set; }
    public string EXT_Property { get; set; }
    public string EXT_Operator { get; set; }
    public string EXT_Value { get; set; }
    public long? EXT_Control { get; set; }
    public int? EXT_SortOrder { get; set; }
    public decimal? EXT_SysData { get; set; }
    public DateTime? EXT_Deleted { get; set; }
    public DateTime? EXT_TimeStamp { get; set; }
}
