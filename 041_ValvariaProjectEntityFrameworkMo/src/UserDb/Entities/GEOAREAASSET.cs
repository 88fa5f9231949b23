/*
 * Holds one GEOAREAASSET row with no logic; both references are nullable Guids without
 * navigations, and the asset's kind is kept as text.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy GEOAREAASSET table: one property a column.</summary>
public class GEOAREAASSET
{
    public Guid GEAA_PK { get; set; }
    public Guid? GEAA_GeoArea_REF { get; set; }
    public Guid? GEAA_Asset_REF { get; set; }
    public string GEAA_AssetType { get; set; }
    public string GEAA_ReasonNotCleared { get; set; }
    public int? GEAA_SortOrder { get; set; }
    public decimal? GEAA_SysData { get; set; }
    public DateTime? GEAA_Deleted { get; set; }
    public DateTime? GEAA_TimeStamp { get; set; }
}
