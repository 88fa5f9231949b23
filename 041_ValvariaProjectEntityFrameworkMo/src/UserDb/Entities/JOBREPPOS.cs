/*
 * Holds one position row of the JOBREPPOS table, tied to its report by a non-nullable Guid and to
 * methods, cost positions, objects, zones, staff and equipment by nullable Guids. It is a bare
 * property bag: no totals are computed and no column is checked against another, so any
 * consistency between quantities, prices and totals must be kept by the code that fills it.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBREPPOS table: one property a column.</summary>
public class JOBREPPOS
{
    public Guid POS_PK { get; set; }
    /// <summary>
    /// This is the only link besides the key that cannot be null, so every position carries a
    /// report value.
    /// </summary>
    public Guid POS_JobReport_FK { get; set; }
    public Guid? POS_RepPos_REF { get; set; }
    public string POS_Type { get; set; }
    /// <summary>
    /// `int?`, so a missing level is null rather than zero.
    /// </summary>
    public int? POS_Level { get; set; }
    public string POS_ProductGroup { get; set; }
    public string POS_RehabGroup { get; set; }
    public Guid? POS_MethodGroup_REF { get; set; }
    public Guid? POS_SingleMethod_REF { get; set; }
    public Guid? POS_CostPos_REF { get; set; }
    public string POS_WorkProc { get; set; }
    /// <summary>
    /// `POS_Number` is an int, but `POS_Position` and `POS_SubPosition` are strings, so position
    /// labels are free text.
    /// </summary>
    public int? POS_Number { get; set; }
    public string POS_Position { get; set; }
    public string POS_SubPosition { get; set; }
    public string POS_ItemNo { get; set; }
    public string POS_Text1 { get; set; }
    public string POS_Text2 { get; set; }
    public string POS_Text3 { get; set; }
    /// <summary>
    /// Quantities, prices, discounts, VAT rate and totals come in numbered pairs of `decimal?`,
    /// which keeps base-10 amounts exact; the class never derives a total from quantity, price and
    /// discount, so these values can disagree unless the writer keeps them in step.
    /// </summary>
    public decimal? POS_Quantity1 { get; set; }
    public decimal? POS_Quantity2 { get; set; }
    public string POS_Unit { get; set; }
    public decimal? POS_Price1 { get; set; }
    public decimal? POS_Price2 { get; set; }
    public decimal? POS_Discount1 { get; set; }
    public decimal? POS_Discount2 { get; set; }
    public decimal? POS_VATRate { get; set; }
    public decimal? POS_Total1 { get; set; }
    public decimal? POS_Total2 { get; set; }
    public int? POS_Priority { get; set; }
    public bool? POS_WithEasyToUse { get; set; }
    public bool? POS_Silo { get; set; }
    public bool? POS_CarriagePaid { get; set; }
    public bool? POS_Offers { get; set; }
    public decimal? POS_WaterConsumption { get; set; }
    public decimal? POS_ElectricConsumption { get; set; }
    public string POS_Recipient { get; set; }
    public string POS_DeliveryNote { get; set; }
    public string POS_CargoShip { get; set; }
    public decimal? POS_Distance { get; set; }
    /// <summary>
    /// The clock positions are plain `int?` values with no range enforced here.
    /// </summary>
    public int? POS_ClockPos1 { get; set; }
    public int? POS_ClockPos2 { get; set; }
    public int? POS_Color { get; set; }
    public Guid? POS_JobPos_REF { get; set; }
    /// <summary>
    /// The object kind is kept as a string next to the Guid in `POS_Object_REF`; the class does not
    /// tie the two together.
    /// </summary>
    public string POS_ObjectType { get; set; }
    public Guid? POS_Object_REF { get; set; }
    public Guid? POS_Zone_REF { get; set; }
    public Guid? POS_WorkGroup_REF { get; set; }
    public Guid? POS_WorkProc_REF { get; set; }
    public Guid? POS_Operator_REF { get; set; }
    public Guid? POS_Present_REF { get; set; }
    public Guid? POS_Equipment_REF { get; set; }
    public Guid? POS_Camera_REF { get; set; }
    /// <summary>
    /// The documentation columns are free-text strings.
    /// </summary>
    public string POS_DocuBefore { get; set; }
    public string POS_DocuMillCut { get; set; }
    public string POS_DocuAfter { get; set; }
    public string POS_Memo { get; set; }
    /// <summary>
    /// The three status strings repeat the pattern used in JOBREPORT and JOBVAR.
    /// </summary>
    public string POS_GAEBStatus { get; set; }
    public string POS_MERGEStatus { get; set; }
    public string POS_WORKStatus { get; set; }
    public int? POS_SortOrder { get; set; }
    public decimal? POS_SysData { get; set; }
    public DateTime? POS_Deleted { get; set; }
    public DateTime? POS_TimeStamp { get; set; }
}
