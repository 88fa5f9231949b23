/*
 * Holds one building row of the NODBLDG table, linked to its node by a non-nullable Guid and to
 * building, manufacturer, cover, entry and point rows by nullable Guids. Dimensions, surfaces and
 * volumes are separate `decimal?` columns with no units and no derived totals, and the class
 * checks nothing, so related columns can disagree unless the writer keeps them consistent.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy NODBLDG table: one property a column.</summary>
public class NODBLDG
{
    public Guid NOB_PK { get; set; }
    /// <summary>
    /// Non-nullable, so every building row carries a node value.
    /// </summary>
    public Guid NOB_Node_FK { get; set; }
    public Guid? NOB_Building_REF { get; set; }
    public string NOB_Key { get; set; }
    public string NOB_Type { get; set; }
    public string NOB_Number { get; set; }
    public Guid? NOB_Manufacturer_REF { get; set; }
    public string NOB_BuildingType { get; set; }
    public string NOB_BuildingClass { get; set; }
    public string NOB_InventoryNumber { get; set; }
    public string NOB_Function { get; set; }
    public string NOB_Object { get; set; }
    public string NOB_ObjectType { get; set; }
    /// <summary>
    /// The dimensions come in groups of two sizes and a height, for the top cover, bottom cover,
    /// top and bottom; no unit is stated in the type.
    /// </summary>
    public decimal? NOB_TopCoverSize1 { get; set; }
    public decimal? NOB_TopCoverSize2 { get; set; }
    public decimal? NOB_TopCoverHeight { get; set; }
    public decimal? NOB_BottomCoverSize1 { get; set; }
    public decimal? NOB_BottomCoverSize2 { get; set; }
    public decimal? NOB_BottomCoverHeight { get; set; }
    public decimal? NOB_TopSize1 { get; set; }
    public decimal? NOB_TopSize2 { get; set; }
    public decimal? NOB_TopHeight { get; set; }
    public decimal? NOB_BottomSize1 { get; set; }
    public decimal? NOB_BottomSize2 { get; set; }
    public decimal? NOB_BottomHeight { get; set; }
    public decimal? NOB_SensorPosition { get; set; }
    public string NOB_Material { get; set; }
    public string NOB_Protection { get; set; }
    public string NOB_Sealing { get; set; }
    public string NOB_Bypass { get; set; }
    public string NOB_Certifiacte { get; set; }
    public int? NOB_NumberOfCones { get; set; }
    public Guid? NOB_Cover_REF { get; set; }
    public Guid? NOB_Entry_REF { get; set; }
    public Guid? NOB_Point_REF { get; set; }
    public decimal? NOB_InflowHeight { get; set; }
    public decimal? NOB_OutflowHeight { get; set; }
    /// <summary>
    /// A typed date and a free-text date are both stored, and nothing keeps them in step.
    /// </summary>
    public DateTime? NOB_ConstructionDate { get; set; }
    public string NOB_ConstructionDateText { get; set; }
    public DateTime? NOB_RenewDate { get; set; }
    public DateTime? NOB_StartupDate { get; set; }
    public string NOB_DataState { get; set; }
    public string NOB_Memo { get; set; }
    /// <summary>
    /// The surface and volume columns are independent; none is computed from the others.
    /// </summary>
    public decimal? NOB_Surface { get; set; }
    public decimal? NOB_SurfaceTank { get; set; }
    public decimal? NOB_SurfaceExtra { get; set; }
    public decimal? NOB_SurfaceOther { get; set; }
    public decimal? NOB_SurfaceSensor { get; set; }
    public decimal? NOB_Volume { get; set; }
    public decimal? NOB_VolumeExtra { get; set; }
    public decimal? NOB_VolumnOther { get; set; }
    /// <summary>
    /// The branch count is an int and the list is a string, and the class never checks the count
    /// against the list.
    /// </summary>
    public int? NOB_InletBranches { get; set; }
    public string NOB_InletLists { get; set; }
    /// <summary>
    /// Unlike the other `_REF` columns, this one is a string rather than a Guid.
    /// </summary>
    public string NOB_Foreign_REF { get; set; }
    public int? NOB_SortOrder { get; set; }
    public decimal? NOB_SysData { get; set; }
    public DateTime? NOB_Deleted { get; set; }
    public DateTime? NOB_TimeStamp { get; set; }
}
