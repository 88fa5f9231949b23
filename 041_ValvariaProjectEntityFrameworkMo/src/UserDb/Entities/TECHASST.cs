/*
 * Carries one TECHASST row for the TECHASST table, keyed by TEA_PK. It is the principal of three
 * configured relationships, from NODE, SECTION and TAPX. None of them cascades, so deleting a
 * TECHASST row does not remove the rows that point at it.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy TECHASST table: one property a column.</summary>
public class TECHASST
{
    /// <summary>
    /// This is the key that NODE.OBJ_TechAsst_FK, SECTION.OBJ_TechAsst_FK and TAPX.TAPX_TechAsst_FK
    /// refer to in the model.
    /// </summary>
    public Guid TEA_PK { get; set; }
    /// <summary>
    /// Refers to a TECHASST row by value only. No self-relationship is configured, so the model
    /// does not check that the referenced row exists.
    /// </summary>
    public Guid? TEA_TechAsst_REF { get; set; }
    public string TEA_ObjectKey { get; set; }
    public string TEA_ObjectType { get; set; }
    public string TEA_OldObjectType { get; set; }
    public string TEA_SubObject1 { get; set; }
    public string TEA_SubObject2 { get; set; }
    public Guid? TEA_Location_REF { get; set; }
    public string TEA_LISA_GUID { get; set; }
    public int? TEA_Order_ID { get; set; }
    public string TEA_State { get; set; }
    public string TEA_GEOName { get; set; }
    public int? TEA_GEOObject { get; set; }
    public string TEA_GEOSoftware { get; set; }
    public string TEA_GEOType { get; set; }
    public string TEA_Shape_WKT { get; set; }
    public int? TEA_PolygonType { get; set; }
    public int? TEA_YearOfConstruction { get; set; }
    public string TEA_YearOfConstructionText { get; set; }
    public string TEA_DrainageType { get; set; }
    public string TEA_SoilType { get; set; }
    public bool? TEA_FloodArea { get; set; }
    public string TEA_ProtectionArea { get; set; }
    public string TEA_WasteWaterType { get; set; }
    public string TEA_GroundWater { get; set; }
    public string TEA_HazardSubstance { get; set; }
    public int? TEA_RehabType { get; set; }
    public decimal? TEA_OverallScore { get; set; }
    public decimal? TEA_OverallGrade { get; set; }
    public string TEA_Memo { get; set; }
    public string TEA_ReqXYAccuracy { get; set; }
    public string TEA_ReqZAccuracy { get; set; }
    public int? TEA_FunctionMask { get; set; }
    public bool? TEA_IsDefault { get; set; }
    public bool? TEA_ExistMap { get; set; }
    public string TEA_VVSNumber { get; set; }
    public decimal? TEA_Discount { get; set; }
    public bool? TEA_MailMerge { get; set; }
    public int? TEA_MailLevel { get; set; }
    public DateTime? TEA_MailDate { get; set; }
    public string TEA_DispoMemo { get; set; }
    /// <summary>
    /// The Responsible and DefTemplate _REF columns are likewise optional Guids with no
    /// relationship configured.
    /// </summary>
    public Guid? TEA_Responsible1_REF { get; set; }
    public Guid? TEA_Responsible2_REF { get; set; }
    public Guid? TEA_DefTemplate_REF { get; set; }
    public string TEA_Foreign_REF { get; set; }
    public string TEA_Path { get; set; }
    public int? TEA_SortOrder { get; set; }
    public decimal? TEA_SysData { get; set; }
    public DateTime? TEA_Deleted { get; set; }
    public DateTime? TEA_TimeStamp { get; set; }
}
