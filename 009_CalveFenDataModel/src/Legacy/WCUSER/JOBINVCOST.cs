/*
 * Describes one record of thirty-nine typed properties, each of which stores and fetches its value
 * through the inherited GetPropertyValue<T> and SetPropertyValue calls rather than a backing
 * field. Prices, quantities, rates and margins are nullable decimals, flags are nullable bools and
 * references are nullable Guids. Any of these may therefore be absent, and none is derived from
 * another inside this class. Callers that compute totals must handle null themselves and decide
 * how related values such as price, discount and margin combine.
 */
using System;
using System.Linq.Expressions;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class JOBINVCOST : DataModelBase
    {
        /// <summary>
        /// COST_PK and COST_JobInvPos_FK are the only members of this class that cannot hold null.
        /// Every other property is either a string or a nullable type.
        /// </summary>
        public System.Guid COST_PK { get { return GetPropertyValue<System.Guid>(); } set { SetPropertyValue(value); } }
        public System.Guid COST_JobInvPos_FK { get { return GetPropertyValue<System.Guid>(); } set { SetPropertyValue(value); } }
        public string COST_Key { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string COST_Type { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string COST_Position { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string COST_ProductGroup { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string COST_ItemNo { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string COST_Text1 { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string COST_Text2 { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string COST_Text3 { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// The purchase price, the two quantities and the two prices are independent values. They
        /// are not multiplied or checked against each other here, so any line total is left to the
        /// caller. Under C# lifted operators, a null quantity times a price gives null, not zero.
        /// For example, (decimal?)null * 12.50m evaluates to null, and a sum over such products
        /// also becomes null unless nulls are replaced first.
        /// </summary>
        public System.Nullable<decimal> COST_PurchasePrice { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> COST_PurchaseDate { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> COST_Quantity1 { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> COST_Quantity2 { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public string COST_Unit { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> COST_Price1 { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> COST_Price2 { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// COST_VATRate and COST_Discount carry no fixed scale in this class. Whether a rate is
        /// stored as 19 or as 0.19 is not decided here, so check the code that writes them before
        /// doing arithmetic with them.
        /// </summary>
        public System.Nullable<decimal> COST_VATRate { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public string COST_Status { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> COST_Discount { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// These flags are three-valued: null, true and false. A test such as COST_FixedPrice ==
        /// true treats null as false, while COST_FixedPrice != false treats null as true, so choose
        /// the comparison deliberately.
        /// </summary>
        public System.Nullable<bool> COST_FixedPrice { get { return GetPropertyValue<System.Nullable<bool>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<bool> COST_WithEasyOfUse { get { return GetPropertyValue<System.Nullable<bool>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<bool> COST_CarriagePaid { get { return GetPropertyValue<System.Nullable<bool>>(); } set { SetPropertyValue(value); } }
        public string COST_RevenueAccount { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> COST_RevenuePrice { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> COST_RevenueMargin { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<bool> COST_GoverningPosition { get { return GetPropertyValue<System.Nullable<bool>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.Guid> COST_Supplier_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>(); } set { SetPropertyValue(value); } }
        public string COST_SupplierReference { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// COST_OnStock is a nullable int, so unlike the decimal quantities above it cannot hold a
        /// fractional amount. Assigning a decimal to it needs an explicit cast that truncates, for
        /// example 2.7m becomes 2.
        /// </summary>
        public System.Nullable<int> COST_OnStock { get { return GetPropertyValue<System.Nullable<int>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> COST_LastUsed { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> COST_OrderDate { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.Guid> COST_Equipment_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.Guid> COST_Operator_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>(); } set { SetPropertyValue(value); } }
        public string COST_Memo { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// The trailing SortOrder, SysData, Deleted and TimeStamp columns have the same types as
        /// those ending JOBGPX and JOBHIST. Code that handles these columns generically can rely on
        /// matching types under each prefix.
        /// </summary>
        public System.Nullable<int> COST_SortOrder { get { return GetPropertyValue<System.Nullable<int>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> COST_SysData { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> COST_Deleted { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> COST_TimeStamp { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
    }
}
