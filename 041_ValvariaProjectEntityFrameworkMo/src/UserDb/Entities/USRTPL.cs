/*
 * Carries one USRTPL row for the USRTPL table, keyed by TPL_PK, with no relationships configured.
 * Most columns are strings for default names, fields and paths. Since nullable annotations are
 * off, EF Core treats each of them as optional.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy USRTPL table: one property a column.</summary>
public class USRTPL
{
    public Guid TPL_PK { get; set; }
    /// <summary>
    /// TPL_Catalog_REF and TPL_BasedOn_REF are optional Guids with no configured relationship, so
    /// following either one takes an explicit query by value.
    /// </summary>
    public Guid? TPL_Catalog_REF { get; set; }
    public Guid? TPL_BasedOn_REF { get; set; }
    public string TPL_Key { get; set; }
    public string TPL_Type { get; set; }
    public string TPL_Description { get; set; }
    public string TPL_Version { get; set; }
    public string TPL_Unit { get; set; }
    public string TPL_DefaultOSD { get; set; }
    /// <summary>
    /// TPL_Editable and TPL_Updatable are bool?, so null is a third state beside true and false.
    /// </summary>
    public bool? TPL_Editable { get; set; }
    public bool? TPL_Updatable { get; set; }
    public DateTime? TPL_InstallDate { get; set; }
    public string TPL_InstallUser { get; set; }
    public DateTime? TPL_UpdateDate { get; set; }
    public string TPL_UpdateUser { get; set; }
    public string TPL_ListNamePrefix { get; set; }
    public string TPL_VariantNamePrefix { get; set; }
    public string TPL_DefaultResourcePath { get; set; }
    public string TPL_DefaultSymbolPath { get; set; }
    /// <summary>
    /// The Symbol, Class, Rehab and Color defaults each repeat for Sec, Nod and Lat, so the three
    /// groups keep the same shape across these columns.
    /// </summary>
    public string TPL_DefaultSecSymbolField { get; set; }
    public string TPL_DefaultNodSymbolField { get; set; }
    public string TPL_DefaultLatSymbolField { get; set; }
    public string TPL_DefaultSecClassName { get; set; }
    public string TPL_DefaultSecClassField { get; set; }
    public string TPL_DefaultNodClassName { get; set; }
    public string TPL_DefaultNodClassField { get; set; }
    public string TPL_DefaultLatClassName { get; set; }
    public string TPL_DefaultLatClassField { get; set; }
    public string TPL_DefaultSecRehabName { get; set; }
    public string TPL_DefaultSecRehabField { get; set; }
    public string TPL_DefaultNodRehabName { get; set; }
    public string TPL_DefaultNodRehabField { get; set; }
    public string TPL_DefaultLatRehabName { get; set; }
    public string TPL_DefaultLatRehabField { get; set; }
    public string TPL_DefaultSecColorField { get; set; }
    public string TPL_DefaultNodColorField { get; set; }
    public string TPL_DefaultLatColorField { get; set; }
    public string TPL_ImportMap { get; set; }
    public string TPL_ExportMap { get; set; }
    public int? TPL_SortOrder { get; set; }
    public decimal? TPL_SysData { get; set; }
    public DateTime? TPL_Deleted { get; set; }
    public DateTime? TPL_TimeStamp { get; set; }
}
