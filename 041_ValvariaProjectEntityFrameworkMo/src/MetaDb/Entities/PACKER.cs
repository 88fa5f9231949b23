/*
 * Holds one record as settable properties with no logic. The key and PAC_Manufacturer_FK are
 * non-nullable Guids, and all other columns may be null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy PACKER table: one property a column.</summary>
public class PACKER
{
    public Guid PAC_PK { get; set; }
    public Guid PAC_Manufacturer_FK { get; set; }
    public string PAC_Key { get; set; }
    public string PAC_Description { get; set; }
    public decimal? PAC_Length { get; set; }
    /// <summary>
    /// No check keeps the inner diameter below the outer one.
    /// </summary>
    public decimal? PAC_OuterDiameter { get; set; }
    public decimal? PAC_InnerDiameter { get; set; }
    public int? PAC_SortOrder { get; set; }
    public decimal? PAC_SysData { get; set; }
    public DateTime? PAC_Deleted { get; set; }
    public DateTime? PAC_TimeStamp { get; set; }
}
