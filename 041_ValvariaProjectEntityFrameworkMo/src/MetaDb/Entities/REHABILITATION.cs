/*
 * Stores one record as public auto-properties with no behaviour. Besides the Guid key,
 * REHA_Created and REHA_Updated are the only non-nullable columns.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy REHABILITATION table: one property a column.</summary>
public class REHABILITATION
{
    public Guid REHA_PK { get; set; }
    public int? REHA_Ordinal { get; set; }
    public string REHA_Country { get; set; }
    public string REHA_Language { get; set; }
    public string REHA_BaseType { get; set; }
    public string REHA_CustomType { get; set; }
    public string REHA_Version { get; set; }
    /// <summary>
    /// Non-nullable DateTime values read as DateTime.MinValue if never assigned. Nothing here keeps
    /// Updated at or after Created.
    /// </summary>
    public DateTime REHA_Created { get; set; }
    public DateTime REHA_Updated { get; set; }
    public string REHA_Description { get; set; }
    public Guid? REHA_Catalog_REF { get; set; }
    public Guid? REHA_CatPro_REF { get; set; }
    public Guid? REHA_Template_REF { get; set; }
    /// <summary>
    /// As a nullable 64-bit long, this can hold null as well as any long value.
    /// </summary>
    public long? REHA_Style { get; set; }
    public string REHA_Memo { get; set; }
    public string REHA_DefaultCurrency { get; set; }
    public string REHA_DefaultLengthUnit { get; set; }
    public int? REHA_SortOrder { get; set; }
    public decimal? REHA_SysData { get; set; }
    public DateTime? REHA_Deleted { get; set; }
    public DateTime? REHA_TimeStamp { get; set; }
}
