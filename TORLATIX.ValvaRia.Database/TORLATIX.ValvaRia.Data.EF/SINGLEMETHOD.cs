// Generated from the SINGLEMETHOD table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SINGLEMETHOD row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "SINGLEMETHOD")]
    [Serializable]
    public partial class SINGLEMETHOD : TrackedEntity
    {
        /// <summary>
        /// EntityKeyProperty = true marks SM_PK as the entity key, and it is the only property in
        /// the class marked that way. IsNullable = false matches the non-nullable Guid type, so the
        /// model and the CLR type agree that every row carries a value here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SM_PK { get => _SM_PK; set => SetValue(ref _SM_PK, value, "SM_PK"); }
        /// <summary>
        /// The setter never assigns this field itself. It passes the field by ref to the
        /// TrackedEntity base's SetValue together with the literal "SM_PK", and every other setter
        /// in the class follows the same pattern with its own name.
        /// </summary>
        private Guid _SM_PK;

        /// <summary>
        /// The class declares no navigation properties, so a related row has to be looked up by
        /// matching this Guid. Null means no value is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_Rehab_FK { get => _SM_Rehab_FK; set => SetValue(ref _SM_Rehab_FK, value, "SM_Rehab_FK"); }
        private Guid? _SM_Rehab_FK;

        /// <summary>
        /// A Guid? like SM_Rehab_FK, so a row may leave it empty. Nothing in this class checks
        /// whether the Guid matches any other row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_MethodGroup_FK { get => _SM_MethodGroup_FK; set => SetValue(ref _SM_MethodGroup_FK, value, "SM_MethodGroup_FK"); }
        private Guid? _SM_MethodGroup_FK;

        /// <summary>
        /// Strings are reference types and already admit null, so IsNullable = true needs no
        /// nullable wrapper here. Null stays distinct from any text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Key { get => _SM_Key; set => SetValue(ref _SM_Key, value, "SM_Key"); }
        private string _SM_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Type { get => _SM_Type; set => SetValue(ref _SM_Type, value, "SM_Type"); }
        private string _SM_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_EvalGroup { get => _SM_EvalGroup; set => SetValue(ref _SM_EvalGroup, value, "SM_EvalGroup"); }
        private string _SM_EvalGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_DefectGroup { get => _SM_DefectGroup; set => SetValue(ref _SM_DefectGroup, value, "SM_DefectGroup"); }
        private string _SM_DefectGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_ProductGroup { get => _SM_ProductGroup; set => SetValue(ref _SM_ProductGroup, value, "SM_ProductGroup"); }
        private string _SM_ProductGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Standard { get => _SM_Standard; set => SetValue(ref _SM_Standard, value, "SM_Standard"); }
        private string _SM_Standard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_WorkProc { get => _SM_WorkProc; set => SetValue(ref _SM_WorkProc, value, "SM_WorkProc"); }
        private string _SM_WorkProc;

        /// <summary>
        /// int? holds -2,147,483,648 to 2,147,483,647, or null. It is numeric, unlike SM_ItemNo,
        /// which is text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SM_Number { get => _SM_Number; set => SetValue(ref _SM_Number, value, "SM_Number"); }
        private int? _SM_Number;

        /// <summary>
        /// SM_Position and SM_SubPosition are text, so ordering by them is character by character.
        /// For example, "10" sorts before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Position { get => _SM_Position; set => SetValue(ref _SM_Position, value, "SM_Position"); }
        private string _SM_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_SubPosition { get => _SM_SubPosition; set => SetValue(ref _SM_SubPosition, value, "SM_SubPosition"); }
        private string _SM_SubPosition;

        /// <summary>
        /// Stored as a string, so a value like "007" is kept exactly. An int column would store it
        /// as 7.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_ItemNo { get => _SM_ItemNo; set => SetValue(ref _SM_ItemNo, value, "SM_ItemNo"); }
        private string _SM_ItemNo;

        /// <summary>
        /// SM_Text1 through SM_Text3 are three independent nullable text columns, and nothing here
        /// derives one from another.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Text1 { get => _SM_Text1; set => SetValue(ref _SM_Text1, value, "SM_Text1"); }
        private string _SM_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Text2 { get => _SM_Text2; set => SetValue(ref _SM_Text2, value, "SM_Text2"); }
        private string _SM_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Text3 { get => _SM_Text3; set => SetValue(ref _SM_Text3, value, "SM_Text3"); }
        private string _SM_Text3;

        /// <summary>
        /// decimal keeps base-10 amounts exact. For example, 0.10m + 0.20m is exactly 0.30, whereas
        /// double gives 0.30000000000000004.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_PurchasePrice { get => _SM_PurchasePrice; set => SetValue(ref _SM_PurchasePrice, value, "SM_PurchasePrice"); }
        private decimal? _SM_PurchasePrice;

        /// <summary>
        /// An unset date reads back as null, not DateTime.MinValue. Reading .Value on null throws
        /// InvalidOperationException, so test HasValue first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_PurchaseDate { get => _SM_PurchaseDate; set => SetValue(ref _SM_PurchaseDate, value, "SM_PurchaseDate"); }
        private DateTime? _SM_PurchaseDate;

        /// <summary>
        /// SM_Quantity1 through SM_Quantity3 may each be null independently. C# lifted arithmetic
        /// then yields null: 2m * (decimal?)null is null, not 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Quantity1 { get => _SM_Quantity1; set => SetValue(ref _SM_Quantity1, value, "SM_Quantity1"); }
        private decimal? _SM_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Quantity2 { get => _SM_Quantity2; set => SetValue(ref _SM_Quantity2, value, "SM_Quantity2"); }
        private decimal? _SM_Quantity2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Quantity3 { get => _SM_Quantity3; set => SetValue(ref _SM_Quantity3, value, "SM_Quantity3"); }
        private decimal? _SM_Quantity3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Unit { get => _SM_Unit; set => SetValue(ref _SM_Unit, value, "SM_Unit"); }
        private string _SM_Unit;

        /// <summary>
        /// The three prices are nullable one by one. SM_Price1 + SM_Price2 is null whenever either
        /// is null; GetValueOrDefault() turns a missing price into 0 before adding.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Price1 { get => _SM_Price1; set => SetValue(ref _SM_Price1, value, "SM_Price1"); }
        private decimal? _SM_Price1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Price2 { get => _SM_Price2; set => SetValue(ref _SM_Price2, value, "SM_Price2"); }
        private decimal? _SM_Price2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Price3 { get => _SM_Price3; set => SetValue(ref _SM_Price3, value, "SM_Price3"); }
        private decimal? _SM_Price3;

        /// <summary>
        /// Nothing in this class limits the range or scale of SM_VATRate. Any decimal, or null, is
        /// accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_VATRate { get => _SM_VATRate; set => SetValue(ref _SM_VATRate, value, "SM_VATRate"); }
        private decimal? _SM_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Status { get => _SM_Status; set => SetValue(ref _SM_Status, value, "SM_Status"); }
        private string _SM_Status;

        /// <summary>
        /// long? is 64-bit, so values beyond int range fit. An unchecked cast to int wraps:
        /// (int)3000000000L gives -1,294,967,296.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? SM_ObjectType { get => _SM_ObjectType; set => SetValue(ref _SM_ObjectType, value, "SM_ObjectType"); }
        private long? _SM_ObjectType;

        /// <summary>
        /// bool? has three states. `SM_WholeLength == true` treats null as false, while
        /// `SM_WholeLength != false` treats null as true, so choose the test deliberately.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? SM_WholeLength { get => _SM_WholeLength; set => SetValue(ref _SM_WholeLength, value, "SM_WholeLength"); }
        private bool? _SM_WholeLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_LengthType { get => _SM_LengthType; set => SetValue(ref _SM_LengthType, value, "SM_LengthType"); }
        private string _SM_LengthType;

        /// <summary>
        /// The length is a bare decimal. Its unit sits separately in SM_DefaultLengthUnit as text,
        /// and nothing here converts between units.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_DefaultLength { get => _SM_DefaultLength; set => SetValue(ref _SM_DefaultLength, value, "SM_DefaultLength"); }
        private decimal? _SM_DefaultLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_DefaultLengthUnit { get => _SM_DefaultLengthUnit; set => SetValue(ref _SM_DefaultLengthUnit, value, "SM_DefaultLengthUnit"); }
        private string _SM_DefaultLengthUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_AttributeLimit { get => _SM_AttributeLimit; set => SetValue(ref _SM_AttributeLimit, value, "SM_AttributeLimit"); }
        private decimal? _SM_AttributeLimit;

        /// <summary>
        /// SM_Accessible is typed string, not bool, so code reading it compares text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Accessible { get => _SM_Accessible; set => SetValue(ref _SM_Accessible, value, "SM_Accessible"); }
        private string _SM_Accessible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Lifetime { get => _SM_Lifetime; set => SetValue(ref _SM_Lifetime, value, "SM_Lifetime"); }
        private decimal? _SM_Lifetime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SM_Color { get => _SM_Color; set => SetValue(ref _SM_Color, value, "SM_Color"); }
        private int? _SM_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Symbol { get => _SM_Symbol; set => SetValue(ref _SM_Symbol, value, "SM_Symbol"); }
        private string _SM_Symbol;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_Discount { get => _SM_Discount; set => SetValue(ref _SM_Discount, value, "SM_Discount"); }
        private decimal? _SM_Discount;

        /// <summary>
        /// Like the other bool? columns, SM_FixedPrice can be null, which is neither true nor
        /// false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? SM_FixedPrice { get => _SM_FixedPrice; set => SetValue(ref _SM_FixedPrice, value, "SM_FixedPrice"); }
        private bool? _SM_FixedPrice;

        /// <summary>
        /// Kept as text, so account values keep leading zeros and any separators exactly as
        /// entered.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_RevenueAccount { get => _SM_RevenueAccount; set => SetValue(ref _SM_RevenueAccount, value, "SM_RevenueAccount"); }
        private string _SM_RevenueAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_RevenuePrice { get => _SM_RevenuePrice; set => SetValue(ref _SM_RevenuePrice, value, "SM_RevenuePrice"); }
        private decimal? _SM_RevenuePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_RevenueMargin { get => _SM_RevenueMargin; set => SetValue(ref _SM_RevenueMargin, value, "SM_RevenueMargin"); }
        private decimal? _SM_RevenueMargin;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? SM_GoverningPosition { get => _SM_GoverningPosition; set => SetValue(ref _SM_GoverningPosition, value, "SM_GoverningPosition"); }
        private bool? _SM_GoverningPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_MinLengthCharge { get => _SM_MinLengthCharge; set => SetValue(ref _SM_MinLengthCharge, value, "SM_MinLengthCharge"); }
        private decimal? _SM_MinLengthCharge;

        /// <summary>
        /// SM_WastageCharge is a string, unlike the decimal price and charge columns around it. Any
        /// arithmetic needs decimal.TryParse first, and the result of parsing depends on the
        /// culture's decimal separator.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_WastageCharge { get => _SM_WastageCharge; set => SetValue(ref _SM_WastageCharge, value, "SM_WastageCharge"); }
        private string _SM_WastageCharge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_PerformAcceptance { get => _SM_PerformAcceptance; set => SetValue(ref _SM_PerformAcceptance, value, "SM_PerformAcceptance"); }
        private decimal? _SM_PerformAcceptance;

        /// <summary>
        /// The Guid reference and the text SM_SupplierReference at the next property are
        /// independent columns. Setting one leaves the other unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_Supplier_REF { get => _SM_Supplier_REF; set => SetValue(ref _SM_Supplier_REF, value, "SM_Supplier_REF"); }
        private Guid? _SM_Supplier_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_SupplierReference { get => _SM_SupplierReference; set => SetValue(ref _SM_SupplierReference, value, "SM_SupplierReference"); }
        private string _SM_SupplierReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SM_OnStock { get => _SM_OnStock; set => SetValue(ref _SM_OnStock, value, "SM_OnStock"); }
        private int? _SM_OnStock;

        /// <summary>
        /// SM_LastUsed and SM_OrderDate are separate nullable dates. Nothing in this class orders
        /// or compares them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_LastUsed { get => _SM_LastUsed; set => SetValue(ref _SM_LastUsed, value, "SM_LastUsed"); }
        private DateTime? _SM_LastUsed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_OrderDate { get => _SM_OrderDate; set => SetValue(ref _SM_OrderDate, value, "SM_OrderDate"); }
        private DateTime? _SM_OrderDate;

        /// <summary>
        /// SM_Equipment_REF and SM_Operator_REF are plain Guid? values with no navigation property
        /// behind them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_Equipment_REF { get => _SM_Equipment_REF; set => SetValue(ref _SM_Equipment_REF, value, "SM_Equipment_REF"); }
        private Guid? _SM_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SM_Operator_REF { get => _SM_Operator_REF; set => SetValue(ref _SM_Operator_REF, value, "SM_Operator_REF"); }
        private Guid? _SM_Operator_REF;

        /// <summary>
        /// EdmScalarProperty here carries no maximum length. Any length limit comes from the model
        /// or the database, not from this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SM_Memo { get => _SM_Memo; set => SetValue(ref _SM_Memo, value, "SM_Memo"); }
        private string _SM_Memo;

        /// <summary>
        /// Null means no sort position is set, so code that orders rows must decide where nulls go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SM_SortOrder { get => _SM_SortOrder; set => SetValue(ref _SM_SortOrder, value, "SM_SortOrder"); }
        private int? _SM_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SM_SysData { get => _SM_SysData; set => SetValue(ref _SM_SysData, value, "SM_SysData"); }
        private decimal? _SM_SysData;

        /// <summary>
        /// A nullable date. This class applies no query filter on it, so rows come back whatever
        /// value it holds.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_Deleted { get => _SM_Deleted; set => SetValue(ref _SM_Deleted, value, "SM_Deleted"); }
        private DateTime? _SM_Deleted;

        /// <summary>
        /// SM_TimeStamp is typed DateTime?, not byte[]. Its setter is the same SetValue call as
        /// every other column's.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SM_TimeStamp { get => _SM_TimeStamp; set => SetValue(ref _SM_TimeStamp, value, "SM_TimeStamp"); }
        /// <summary>
        /// The class is [Serializable], so a field-based serializer such as BinaryFormatter
        /// includes this field and every other backing field; adding a field changes the serialized
        /// form.
        /// </summary>
        private DateTime? _SM_TimeStamp;
    }
}
