/*
 * Maps one COSTPOS row to a class with a settable property per column. Nullable annotations are
 * off for the file, so strings may hold null unmarked. Every column except CP_PK is a string or a
 * nullable type, so any of them may be missing in a row.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy COSTPOS table: one property a column.</summary>
public class COSTPOS
{
    /// <summary>
    /// The only column typed as a non-nullable value; a row without it cannot be represented.
    /// </summary>
    public Guid CP_PK { get; set; }
    public Guid? CP_Rehab_FK { get; set; }
    public Guid? CP_SingleMethod_FK { get; set; }
    public string CP_Key { get; set; }
    public string CP_Type { get; set; }
    public string CP_ProductGroup { get; set; }
    public string CP_Position { get; set; }
    public string CP_ItemNo { get; set; }
    public string CP_Text1 { get; set; }
    public string CP_Text2 { get; set; }
    public string CP_Text3 { get; set; }
    /// <summary>
    /// Money and quantity columns use decimal?, so an empty column reads as null rather than zero,
    /// and decimal avoids binary rounding of the values.
    /// </summary>
    public decimal? CP_PurchasePrice { get; set; }
    public DateTime? CP_PurchaseDate { get; set; }
    public decimal? CP_Quantity1 { get; set; }
    public decimal? CP_Quantity2 { get; set; }
    public decimal? CP_Quantity3 { get; set; }
    public string CP_Unit { get; set; }
    public decimal? CP_Price1 { get; set; }
    public decimal? CP_Price2 { get; set; }
    public decimal? CP_Price3 { get; set; }
    public decimal? CP_VATRate { get; set; }
    public string CP_Status { get; set; }
    public decimal? CP_Discount { get; set; }
    public bool? CP_FixedPrice { get; set; }
    public string CP_RevenueAccount { get; set; }
    public decimal? CP_RevenuePrice { get; set; }
    public decimal? CP_RevenueMargin { get; set; }
    public bool? CP_GoverningPosition { get; set; }
    public Guid? CP_Supplier_REF { get; set; }
    public string CP_SupplierReference { get; set; }
    public int? CP_OnStock { get; set; }
    /// <summary>
    /// The date columns are DateTime? and the counts int?, so each of them may also be absent.
    /// </summary>
    public DateTime? CP_LastUsed { get; set; }
    public DateTime? CP_OrderDate { get; set; }
    public Guid? CP_Equipment_REF { get; set; }
    public Guid? CP_Operator_REF { get; set; }
    public string CP_Memo { get; set; }
    public int? CP_SortOrder { get; set; }
    public decimal? CP_SysData { get; set; }
    public DateTime? CP_Deleted { get; set; }
    public DateTime? CP_TimeStamp { get; set; }
}
