/*
 * Carries one SECSOC row for the SECSOC table, keyed by SOC_PK. SOC_Section_FK is the one link the
 * model enforces, as a foreign key to SECTION, while SOC_Point_REF stays an unchecked Guid.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy SECSOC table: one property a column.</summary>
public class SECSOC
{
    public Guid SOC_PK { get; set; }
    /// <summary>
    /// Because this Guid is non-nullable, EF Core makes the SECTION relationship required. With
    /// DeleteBehavior.NoAction, removing a SECTION does not remove its SECSOC rows, so those rows
    /// need handling first.
    /// </summary>
    public Guid SOC_Section_FK { get; set; }
    public string SOC_Type { get; set; }
    public decimal? SOC_Position { get; set; }
    public string SOC_Material { get; set; }
    public string SOC_Shape { get; set; }
    public string SOC_PackerLength { get; set; }
    public decimal? SOC_InnerDiameter { get; set; }
    public decimal? SOC_OuterDiameter { get; set; }
    public decimal? SOC_TubeLength { get; set; }
    public decimal? SOC_TubeInnerDiameter { get; set; }
    public decimal? SOC_Surface { get; set; }
    public decimal? SOC_SurfaceTank { get; set; }
    public decimal? SOC_SurfaceExtra { get; set; }
    public decimal? SOC_SurfaceOther { get; set; }
    public decimal? SOC_SurfaceSensor { get; set; }
    public decimal? SOC_Volume { get; set; }
    public decimal? SOC_VolumeExtra { get; set; }
    public decimal? SOC_VolumnOther { get; set; }
    public int? SOC_InletBranches { get; set; }
    public string SOC_InletLists { get; set; }
    public string SOC_Memo { get; set; }
    public Guid? SOC_Point_REF { get; set; }
    public int? SOC_SortOrder { get; set; }
    public decimal? SOC_SysData { get; set; }
    public DateTime? SOC_Deleted { get; set; }
    public DateTime? SOC_TimeStamp { get; set; }
}
