/*
 * Holds one record's columns as settable properties with no logic. Its two Guid columns are
 * non-nullable, so neither can hold null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy METACLASS table: one property a column.</summary>
public class METACLASS
{
    public Guid CLASS_PK { get; set; }
    public Guid CLASS_Template_FK { get; set; }
    public string CLASS_Key { get; set; }
    public string CLASS_Type { get; set; }
    /// <summary>
    /// From and To are independent nullable decimals. No check keeps From at or below To, and
    /// either may be null.
    /// </summary>
    public decimal? CLASS_NumberFrom { get; set; }
    public decimal? CLASS_NumberTo { get; set; }
    public string CLASS_Description { get; set; }
    public int? CLASS_Color { get; set; }
    public string CLASS_TextA { get; set; }
    public string CLASS_TextB { get; set; }
    public int? CLASS_ButtonColor { get; set; }
    public string CLASS_ButtonCaption { get; set; }
    public int? CLASS_SortOrder { get; set; }
    public decimal? CLASS_SysData { get; set; }
    public DateTime? CLASS_Deleted { get; set; }
    public DateTime? CLASS_TimeStamp { get; set; }
}
