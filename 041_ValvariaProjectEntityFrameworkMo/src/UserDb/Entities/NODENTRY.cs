/*
 * Holds one entry row of the NODENTRY table, linked to its node by a non-nullable Guid and
 * optionally to a section by a nullable Guid. It mixes numeric geometry, such as sizes, angles and
 * levels, with text for conditions, lining and shapes. No column is parsed or checked here.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy NODENTRY table: one property a column.</summary>
public class NODENTRY
{
    public Guid NOE_PK { get; set; }
    public Guid NOE_Node_FK { get; set; }
    public string NOE_Key { get; set; }
    public string NOE_Type { get; set; }
    public string NOE_Tee { get; set; }
    public string NOE_State { get; set; }
    /// <summary>
    /// `int?` with no range enforced here.
    /// </summary>
    public int? NOE_ClockPosition { get; set; }
    public string NOE_Observation { get; set; }
    public string NOE_Shape { get; set; }
    public decimal? NOE_Size1 { get; set; }
    public decimal? NOE_Size2 { get; set; }
    public decimal? NOE_Height { get; set; }
    public string NOE_Material { get; set; }
    public decimal? NOE_Drop { get; set; }
    public decimal? NOE_BackDrop { get; set; }
    public decimal? NOE_BendClkH { get; set; }
    public decimal? NOE_JointAngle { get; set; }
    public decimal? NOE_TangentAngle { get; set; }
    /// <summary>
    /// Kept as a string, as is `NOE_Shape_WKT`; the class does no parsing.
    /// </summary>
    public string NOE_ConnectionVector_WKT { get; set; }
    public string NOE_Fixing { get; set; }
    /// <summary>
    /// The section kind is a separate string next to this Guid.
    /// </summary>
    public Guid? NOE_Section_REF { get; set; }
    public string NOE_SectionType { get; set; }
    public string NOE_FlowFrom { get; set; }
    public string NOE_FlowTo { get; set; }
    public string NOE_PipeCondition { get; set; }
    public string NOE_SealCondition { get; set; }
    public string NOE_SpecialCondition { get; set; }
    public string NOE_StructureID { get; set; }
    public string NOE_Shape_WKT { get; set; }
    public string NOE_Memo { get; set; }
    public decimal? NOE_DepthToInvert { get; set; }
    public decimal? NOE_InvertLevel { get; set; }
    public string NOE_Lining { get; set; }
    public string NOE_LiningMaterial { get; set; }
    public string NOE_LiningType { get; set; }
    public decimal? NOE_BackdropDia { get; set; }
    public string NOE_Importance { get; set; }
    /// <summary>
    /// The grade is numeric, and its kind is a separate string.
    /// </summary>
    public int? NOE_Grade { get; set; }
    public string NOE_GradeType { get; set; }
    public decimal? NOE_DepthFlow { get; set; }
    /// <summary>
    /// A string, not a bool, so any yes or no value is kept as text.
    /// </summary>
    public string NOE_RequiresAttention { get; set; }
    /// <summary>
    /// A string, unlike the Guid-typed `_REF` columns.
    /// </summary>
    public string NOE_Foreign_REF { get; set; }
    public int? NOE_SortOrder { get; set; }
    public decimal? NOE_SysData { get; set; }
    public DateTime? NOE_Deleted { get; set; }
    public DateTime? NOE_TimeStamp { get; set; }
}
