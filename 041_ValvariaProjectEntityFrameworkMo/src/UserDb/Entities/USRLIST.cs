/*
 * Carries one USRLIST row for the USRLIST table, keyed by LIST_PK. LIST_Variant_REF and
 * LIST_BasedOn_REF are optional Guids with no relationship configured.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy USRLIST table: one property a column.</summary>
public class USRLIST
{
    public Guid LIST_PK { get; set; }
    /// <summary>
    /// ConfigureProperties defines no index or alternate key on LIST_Name.
    /// </summary>
    public string LIST_Name { get; set; }
    public Guid? LIST_Variant_REF { get; set; }
    public Guid? LIST_BasedOn_REF { get; set; }
    public string LIST_Item { get; set; }
    public string LIST_Caption { get; set; }
    public string LIST_Description { get; set; }
    public bool? LIST_Comment { get; set; }
    public string LIST_Internal { get; set; }
    public int? LIST_Color { get; set; }
    public string LIST_Icon_ID { get; set; }
    public int? LIST_SortOrder { get; set; }
    public decimal? LIST_SysData { get; set; }
    public DateTime? LIST_Deleted { get; set; }
    public DateTime? LIST_TimeStamp { get; set; }
}
