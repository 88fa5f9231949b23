/*
 * Keeps one record as a flat set of public auto-properties that run no code, so nothing here
 * validates prices, quantities or links to other rows. Only the Guid key is non-nullable, and
 * every other column, including the five Guid references, may be null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy SINGLEMETHOD table: one property a column.</summary>
public class SINGLEMETHOD
{
    public Guid SM_PK { get; set; }
    public Guid? SM_Rehab_FK { get; set; }
    public Guid? SM_MethodGroup_FK { get; set; }
    public string SM_Key { get; set; }
    public string SM_Type { get; set; }
    public string SM_EvalGroup { get; set; }
    public string SM_DefectGroup { get; set; }
    public string SM_ProductGroup { get; set; }
    public string SM_Standard { get; set; }
    public string SM_WorkProc { get; set; }
    public int? SM_Number { get; set; }
    public string SM_Position { get; set; }
    public string SM_SubPosition { get; set; }
    public string SM_ItemNo { get; set; }
    public string SM_Text1 { get; set; }
    public string SM_Text2 { get; set; }
    public string SM_Text3 { get; set; }
    public decimal? SM_PurchasePrice { get; set; }
    public DateTime? SM_PurchaseDate { get; set; }
    /// <summary>
    /// The three quantities and three prices are separate nullable decimals. No total is stored or
    /// computed here, so the caller must work out any product, such as 2.5 times 40.00 = 100.00.
    /// </summary>
    public decimal? SM_Quantity1 { get; set; }
    public decimal? SM_Quantity2 { get; set; }
    public decimal? SM_Quantity3 { get; set; }
    public string SM_Unit { get; set; }
    public decimal? SM_Price1 { get; set; }
    public decimal? SM_Price2 { get; set; }
    public decimal? SM_Price3 { get; set; }
    /// <summary>
    /// There is no range check: the class stores whatever rate is set, negative or not, and a null
    /// stays distinct from 0.
    /// </summary>
    public decimal? SM_VATRate { get; set; }
    public string SM_Status { get; set; }
    public long? SM_ObjectType { get; set; }
    /// <summary>
    /// As bool? this has three states, and a null here is not the same as false.
    /// </summary>
    public bool? SM_WholeLength { get; set; }
    public string SM_LengthType { get; set; }
    public decimal? SM_DefaultLength { get; set; }
    public string SM_DefaultLengthUnit { get; set; }
    public decimal? SM_AttributeLimit { get; set; }
    public string SM_Accessible { get; set; }
    public decimal? SM_Lifetime { get; set; }
    public int? SM_Color { get; set; }
    public string SM_Symbol { get; set; }
    public decimal? SM_Discount { get; set; }
    /// <summary>
    /// Nothing here links this flag to the price columns.
    /// </summary>
    public bool? SM_FixedPrice { get; set; }
    public string SM_RevenueAccount { get; set; }
    public decimal? SM_RevenuePrice { get; set; }
    public decimal? SM_RevenueMargin { get; set; }
    public bool? SM_GoverningPosition { get; set; }
    public decimal? SM_MinLengthCharge { get; set; }
    public string SM_WastageCharge { get; set; }
    public decimal? SM_PerformAcceptance { get; set; }
    public Guid? SM_Supplier_REF { get; set; }
    public string SM_SupplierReference { get; set; }
    /// <summary>
    /// As a nullable int, a stock count here can be negative or null.
    /// </summary>
    public int? SM_OnStock { get; set; }
    public DateTime? SM_LastUsed { get; set; }
    public DateTime? SM_OrderDate { get; set; }
    public Guid? SM_Equipment_REF { get; set; }
    public Guid? SM_Operator_REF { get; set; }
    public string SM_Memo { get; set; }
    public int? SM_SortOrder { get; set; }
    public decimal? SM_SysData { get; set; }
    public DateTime? SM_Deleted { get; set; }
    public DateTime? SM_TimeStamp { get; set; }
}
