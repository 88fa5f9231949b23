/*
 * Holds one JOBINVCOST row as a plain property bag; COST_PK and COST_JobInvPos_FK are its only
 * non-nullable columns, and all amounts are nullable decimals, so a missing price is null rather
 * than zero.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBINVCOST table: one property a column.</summary>
public class JOBINVCOST
{
    public Guid COST_PK { get; set; }
    public Guid COST_JobInvPos_FK { get; set; }
    public string COST_Key { get; set; }
    public string COST_Type { get; set; }
    public string COST_Position { get; set; }
    public string COST_ProductGroup { get; set; }
    public string COST_ItemNo { get; set; }
    public string COST_Text1 { get; set; }
    public string COST_Text2 { get; set; }
    public string COST_Text3 { get; set; }
    public decimal? COST_PurchasePrice { get; set; }
    public DateTime? COST_PurchaseDate { get; set; }
    /// <summary>
    /// Quantities and prices each come in two numbered slots of the same type, and this class does
    /// no arithmetic between them.
    /// </summary>
    public decimal? COST_Quantity1 { get; set; }
    public decimal? COST_Quantity2 { get; set; }
    public string COST_Unit { get; set; }
    public decimal? COST_Price1 { get; set; }
    public decimal? COST_Price2 { get; set; }
    public decimal? COST_VATRate { get; set; }
    public string COST_Status { get; set; }
    public decimal? COST_Discount { get; set; }
    /// <summary>
    /// These flags are bool?, so each has three states: true, false, or null when the column is
    /// empty.
    /// </summary>
    public bool? COST_FixedPrice { get; set; }
    public bool? COST_WithEasyOfUse { get; set; }
    public bool? COST_CarriagePaid { get; set; }
    public string COST_RevenueAccount { get; set; }
    public decimal? COST_RevenuePrice { get; set; }
    public decimal? COST_RevenueMargin { get; set; }
    public bool? COST_GoverningPosition { get; set; }
    /// <summary>
    /// Supplier, equipment and operator are nullable Guid references with no navigation properties,
    /// and COST_SupplierReference beside them is separate text.
    /// </summary>
    public Guid? COST_Supplier_REF { get; set; }
    public string COST_SupplierReference { get; set; }
    public int? COST_OnStock { get; set; }
    public DateTime? COST_LastUsed { get; set; }
    public DateTime? COST_OrderDate { get; set; }
    public Guid? COST_Equipment_REF { get; set; }
    public Guid? COST_Operator_REF { get; set; }
    public string COST_Memo { get; set; }
    public int? COST_SortOrder { get; set; }
    public decimal? COST_SysData { get; set; }
    public DateTime? COST_Deleted { get; set; }
    public DateTime? COST_TimeStamp { get; set; }
}
