/*
 * Holds one JOBINVPOS row as a plain property bag; POS_PK and POS_JobInvoice_FK are its only
 * non-nullable columns. Every other reference, to method groups, cost positions, reports, objects,
 * operators and equipment, is a nullable Guid with no navigation property.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBINVPOS table: one property a column.</summary>
public class JOBINVPOS
{
    public Guid POS_PK { get; set; }
    public Guid POS_JobInvoice_FK { get; set; }
    public Guid? POS_InvPos_REF { get; set; }
    public string POS_Type { get; set; }
    /// <summary>
    /// POS_Level is a nullable int, and the class sets no range for it.
    /// </summary>
    public int? POS_Level { get; set; }
    public string POS_Position { get; set; }
    public string POS_ProductGroup { get; set; }
    public string POS_RehabGroup { get; set; }
    public Guid? POS_MethodGroup_REF { get; set; }
    public Guid? POS_SingleMethod_REF { get; set; }
    public Guid? POS_CostPos_REF { get; set; }
    public string POS_ItemNo { get; set; }
    public string POS_Text1 { get; set; }
    public string POS_Text2 { get; set; }
    public string POS_Text3 { get; set; }
    /// <summary>
    /// Quantity, price and total each come in three numbered slots of nullable decimals, while
    /// discounts have only two; no slot is computed from another in this class.
    /// </summary>
    public decimal? POS_Quantity1 { get; set; }
    public decimal? POS_Quantity2 { get; set; }
    public decimal? POS_Quantity3 { get; set; }
    public string POS_Unit { get; set; }
    public decimal? POS_Price1 { get; set; }
    public decimal? POS_Price2 { get; set; }
    public decimal? POS_Price3 { get; set; }
    public decimal? POS_Discount1 { get; set; }
    public decimal? POS_Discount2 { get; set; }
    public decimal? POS_VATRate { get; set; }
    public decimal? POS_Total1 { get; set; }
    public decimal? POS_Total2 { get; set; }
    public decimal? POS_Total3 { get; set; }
    public bool? POS_Offers { get; set; }
    /// <summary>
    /// Both formulas and their result are stored as strings and not evaluated here, so
    /// POS_FormulaResult is independent of the numeric totals.
    /// </summary>
    public string POS_Formula1 { get; set; }
    public string POS_Formula2 { get; set; }
    public string POS_FormulaResult { get; set; }
    /// <summary>
    /// These bool? flags can be null as well as true or false.
    /// </summary>
    public bool? POS_ReportsTo { get; set; }
    public bool? POS_IsCharged { get; set; }
    public int? POS_Priority { get; set; }
    public decimal? POS_WaterConsumption { get; set; }
    public decimal? POS_ElectricConsumption { get; set; }
    public Guid? POS_JobPos_REF { get; set; }
    public Guid? POS_Report_REF { get; set; }
    public Guid? POS_RepPos_REF { get; set; }
    public string POS_ObjectType { get; set; }
    public string POS_Object { get; set; }
    public string POS_Profile { get; set; }
    public decimal? POS_Size1 { get; set; }
    public decimal? POS_Size2 { get; set; }
    public string POS_Material { get; set; }
    public decimal? POS_Distance { get; set; }
    /// <summary>
    /// The two clock positions and POS_Color are nullable int values.
    /// </summary>
    public int? POS_ClockPos1 { get; set; }
    public int? POS_ClockPos2 { get; set; }
    public int? POS_Color { get; set; }
    public Guid? POS_Object_REF { get; set; }
    public Guid? POS_Operator_REF { get; set; }
    public Guid? POS_Present_REF { get; set; }
    public Guid? POS_Equipment_REF { get; set; }
    public Guid? POS_Camera_REF { get; set; }
    public int? POS_SortOrder { get; set; }
    public decimal? POS_SysData { get; set; }
    public DateTime? POS_Deleted { get; set; }
    public DateTime? POS_TimeStamp { get; set; }
}
