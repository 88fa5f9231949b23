/*
 * Declares four record classes, SINGLEMETHOD, SMCPX, SMDGX and TAX, each deriving from
 * DataModelBase and exposing only get/set properties. Every accessor forwards to the base class's
 * GetPropertyValue<T> and SetPropertyValue, so the classes declare no fields of their own, and
 * whatever storage or change handling exists lives in DataModelBase. The classes share no state
 * and need no call order among themselves. They relate only through Guid-typed properties whose
 * names echo other classes' keys, such as SCX_SingleMethod_FK and SM_PK. Apart from each _PK
 * property and a few links, every value-type property is wrapped in Nullable<T>, so null marks an
 * absent value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    /// <summary>
    /// The largest record here, holding a Guid key, optional Guid links, numbered text, quantity
    /// and price slots, and decimal amounts. Because every member is a pass-through to
    /// DataModelBase, adding a value means adding one more property with the same accessor pattern
    /// and the matching type.
    /// </summary>
    public class SINGLEMETHOD : DataModelBase
    {
        /// <summary>
        /// The accessors pass no key, so which stored value is read or written depends on how
        /// DataModelBase identifies the calling property. Check that before renaming a property or
        /// copying an accessor between properties.
        /// </summary>
        public Guid SM_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Nullable&lt;Guid&gt; lets this link be absent. Readers should test HasValue before using
        /// Value, since Value throws InvalidOperationException when the property is null.
        /// </summary>
        public Nullable<Guid> SM_Rehab_FK { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        public Nullable<Guid> SM_MethodGroup_FK { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        public string SM_Key { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_Type { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_EvalGroup { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_DefectGroup { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_ProductGroup { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_Standard { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_WorkProc { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public Nullable<int> SM_Number { get => GetPropertyValue<Nullable<int>>(); set => SetPropertyValue(value); }

        public string SM_Position { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_SubPosition { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_ItemNo { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Text1 to Text3 are independent slots. Nothing here fills one from another or requires
        /// them to be set in order.
        /// </summary>
        public string SM_Text1 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_Text2 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SM_Text3 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Money amounts use decimal rather than double, so base-10 values such as 0.10 are held
        /// exactly and sums of prices pick up no binary rounding error.
        /// </summary>
        public Nullable<decimal> SM_PurchasePrice { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// DateTime carries no time zone beyond its Kind, and nothing here converts or normalizes
        /// it. Comparisons between these dates depend on callers storing them consistently.
        /// </summary>
        public Nullable<DateTime> SM_PurchaseDate { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Quantity1 to Quantity3 and Price1 to Price3 sit side by side, but no code here pairs
        /// them or multiplies them into a total.
        /// </summary>
        public Nullable<decimal> SM_Quantity1 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_Quantity2 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_Quantity3 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public string SM_Unit { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_Price1 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_Price2 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_Price3 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// The setter applies no range check, so whether this holds a fraction such as 0.19 or a
        /// percentage such as 19 is decided by the code that reads and writes it.
        /// </summary>
        public Nullable<decimal> SM_VATRate { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public string SM_Status { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// This property has the same Nullable&lt;long&gt; type as SDX_ObjectType, so values copy
        /// between the two without narrowing or casting.
        /// </summary>
        public Nullable<long> SM_ObjectType { get => GetPropertyValue<Nullable<long>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Nullable&lt;bool&gt; has three states: true, false and null. Code that tests only for
        /// true treats null the same as false.
        /// </summary>
        public Nullable<bool> SM_WholeLength { get => GetPropertyValue<Nullable<bool>>(); set => SetPropertyValue(value); }

        public string SM_LengthType { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// The number carries no unit of its own, so any conversion or comparison must also read
        /// SM_DefaultLengthUnit.
        /// </summary>
        public Nullable<decimal> SM_DefaultLength { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public string SM_DefaultLengthUnit { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_AttributeLimit { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public string SM_Accessible { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_Lifetime { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<int> SM_Color { get => GetPropertyValue<Nullable<int>>(); set => SetPropertyValue(value); }

        public string SM_Symbol { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// No range check is applied here either, so a discount above 100 or below 0 is stored as
        /// given.
        /// </summary>
        public Nullable<decimal> SM_Discount { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<bool> SM_FixedPrice { get => GetPropertyValue<Nullable<bool>>(); set => SetPropertyValue(value); }

        public string SM_RevenueAccount { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_RevenuePrice { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_RevenueMargin { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<bool> SM_GoverningPosition { get => GetPropertyValue<Nullable<bool>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_MinLengthCharge { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Unlike the neighbouring charge and price values, this is held as text, so no numeric
        /// parsing or rounding happens here. Callers computing with it must convert it themselves.
        /// </summary>
        public string SM_WastageCharge { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_PerformAcceptance { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<Guid> SM_Supplier_REF { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        public string SM_SupplierReference { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// An int cannot hold fractional stock, unlike the decimal quantity properties above.
        /// </summary>
        public Nullable<int> SM_OnStock { get => GetPropertyValue<Nullable<int>>(); set => SetPropertyValue(value); }

        public Nullable<DateTime> SM_LastUsed { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }

        public Nullable<DateTime> SM_OrderDate { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }

        public Nullable<Guid> SM_Equipment_REF { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        public Nullable<Guid> SM_Operator_REF { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        public string SM_Memo { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Null and 0 are distinct values. With LINQ OrderBy, the default comparer for int? puts
        /// null entries before every number, so unsorted rows come first.
        /// </summary>
        public Nullable<int> SM_SortOrder { get => GetPropertyValue<Nullable<int>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SM_SysData { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// SMDGX and TAX declare Deleted and TimeStamp with these same types, while SMCPX has only
        /// TimeStamp. Code that handles them uniformly across classes has to allow for that
        /// difference.
        /// </summary>
        public Nullable<DateTime> SM_Deleted { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }

        public Nullable<DateTime> SM_TimeStamp { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }
    }

    /// <summary>
    /// The smallest record, with a key, two links, a sort position and a time stamp. Both links are
    /// non-nullable Guids, unlike SINGLEMETHOD's links, so an instance cannot express a missing
    /// link as null. Nothing in these classes checks that a link's Guid matches another record's
    /// key.
    /// </summary>
    public class SMCPX : DataModelBase
    {
        public Guid SCX_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }

        public Guid SCX_SingleMethod_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }

        public Guid SCX_CostPosition_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }

        /// <summary>
        /// As with SM_SortOrder, a null position sorts ahead of any number under the default int?
        /// comparer.
        /// </summary>
        public Nullable<int> SCX_SortOrder { get => GetPropertyValue<Nullable<int>>(); set => SetPropertyValue(value); }

        public Nullable<DateTime> SCX_TimeStamp { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }
    }

    /// <summary>
    /// This record holds defect-matching values such as mask, code, material, shape and sizes,
    /// alongside Guid links, grouping texts and three action strings. Every member is again a plain
    /// pass-through to DataModelBase.
    /// </summary>
    public class SMDGX : DataModelBase
    {
        public Guid SDX_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }

        public Nullable<Guid> SDX_Rehab_FK { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        public string SDX_Key { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_Type { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public Nullable<Guid> SDX_MethodGroup_FK { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        public Nullable<Guid> SDX_SingleMethod_FK { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// This is the only non-nullable link in the class. It always reads as some Guid, so
        /// callers cannot use null to tell that it was never set.
        /// </summary>
        public Guid SDX_Catalog_REF { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }

        public Nullable<Guid> SDX_BaseCode_REF { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        public Nullable<Guid> SDX_CharExt_REF { get => GetPropertyValue<Nullable<Guid>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Mask and code are kept as free text. No pattern check or matching between them is done
        /// here.
        /// </summary>
        public string SDX_DefectMask { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_DefectCode { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_Observation { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_Material { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_Shape { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Size1 and Size2 have no unit property of their own in this class, and no ordering
        /// between them is enforced.
        /// </summary>
        public Nullable<decimal> SDX_Size1 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SDX_Size2 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<int> SDX_Construction { get => GetPropertyValue<Nullable<int>>(); set => SetPropertyValue(value); }

        public Nullable<long> SDX_ObjectType { get => GetPropertyValue<Nullable<long>>(); set => SetPropertyValue(value); }

        public Nullable<bool> SDX_WholeLength { get => GetPropertyValue<Nullable<bool>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SDX_DefaultLength { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SDX_AttributeLimit { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public string SDX_Accessible { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_Standard { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_Memo { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// This has the same Nullable&lt;long&gt; type as TX_Control, so values move between the
        /// two without conversion.
        /// </summary>
        public Nullable<long> SDX_Control { get => GetPropertyValue<Nullable<long>>(); set => SetPropertyValue(value); }

        public string SDX_EvalGroup { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_DefectGroup { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_TiffanyGroup { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Priority is an unchecked int, so the range and the direction of ordering are up to
        /// callers.
        /// </summary>
        public Nullable<int> SDX_Priority { get => GetPropertyValue<Nullable<int>>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Action1 to Action3 are independent strings with no required fill order.
        /// </summary>
        public string SDX_Action1 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_Action2 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string SDX_Action3 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public Nullable<int> SDX_SortOrder { get => GetPropertyValue<Nullable<int>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> SDX_SysData { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<DateTime> SDX_Deleted { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }

        public Nullable<DateTime> SDX_TimeStamp { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }
    }

    /// <summary>
    /// This record holds keyed entries with two descriptions, two percentages and two values, plus
    /// account and number strings. It stores them and computes nothing.
    /// </summary>
    public class TAX : DataModelBase
    {
        public Guid TX_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }

        public string TX_Key { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string TX_Type { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string TX_Description1 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string TX_Description2 { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// No property here derives a value from a percentage. For example, TX_Value1 stays
        /// whatever was assigned even if TX_Percentage1 changes.
        /// </summary>
        public Nullable<decimal> TX_Percentage1 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> TX_Percentage2 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> TX_Value1 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> TX_Value2 { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public string TX_Position { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        /// <summary>
        /// Account and tax numbers are strings, so leading zeros and separators survive, which a
        /// numeric type would drop.
        /// </summary>
        public string TX_AccountNo { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public string TX_TaxNumber { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }

        public Nullable<long> TX_Control { get => GetPropertyValue<Nullable<long>>(); set => SetPropertyValue(value); }

        public Nullable<int> TX_SortOrder { get => GetPropertyValue<Nullable<int>>(); set => SetPropertyValue(value); }

        public Nullable<decimal> TX_SysData { get => GetPropertyValue<Nullable<decimal>>(); set => SetPropertyValue(value); }

        public Nullable<DateTime> TX_Deleted { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }

        public Nullable<DateTime> TX_TimeStamp { get => GetPropertyValue<Nullable<DateTime>>(); set => SetPropertyValue(value); }
    }
}
