// Generated from the COSTPOS table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>COSTPOS row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "COSTPOS")]
    [Serializable]
    public partial class COSTPOS : TrackedEntity
    {
        /// <summary>
        /// CP_PK is the entity key, so both prefix lookups turn it into "CP_", which every column
        /// of this class starts with. Like CONTACT and DIRECTORY, the table is tagged WCMETAModel:
        /// DataDescriptor.Instance lists it, SchemaWCUSER does not.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid CP_PK { get => _CP_PK; set => SetValue(ref _CP_PK, value, "CP_PK"); }
        /// <summary>
        /// The backing fields are what [Serializable] binary serialization writes. Each setter
        /// passes its own property name to SetValue, and that string must change with any rename.
        /// </summary>
        private Guid _CP_PK;

        /// <summary>
        /// Both FK columns are Guid? in the model, so SchemaProperty.PropertyType reports
        /// Nullable&lt;Guid&gt; for them, and code that reads them must handle null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_Rehab_FK { get => _CP_Rehab_FK; set => SetValue(ref _CP_Rehab_FK, value, "CP_Rehab_FK"); }
        private Guid? _CP_Rehab_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_SingleMethod_FK { get => _CP_SingleMethod_FK; set => SetValue(ref _CP_SingleMethod_FK, value, "CP_SingleMethod_FK"); }
        private Guid? _CP_SingleMethod_FK;

        /// <summary>
        /// CP_Key and the other text columns are string in the model; DataField() gives "" for a
        /// null one in a report.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Key { get => _CP_Key; set => SetValue(ref _CP_Key, value, "CP_Key"); }
        private string _CP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Type { get => _CP_Type; set => SetValue(ref _CP_Type, value, "CP_Type"); }
        private string _CP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_ProductGroup { get => _CP_ProductGroup; set => SetValue(ref _CP_ProductGroup, value, "CP_ProductGroup"); }
        private string _CP_ProductGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Position { get => _CP_Position; set => SetValue(ref _CP_Position, value, "CP_Position"); }
        private string _CP_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_ItemNo { get => _CP_ItemNo; set => SetValue(ref _CP_ItemNo, value, "CP_ItemNo"); }
        private string _CP_ItemNo;

        /// <summary>
        /// The three text columns differ only by a trailing digit, so a name built in code finds
        /// each of them; "cp_text" + 2 gives "cp_text2", which GetSchemaProperty matches to
        /// CP_Text2 because its dictionary ignores case.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Text1 { get => _CP_Text1; set => SetValue(ref _CP_Text1, value, "CP_Text1"); }
        private string _CP_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Text2 { get => _CP_Text2; set => SetValue(ref _CP_Text2, value, "CP_Text2"); }
        private string _CP_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Text3 { get => _CP_Text3; set => SetValue(ref _CP_Text3, value, "CP_Text3"); }
        private string _CP_Text3;

        /// <summary>
        /// Money and amount columns are decimal?. DataFieldToString formats them in the invariant
        /// culture, so a stored 1234.50m reads "1234.50", with a point in any culture and with the
        /// scale the decimal carries. A null reads "".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_PurchasePrice { get => _CP_PurchasePrice; set => SetValue(ref _CP_PurchasePrice, value, "CP_PurchasePrice"); }
        private decimal? _CP_PurchasePrice;

        /// <summary>
        /// ToStringISODate accepts only a non-null DateTime, so this date needs a null check and
        /// .Value first; it then reads yyyy-MM-dd in every culture.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_PurchaseDate { get => _CP_PurchaseDate; set => SetValue(ref _CP_PurchaseDate, value, "CP_PurchaseDate"); }
        private DateTime? _CP_PurchaseDate;

        /// <summary>
        /// The three quantity columns and the three price columns after them follow the same
        /// numbered pattern as the text columns, and each is a separate nullable decimal.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Quantity1 { get => _CP_Quantity1; set => SetValue(ref _CP_Quantity1, value, "CP_Quantity1"); }
        private decimal? _CP_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Quantity2 { get => _CP_Quantity2; set => SetValue(ref _CP_Quantity2, value, "CP_Quantity2"); }
        private decimal? _CP_Quantity2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Quantity3 { get => _CP_Quantity3; set => SetValue(ref _CP_Quantity3, value, "CP_Quantity3"); }
        private decimal? _CP_Quantity3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Unit { get => _CP_Unit; set => SetValue(ref _CP_Unit, value, "CP_Unit"); }
        private string _CP_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Price1 { get => _CP_Price1; set => SetValue(ref _CP_Price1, value, "CP_Price1"); }
        private decimal? _CP_Price1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Price2 { get => _CP_Price2; set => SetValue(ref _CP_Price2, value, "CP_Price2"); }
        private decimal? _CP_Price2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Price3 { get => _CP_Price3; set => SetValue(ref _CP_Price3, value, "CP_Price3"); }
        private decimal? _CP_Price3;

        /// <summary>
        /// CP_VATRate and CP_Discount are plain decimal? values like the prices; this class only
        /// stores them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_VATRate { get => _CP_VATRate; set => SetValue(ref _CP_VATRate, value, "CP_VATRate"); }
        private decimal? _CP_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Status { get => _CP_Status; set => SetValue(ref _CP_Status, value, "CP_Status"); }
        private string _CP_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_Discount { get => _CP_Discount; set => SetValue(ref _CP_Discount, value, "CP_Discount"); }
        private decimal? _CP_Discount;

        /// <summary>
        /// A nullable flag: DataFieldToString gives "True", "False" or "" for it, so a report can
        /// tell an unset value from false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? CP_FixedPrice { get => _CP_FixedPrice; set => SetValue(ref _CP_FixedPrice, value, "CP_FixedPrice"); }
        private bool? _CP_FixedPrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_RevenueAccount { get => _CP_RevenueAccount; set => SetValue(ref _CP_RevenueAccount, value, "CP_RevenueAccount"); }
        private string _CP_RevenueAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_RevenuePrice { get => _CP_RevenuePrice; set => SetValue(ref _CP_RevenuePrice, value, "CP_RevenuePrice"); }
        private decimal? _CP_RevenuePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_RevenueMargin { get => _CP_RevenueMargin; set => SetValue(ref _CP_RevenueMargin, value, "CP_RevenueMargin"); }
        private decimal? _CP_RevenueMargin;

        /// <summary>
        /// CP_GoverningPosition is another three-state flag, handled like CP_FixedPrice.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? CP_GoverningPosition { get => _CP_GoverningPosition; set => SetValue(ref _CP_GoverningPosition, value, "CP_GoverningPosition"); }
        private bool? _CP_GoverningPosition;

        /// <summary>
        /// The model types CP_Supplier_REF as Guid?, while CP_SupplierReference two columns below
        /// is a string. A lookup must use the exact name, since GetSchemaProperty ignores case but
        /// matches nothing looser.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_Supplier_REF { get => _CP_Supplier_REF; set => SetValue(ref _CP_Supplier_REF, value, "CP_Supplier_REF"); }
        private Guid? _CP_Supplier_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_SupplierReference { get => _CP_SupplierReference; set => SetValue(ref _CP_SupplierReference, value, "CP_SupplierReference"); }
        private string _CP_SupplierReference;

        /// <summary>
        /// CP_OnStock is an int?, unlike the decimal quantities; DataFieldToString writes 3 as "3".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CP_OnStock { get => _CP_OnStock; set => SetValue(ref _CP_OnStock, value, "CP_OnStock"); }
        private int? _CP_OnStock;

        /// <summary>
        /// Both dates are nullable; report code converts them with ToStringISODate only after a
        /// null check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_LastUsed { get => _CP_LastUsed; set => SetValue(ref _CP_LastUsed, value, "CP_LastUsed"); }
        private DateTime? _CP_LastUsed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_OrderDate { get => _CP_OrderDate; set => SetValue(ref _CP_OrderDate, value, "CP_OrderDate"); }
        private DateTime? _CP_OrderDate;

        /// <summary>
        /// The equipment and operator columns are Guid? like CP_Supplier_REF; their PropertyType is
        /// Nullable&lt;Guid&gt;.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_Equipment_REF { get => _CP_Equipment_REF; set => SetValue(ref _CP_Equipment_REF, value, "CP_Equipment_REF"); }
        private Guid? _CP_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? CP_Operator_REF { get => _CP_Operator_REF; set => SetValue(ref _CP_Operator_REF, value, "CP_Operator_REF"); }
        private Guid? _CP_Operator_REF;

        /// <summary>
        /// CP_Memo is free text, stored as string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string CP_Memo { get => _CP_Memo; set => SetValue(ref _CP_Memo, value, "CP_Memo"); }
        private string _CP_Memo;

        /// <summary>
        /// The last four columns, SortOrder, SysData, Deleted and TimeStamp, recur in CONTACT,
        /// DIRECTORY and DOCU under their own prefixes. Code can build their names from
        /// GetPropertyNamePrefix: "CP_" + "SortOrder" gives "CP_SortOrder".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? CP_SortOrder { get => _CP_SortOrder; set => SetValue(ref _CP_SortOrder, value, "CP_SortOrder"); }
        private int? _CP_SortOrder;

        /// <summary>
        /// A decimal?, formatted in the invariant culture by DataFieldToString like the prices.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? CP_SysData { get => _CP_SysData; set => SetValue(ref _CP_SysData, value, "CP_SysData"); }
        private decimal? _CP_SysData;

        /// <summary>
        /// Both of the last columns are nullable DateTime values and need .Value before
        /// ToStringISODate.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_Deleted { get => _CP_Deleted; set => SetValue(ref _CP_Deleted, value, "CP_Deleted"); }
        private DateTime? _CP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? CP_TimeStamp { get => _CP_TimeStamp; set => SetValue(ref _CP_TimeStamp, value, "CP_TimeStamp"); }
        private DateTime? _CP_TimeStamp;
    }
}
