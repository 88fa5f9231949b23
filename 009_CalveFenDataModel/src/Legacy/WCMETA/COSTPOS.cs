/*
 * Holds the values of one cost record as properties on a class derived from DataModelBase. Each
 * getter and setter goes through the inherited GetPropertyValue and SetPropertyValue calls, so
 * this class keeps no value in a field of its own. The key is a non-nullable Guid, and every other
 * value type here is nullable, so a missing value stays distinct from zero or false. Every link to
 * another record is a nullable Guid, so a record can exist with any or all of those links left
 * null.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class COSTPOS : DataModelBase
    {
        /// <summary>
        /// This is the only member whose type has no null state, so it always reads as some Guid.
        /// Whether an unassigned key reads as Guid.Empty depends on GetPropertyValue in the base
        /// class.
        /// </summary>
        public Guid CP_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        /// <summary>
        /// The _FK and _REF links in this type are both nullable Guids, so this type requires
        /// neither kind of link to be filled.
        /// </summary>
        public Guid? CP_Rehab_FK { get => GetPropertyValue<Guid?>(); set => SetPropertyValue(value); }
        public Guid? CP_SingleMethod_FK { get => GetPropertyValue<Guid?>(); set => SetPropertyValue(value); }
        /// <summary>
        /// Key, type, group and text values are plain strings, and this class applies no length or
        /// format check to them.
        /// </summary>
        public string CP_Key { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string CP_Type { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string CP_ProductGroup { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string CP_Position { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string CP_ItemNo { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string CP_Text1 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string CP_Text2 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string CP_Text3 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        /// <summary>
        /// Money and amount values use decimal? rather than a floating type, so sums such as 0.1 +
        /// 0.2 give exactly 0.3. Null means no value was given, not 0.
        /// </summary>
        public decimal? CP_PurchasePrice { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public DateTime? CP_PurchaseDate { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
        /// <summary>
        /// The three quantities and the three prices below are independent properties. This class
        /// computes no total from them and does not keep them in step.
        /// </summary>
        public decimal? CP_Quantity1 { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? CP_Quantity2 { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? CP_Quantity3 { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public string CP_Unit { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public decimal? CP_Price1 { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? CP_Price2 { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? CP_Price3 { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? CP_VATRate { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public string CP_Status { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public decimal? CP_Discount { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        /// <summary>
        /// FixedPrice, and GoverningPosition below, are bool?, so null is a third state apart from
        /// false. Code that tests them has to choose how to treat null.
        /// </summary>
        public bool? CP_FixedPrice { get => GetPropertyValue<bool?>(); set => SetPropertyValue(value); }
        public string CP_RevenueAccount { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public decimal? CP_RevenuePrice { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? CP_RevenueMargin { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public bool? CP_GoverningPosition { get => GetPropertyValue<bool?>(); set => SetPropertyValue(value); }
        public Guid? CP_Supplier_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue(value); }
        public string CP_SupplierReference { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        /// <summary>
        /// The stock count is a whole int? while the quantities above are decimal?, so a fractional
        /// amount fits a quantity but not this count.
        /// </summary>
        public int? CP_OnStock { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        public DateTime? CP_LastUsed { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
        public DateTime? CP_OrderDate { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
        public Guid? CP_Equipment_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue(value); }
        public Guid? CP_Operator_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue(value); }
        public string CP_Memo { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public int? CP_SortOrder { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        public decimal? CP_SysData { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        /// <summary>
        /// Deleted is a nullable timestamp rather than a flag, and nothing in this class filters
        /// records by it.
        /// </summary>
        public DateTime? CP_Deleted { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
        public DateTime? CP_TimeStamp { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
    }
}
