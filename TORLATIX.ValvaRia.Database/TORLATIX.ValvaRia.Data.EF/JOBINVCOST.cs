// Generated from the JOBINVCOST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBINVCOST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBINVCOST")]
    [Serializable]
    public partial class JOBINVCOST : TrackedEntity
    {
        /// <summary>
        /// COST_PK is the only EntityKeyProperty in JOBINVCOST, so a cost row's identity is this
        /// Guid. Its setter passes the literal "COST_PK" to SetValue, and a rename has to keep that
        /// literal in step.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid COST_PK { get => _COST_PK; set => SetValue(ref _COST_PK, value, "COST_PK"); }
        private Guid _COST_PK;

        /// <summary>
        /// COST_JobInvPos_FK is the one non-nullable Guid besides the key. Its name matches the
        /// JOBINVPOS entity in this document, but this class declares only the scalar value and no
        /// navigation property or association.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid COST_JobInvPos_FK { get => _COST_JobInvPos_FK; set => SetValue(ref _COST_JobInvPos_FK, value, "COST_JobInvPos_FK"); }
        private Guid _COST_JobInvPos_FK;

        /// <summary>
        /// COST_Key, COST_Type and COST_Position are nullable strings. Any ordering by
        /// COST_Position is textual, so under ordinal comparison "10" comes before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Key { get => _COST_Key; set => SetValue(ref _COST_Key, value, "COST_Key"); }
        private string _COST_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Type { get => _COST_Type; set => SetValue(ref _COST_Type, value, "COST_Type"); }
        private string _COST_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Position { get => _COST_Position; set => SetValue(ref _COST_Position, value, "COST_Position"); }
        private string _COST_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ProductGroup { get => _COST_ProductGroup; set => SetValue(ref _COST_ProductGroup, value, "COST_ProductGroup"); }
        private string _COST_ProductGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ItemNo { get => _COST_ItemNo; set => SetValue(ref _COST_ItemNo, value, "COST_ItemNo"); }
        private string _COST_ItemNo;

        /// <summary>
        /// The three text columns are independent nullable strings; nothing here joins them or
        /// requires them to be filled in order.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Text1 { get => _COST_Text1; set => SetValue(ref _COST_Text1, value, "COST_Text1"); }
        private string _COST_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Text2 { get => _COST_Text2; set => SetValue(ref _COST_Text2, value, "COST_Text2"); }
        private string _COST_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Text3 { get => _COST_Text3; set => SetValue(ref _COST_Text3, value, "COST_Text3"); }
        private string _COST_Text3;

        /// <summary>
        /// COST_PurchasePrice is a decimal? and COST_PurchaseDate is a separate DateTime?. Either
        /// can be null while the other is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_PurchasePrice { get => _COST_PurchasePrice; set => SetValue(ref _COST_PurchasePrice, value, "COST_PurchasePrice"); }
        private decimal? _COST_PurchasePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_PurchaseDate { get => _COST_PurchaseDate; set => SetValue(ref _COST_PurchaseDate, value, "COST_PurchaseDate"); }
        private DateTime? _COST_PurchaseDate;

        /// <summary>
        /// Quantities and prices are nullable decimals, and C# lifted operators propagate null.
        /// COST_Quantity1 = 3 and COST_Price1 = 12.50 multiply to 37.50, but with COST_Price1 null
        /// the product is null, not 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Quantity1 { get => _COST_Quantity1; set => SetValue(ref _COST_Quantity1, value, "COST_Quantity1"); }
        private decimal? _COST_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Quantity2 { get => _COST_Quantity2; set => SetValue(ref _COST_Quantity2, value, "COST_Quantity2"); }
        private decimal? _COST_Quantity2;

        /// <summary>
        /// COST_Unit is a free string beside the quantities. Nothing in this class checks that a
        /// unit is present when a quantity is.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Unit { get => _COST_Unit; set => SetValue(ref _COST_Unit, value, "COST_Unit"); }
        private string _COST_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Price1 { get => _COST_Price1; set => SetValue(ref _COST_Price1, value, "COST_Price1"); }
        private decimal? _COST_Price1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Price2 { get => _COST_Price2; set => SetValue(ref _COST_Price2, value, "COST_Price2"); }
        private decimal? _COST_Price2;

        /// <summary>
        /// COST_VATRate is stored as a plain nullable decimal. The class applies no scale or range,
        /// so whatever form callers write is what comes back.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_VATRate { get => _COST_VATRate; set => SetValue(ref _COST_VATRate, value, "COST_VATRate"); }
        private decimal? _COST_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Status { get => _COST_Status; set => SetValue(ref _COST_Status, value, "COST_Status"); }
        private string _COST_Status;

        /// <summary>
        /// COST_Discount is a single decimal?, whereas JOBINVPOS carries two discount columns and
        /// JOBINVOICE three discount groups.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Discount { get => _COST_Discount; set => SetValue(ref _COST_Discount, value, "COST_Discount"); }
        private decimal? _COST_Discount;

        /// <summary>
        /// These bool? columns have three states. A test like COST_FixedPrice == true treats null
        /// the same as false, while !COST_FixedPrice.Value throws InvalidOperationException on
        /// null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_FixedPrice { get => _COST_FixedPrice; set => SetValue(ref _COST_FixedPrice, value, "COST_FixedPrice"); }
        private bool? _COST_FixedPrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_WithEasyOfUse { get => _COST_WithEasyOfUse; set => SetValue(ref _COST_WithEasyOfUse, value, "COST_WithEasyOfUse"); }
        private bool? _COST_WithEasyOfUse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_CarriagePaid { get => _COST_CarriagePaid; set => SetValue(ref _COST_CarriagePaid, value, "COST_CarriagePaid"); }
        private bool? _COST_CarriagePaid;

        /// <summary>
        /// COST_RevenueAccount is a string, so account identifiers are compared as text, not
        /// numbers.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_RevenueAccount { get => _COST_RevenueAccount; set => SetValue(ref _COST_RevenueAccount, value, "COST_RevenueAccount"); }
        private string _COST_RevenueAccount;

        /// <summary>
        /// COST_RevenuePrice and COST_RevenueMargin are stored separately. Each setter passes only
        /// its own field to SetValue, so this class does not derive one from the other or from the
        /// purchase price.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RevenuePrice { get => _COST_RevenuePrice; set => SetValue(ref _COST_RevenuePrice, value, "COST_RevenuePrice"); }
        private decimal? _COST_RevenuePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RevenueMargin { get => _COST_RevenueMargin; set => SetValue(ref _COST_RevenueMargin, value, "COST_RevenueMargin"); }
        private decimal? _COST_RevenueMargin;

        /// <summary>
        /// COST_GoverningPosition is another three-state bool?, and null is a legal stored value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_GoverningPosition { get => _COST_GoverningPosition; set => SetValue(ref _COST_GoverningPosition, value, "COST_GoverningPosition"); }
        private bool? _COST_GoverningPosition;

        /// <summary>
        /// COST_Supplier_REF is a Guid?, while COST_SupplierReference below is a string. The two
        /// are distinct columns of different types and are not kept in step by this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COST_Supplier_REF { get => _COST_Supplier_REF; set => SetValue(ref _COST_Supplier_REF, value, "COST_Supplier_REF"); }
        private Guid? _COST_Supplier_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_SupplierReference { get => _COST_SupplierReference; set => SetValue(ref _COST_SupplierReference, value, "COST_SupplierReference"); }
        private string _COST_SupplierReference;

        /// <summary>
        /// COST_OnStock is an int?, unlike the decimal quantities, so it holds whole numbers only.
        /// Assigning a decimal such as 2.5m needs an explicit cast that truncates to 2.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COST_OnStock { get => _COST_OnStock; set => SetValue(ref _COST_OnStock, value, "COST_OnStock"); }
        private int? _COST_OnStock;

        /// <summary>
        /// COST_LastUsed and COST_OrderDate are independent nullable dates; no ordering between
        /// them is enforced here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_LastUsed { get => _COST_LastUsed; set => SetValue(ref _COST_LastUsed, value, "COST_LastUsed"); }
        private DateTime? _COST_LastUsed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_OrderDate { get => _COST_OrderDate; set => SetValue(ref _COST_OrderDate, value, "COST_OrderDate"); }
        private DateTime? _COST_OrderDate;

        /// <summary>
        /// COST_Equipment_REF and COST_Operator_REF are nullable Guid links that can be left null
        /// on any cost row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COST_Equipment_REF { get => _COST_Equipment_REF; set => SetValue(ref _COST_Equipment_REF, value, "COST_Equipment_REF"); }
        private Guid? _COST_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COST_Operator_REF { get => _COST_Operator_REF; set => SetValue(ref _COST_Operator_REF, value, "COST_Operator_REF"); }
        private Guid? _COST_Operator_REF;

        /// <summary>
        /// COST_Memo is an unbounded nullable string as far as this class goes; any length limit
        /// comes from the mapped column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Memo { get => _COST_Memo; set => SetValue(ref _COST_Memo, value, "COST_Memo"); }
        private string _COST_Memo;

        /// <summary>
        /// COST_SortOrder is nullable, so sorting cost rows has to place null values explicitly.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COST_SortOrder { get => _COST_SortOrder; set => SetValue(ref _COST_SortOrder, value, "COST_SortOrder"); }
        private int? _COST_SortOrder;

        /// <summary>
        /// COST_SysData keeps the decimal? type that every trailing SysData column in this document
        /// uses.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SysData { get => _COST_SysData; set => SetValue(ref _COST_SysData, value, "COST_SysData"); }
        private decimal? _COST_SysData;

        /// <summary>
        /// COST_Deleted is a DateTime?, so checks test HasValue rather than a flag.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_Deleted { get => _COST_Deleted; set => SetValue(ref _COST_Deleted, value, "COST_Deleted"); }
        private DateTime? _COST_Deleted;

        /// <summary>
        /// COST_TimeStamp is a DateTime?, not a row-version byte array, so it carries a date value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_TimeStamp { get => _COST_TimeStamp; set => SetValue(ref _COST_TimeStamp, value, "COST_TimeStamp"); }
        private DateTime? _COST_TimeStamp;
    }
}
