// Generated from the JOBPOSCOST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPOSCOST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOSCOST")]
    [Serializable]
    public partial class JOBPOSCOST : TrackedEntity
    {
        /// <summary>
        /// Entity key. EntityKeyProperty = true makes Entity Framework identify each JOBPOSCOST
        /// object by this Guid, so two objects with the same value cannot both be attached to one
        /// context. The class attribute ties the type to WCUSERModel.JOBPOSCOST by name, so
        /// renaming the class or this property without the model breaks the mapping. The setter
        /// never assigns the field itself. It passes the field by reference to the inherited
        /// SetValue, with the property name as a string, and every setter below follows the same
        /// pattern.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid COST_PK { get => _COST_PK; set => SetValue(ref _COST_PK, value, "COST_PK"); }
        /// <summary>
        /// Runtime serialization under [Serializable] writes backing fields under their own names.
        /// Renaming one changes the serialized shape even when the property keeps its name, and
        /// earlier serialized data then no longer lines up.
        /// </summary>
        private Guid _COST_PK;

        /// <summary>
        /// Besides the key, this is the only column with IsNullable = false. As a non-nullable Guid
        /// it cannot hold null, so every row written from this class carries some Guid here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid COST_JobPos_FK { get => _COST_JobPos_FK; set => SetValue(ref _COST_JobPos_FK, value, "COST_JobPos_FK"); }
        private Guid _COST_JobPos_FK;

        /// <summary>
        /// All string columns are declared IsNullable = true, so null and an empty string are
        /// different values on this object. Code reading any of them should test for both, for
        /// example with string.IsNullOrEmpty.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Key { get => _COST_Key; set => SetValue(ref _COST_Key, value, "COST_Key"); }
        private string _COST_Key;

        /// <summary>
        /// COST_Type, COST_Position and COST_WorkProc are plain strings. The setters shown apply no
        /// enum, list or length limit, so this class accepts any text for them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Type { get => _COST_Type; set => SetValue(ref _COST_Type, value, "COST_Type"); }
        private string _COST_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Position { get => _COST_Position; set => SetValue(ref _COST_Position, value, "COST_Position"); }
        private string _COST_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_WorkProc { get => _COST_WorkProc; set => SetValue(ref _COST_WorkProc, value, "COST_WorkProc"); }
        private string _COST_WorkProc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ProductGroup { get => _COST_ProductGroup; set => SetValue(ref _COST_ProductGroup, value, "COST_ProductGroup"); }
        private string _COST_ProductGroup;

        /// <summary>
        /// Product group and item number are held as strings, not numbers. Leading zeros such as in
        /// "007" survive, and ordering is text order, where "10" comes before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ItemNo { get => _COST_ItemNo; set => SetValue(ref _COST_ItemNo, value, "COST_ItemNo"); }
        private string _COST_ItemNo;

        /// <summary>
        /// COST_Text1 to COST_Text3 are three independent nullable strings. Nothing here joins
        /// them, so setting one leaves the other two as they were.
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
        /// decimal? keeps base-10 values exactly: 0.1m is exact, whereas a double cannot hold 0.1.
        /// The field has no initializer, so a new object starts with null, not 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_PurchasePrice { get => _COST_PurchasePrice; set => SetValue(ref _COST_PurchasePrice, value, "COST_PurchasePrice"); }
        private decimal? _COST_PurchasePrice;

        /// <summary>
        /// DateTime? carries no offset, so the column does not record which time zone a value was
        /// taken in. Code comparing it with DateTime.Now or DateTime.UtcNow has to use one
        /// convention for every date column in the class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_PurchaseDate { get => _COST_PurchaseDate; set => SetValue(ref _COST_PurchaseDate, value, "COST_PurchaseDate"); }
        private DateTime? _COST_PurchaseDate;

        /// <summary>
        /// These are two independent quantity columns. Each setter passes only its own field to
        /// SetValue, so changing a quantity does not touch COST_Price1, COST_Price2 or any revenue
        /// column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Quantity1 { get => _COST_Quantity1; set => SetValue(ref _COST_Quantity1, value, "COST_Quantity1"); }
        private decimal? _COST_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Quantity2 { get => _COST_Quantity2; set => SetValue(ref _COST_Quantity2, value, "COST_Quantity2"); }
        private decimal? _COST_Quantity2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Unit { get => _COST_Unit; set => SetValue(ref _COST_Unit, value, "COST_Unit"); }
        private string _COST_Unit;

        /// <summary>
        /// Lifted arithmetic on these nullable decimals gives null if any operand is null. With
        /// COST_Quantity1 at 3 and COST_Price1 at 2.50, their product is 7.50. With COST_Price1
        /// null, the product is null, not 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Price1 { get => _COST_Price1; set => SetValue(ref _COST_Price1, value, "COST_Price1"); }
        private decimal? _COST_Price1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Price2 { get => _COST_Price2; set => SetValue(ref _COST_Price2, value, "COST_Price2"); }
        private decimal? _COST_Price2;

        /// <summary>
        /// decimal holds a rate such as 0.19 exactly, where a double would not. The class fixes no
        /// scale, so 0.19 and 19 are both accepted as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_VATRate { get => _COST_VATRate; set => SetValue(ref _COST_VATRate, value, "COST_VATRate"); }
        private decimal? _COST_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Status { get => _COST_Status; set => SetValue(ref _COST_Status, value, "COST_Status"); }
        private string _COST_Status;

        /// <summary>
        /// As with every decimal? here, GetValueOrDefault() turns null into 0m, which is the usual
        /// way to add it into a sum. Compared directly, a null value makes both null &gt; 0 and
        /// null &lt;= 0 false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Discount { get => _COST_Discount; set => SetValue(ref _COST_Discount, value, "COST_Discount"); }
        private decimal? _COST_Discount;

        /// <summary>
        /// Three states: true, false and null. A bool? cannot go straight into an if, so callers
        /// write COST_FixedPrice == true, which treats null like false, or test HasValue to tell
        /// unset apart from false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_FixedPrice { get => _COST_FixedPrice; set => SetValue(ref _COST_FixedPrice, value, "COST_FixedPrice"); }
        private bool? _COST_FixedPrice;

        /// <summary>
        /// COST_WithEasyOfUse and COST_CarriagePaid follow the same three-state rule. A new object
        /// holds null in both, not false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_WithEasyOfUse { get => _COST_WithEasyOfUse; set => SetValue(ref _COST_WithEasyOfUse, value, "COST_WithEasyOfUse"); }
        private bool? _COST_WithEasyOfUse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_CarriagePaid { get => _COST_CarriagePaid; set => SetValue(ref _COST_CarriagePaid, value, "COST_CarriagePaid"); }
        private bool? _COST_CarriagePaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_RevenueAccount { get => _COST_RevenueAccount; set => SetValue(ref _COST_RevenueAccount, value, "COST_RevenueAccount"); }
        private string _COST_RevenueAccount;

        /// <summary>
        /// COST_RevenuePrice and COST_RevenueMargin sit side by side with no formula linking them
        /// here. Setting either one, or COST_PurchasePrice, leaves the others as they were, since
        /// each setter hands over only its own field.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RevenuePrice { get => _COST_RevenuePrice; set => SetValue(ref _COST_RevenuePrice, value, "COST_RevenuePrice"); }
        private decimal? _COST_RevenuePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RevenueMargin { get => _COST_RevenueMargin; set => SetValue(ref _COST_RevenueMargin, value, "COST_RevenueMargin"); }
        private decimal? _COST_RevenueMargin;

        /// <summary>
        /// This is another three-state flag. The setters shown do not look at other rows, so
        /// nothing here keeps it true on at most one of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COST_GoverningPosition { get => _COST_GoverningPosition; set => SetValue(ref _COST_GoverningPosition, value, "COST_GoverningPosition"); }
        private bool? _COST_GoverningPosition;

        /// <summary>
        /// Nullable Guid, unlike COST_JobPos_FK, so a row may exist without a value here. HasValue
        /// tells that case apart from a set one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COST_Supplier_REF { get => _COST_Supplier_REF; set => SetValue(ref _COST_Supplier_REF, value, "COST_Supplier_REF"); }
        private Guid? _COST_Supplier_REF;

        /// <summary>
        /// This string column is separate from COST_Supplier_REF. This class does not keep the two
        /// consistent with each other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_SupplierReference { get => _COST_SupplierReference; set => SetValue(ref _COST_SupplierReference, value, "COST_SupplierReference"); }
        private string _COST_SupplierReference;

        /// <summary>
        /// int? is the only whole-number type among the quantity-like columns, which are otherwise
        /// decimal?. A fraction cannot be stored here. Converting a decimal to int truncates toward
        /// zero, so (int)2.7m is 2.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COST_OnStock { get => _COST_OnStock; set => SetValue(ref _COST_OnStock, value, "COST_OnStock"); }
        private int? _COST_OnStock;

        /// <summary>
        /// COST_LastUsed and COST_OrderDate are independent nullable dates. Setting one never fills
        /// the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_LastUsed { get => _COST_LastUsed; set => SetValue(ref _COST_LastUsed, value, "COST_LastUsed"); }
        private DateTime? _COST_LastUsed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_OrderDate { get => _COST_OrderDate; set => SetValue(ref _COST_OrderDate, value, "COST_OrderDate"); }
        private DateTime? _COST_OrderDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Container { get => _COST_Container; set => SetValue(ref _COST_Container, value, "COST_Container"); }
        private string _COST_Container;

        /// <summary>
        /// decimal?, so a value such as 12.5 is kept exactly. The setter places no 0 to 100 bound
        /// on it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_Percentage { get => _COST_Percentage; set => SetValue(ref _COST_Percentage, value, "COST_Percentage"); }
        private decimal? _COST_Percentage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Charge { get => _COST_Charge; set => SetValue(ref _COST_Charge, value, "COST_Charge"); }
        private string _COST_Charge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_InletMeasurement { get => _COST_InletMeasurement; set => SetValue(ref _COST_InletMeasurement, value, "COST_InletMeasurement"); }
        private decimal? _COST_InletMeasurement;

        /// <summary>
        /// COST_DurableIsDate and COST_DurableToDate are DateTime?, while COST_MatDurableIs and
        /// COST_MatDurableTo further down are decimal?. The two pairs hold different kinds of
        /// value, and this class converts neither into the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_DurableIsDate { get => _COST_DurableIsDate; set => SetValue(ref _COST_DurableIsDate, value, "COST_DurableIsDate"); }
        private DateTime? _COST_DurableIsDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_DurableToDate { get => _COST_DurableToDate; set => SetValue(ref _COST_DurableToDate, value, "COST_DurableToDate"); }
        private DateTime? _COST_DurableToDate;

        /// <summary>
        /// This is a string, not a number or a time. COST_PotLifeIs and COST_PotlifeTo differ in
        /// the case of one letter, and each SetValue call passes exactly its own property's
        /// spelling, so a rename must change the property and its string together. The recorded
        /// instants are held apart, in COST_PotLifeStart and COST_PotLifeEnd.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_PotLifeIs { get => _COST_PotLifeIs; set => SetValue(ref _COST_PotLifeIs, value, "COST_PotLifeIs"); }
        private string _COST_PotLifeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_PotlifeTo { get => _COST_PotlifeTo; set => SetValue(ref _COST_PotlifeTo, value, "COST_PotlifeTo"); }
        private string _COST_PotlifeTo;

        /// <summary>
        /// From here most columns come in Is/To pairs of the same type. The setters compare
        /// nothing, so a To value below its Is value, or either side left null, is stored exactly
        /// as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MatDurableIs { get => _COST_MatDurableIs; set => SetValue(ref _COST_MatDurableIs, value, "COST_MatDurableIs"); }
        private decimal? _COST_MatDurableIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MatDurableTo { get => _COST_MatDurableTo; set => SetValue(ref _COST_MatDurableTo, value, "COST_MatDurableTo"); }
        private decimal? _COST_MatDurableTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ResinVolumeIs { get => _COST_ResinVolumeIs; set => SetValue(ref _COST_ResinVolumeIs, value, "COST_ResinVolumeIs"); }
        private decimal? _COST_ResinVolumeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ResinVolumeTo { get => _COST_ResinVolumeTo; set => SetValue(ref _COST_ResinVolumeTo, value, "COST_ResinVolumeTo"); }
        private decimal? _COST_ResinVolumeTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MixRatioIs { get => _COST_MixRatioIs; set => SetValue(ref _COST_MixRatioIs, value, "COST_MixRatioIs"); }
        private decimal? _COST_MixRatioIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MixRatioTo { get => _COST_MixRatioTo; set => SetValue(ref _COST_MixRatioTo, value, "COST_MixRatioTo"); }
        private decimal? _COST_MixRatioTo;

        /// <summary>
        /// The mixing-time pair is decimal?, whereas COST_ProcTimeIs and COST_HardenTimeIs below
        /// are strings. Code handling all time pairs together must branch on type. The matching
        /// instants are separate DateTime? columns such as COST_MixTimeStart.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MixTimeIs { get => _COST_MixTimeIs; set => SetValue(ref _COST_MixTimeIs, value, "COST_MixTimeIs"); }
        private decimal? _COST_MixTimeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MixTimeTo { get => _COST_MixTimeTo; set => SetValue(ref _COST_MixTimeTo, value, "COST_MixTimeTo"); }
        private decimal? _COST_MixTimeTo;

        /// <summary>
        /// Storage, soil, material, process and channel temperatures follow as decimal? Is/To
        /// pairs. No unit is recorded next to them, so the scale of the numbers is whatever the
        /// writer used.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_StorageTempIs { get => _COST_StorageTempIs; set => SetValue(ref _COST_StorageTempIs, value, "COST_StorageTempIs"); }
        private decimal? _COST_StorageTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_StorageTempTo { get => _COST_StorageTempTo; set => SetValue(ref _COST_StorageTempTo, value, "COST_StorageTempTo"); }
        private decimal? _COST_StorageTempTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SoilTempIs { get => _COST_SoilTempIs; set => SetValue(ref _COST_SoilTempIs, value, "COST_SoilTempIs"); }
        private decimal? _COST_SoilTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SoilTempTo { get => _COST_SoilTempTo; set => SetValue(ref _COST_SoilTempTo, value, "COST_SoilTempTo"); }
        private decimal? _COST_SoilTempTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MatTempIs { get => _COST_MatTempIs; set => SetValue(ref _COST_MatTempIs, value, "COST_MatTempIs"); }
        private decimal? _COST_MatTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_MatTempTo { get => _COST_MatTempTo; set => SetValue(ref _COST_MatTempTo, value, "COST_MatTempTo"); }
        private decimal? _COST_MatTempTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_TempProcessIs { get => _COST_TempProcessIs; set => SetValue(ref _COST_TempProcessIs, value, "COST_TempProcessIs"); }
        private decimal? _COST_TempProcessIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_TempProcessTo { get => _COST_TempProcessTo; set => SetValue(ref _COST_TempProcessTo, value, "COST_TempProcessTo"); }
        private decimal? _COST_TempProcessTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ChannelTempIs { get => _COST_ChannelTempIs; set => SetValue(ref _COST_ChannelTempIs, value, "COST_ChannelTempIs"); }
        private decimal? _COST_ChannelTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ChannelTempTo { get => _COST_ChannelTempTo; set => SetValue(ref _COST_ChannelTempTo, value, "COST_ChannelTempTo"); }
        private decimal? _COST_ChannelTempTo;

        /// <summary>
        /// These are strings, so a value compares as text: "90" sorts after "120". Parse both sides
        /// before comparing them or computing a span.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ProcTimeIs { get => _COST_ProcTimeIs; set => SetValue(ref _COST_ProcTimeIs, value, "COST_ProcTimeIs"); }
        private string _COST_ProcTimeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_ProcTimeTo { get => _COST_ProcTimeTo; set => SetValue(ref _COST_ProcTimeTo, value, "COST_ProcTimeTo"); }
        private string _COST_ProcTimeTo;

        /// <summary>
        /// The harden-time pair is also string-typed, with the same text-ordering rule. Its
        /// measured instants live in COST_HardenTimeStart and COST_HardenTimeEnd.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_HardenTimeIs { get => _COST_HardenTimeIs; set => SetValue(ref _COST_HardenTimeIs, value, "COST_HardenTimeIs"); }
        private string _COST_HardenTimeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_HardenTimeTo { get => _COST_HardenTimeTo; set => SetValue(ref _COST_HardenTimeTo, value, "COST_HardenTimeTo"); }
        private string _COST_HardenTimeTo;

        /// <summary>
        /// Dock, process, install and work pressures are four independent decimal? Is/To pairs.
        /// Assigning any one value changes only its own backing field.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DockPressureIs { get => _COST_DockPressureIs; set => SetValue(ref _COST_DockPressureIs, value, "COST_DockPressureIs"); }
        private decimal? _COST_DockPressureIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DockPressureTo { get => _COST_DockPressureTo; set => SetValue(ref _COST_DockPressureTo, value, "COST_DockPressureTo"); }
        private decimal? _COST_DockPressureTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ProcPressureIs { get => _COST_ProcPressureIs; set => SetValue(ref _COST_ProcPressureIs, value, "COST_ProcPressureIs"); }
        private decimal? _COST_ProcPressureIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_ProcPressureTo { get => _COST_ProcPressureTo; set => SetValue(ref _COST_ProcPressureTo, value, "COST_ProcPressureTo"); }
        private decimal? _COST_ProcPressureTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_InstallPressureIs { get => _COST_InstallPressureIs; set => SetValue(ref _COST_InstallPressureIs, value, "COST_InstallPressureIs"); }
        private decimal? _COST_InstallPressureIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_InstallPressureTo { get => _COST_InstallPressureTo; set => SetValue(ref _COST_InstallPressureTo, value, "COST_InstallPressureTo"); }
        private decimal? _COST_InstallPressureTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_WorkPressureIs { get => _COST_WorkPressureIs; set => SetValue(ref _COST_WorkPressureIs, value, "COST_WorkPressureIs"); }
        private decimal? _COST_WorkPressureIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_WorkPressureTo { get => _COST_WorkPressureTo; set => SetValue(ref _COST_WorkPressureTo, value, "COST_WorkPressureTo"); }
        private decimal? _COST_WorkPressureTo;

        /// <summary>
        /// COST_OverlappIs and COST_OverlappTo are spelled with a double p. The strings passed to
        /// SetValue use the same spelling, so they must stay in step on a rename.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_OverlappIs { get => _COST_OverlappIs; set => SetValue(ref _COST_OverlappIs, value, "COST_OverlappIs"); }
        private decimal? _COST_OverlappIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_OverlappTo { get => _COST_OverlappTo; set => SetValue(ref _COST_OverlappTo, value, "COST_OverlappTo"); }
        private decimal? _COST_OverlappTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DrumDistanceIs { get => _COST_DrumDistanceIs; set => SetValue(ref _COST_DrumDistanceIs, value, "COST_DrumDistanceIs"); }
        private decimal? _COST_DrumDistanceIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DrumDistanceTo { get => _COST_DrumDistanceTo; set => SetValue(ref _COST_DrumDistanceTo, value, "COST_DrumDistanceTo"); }
        private decimal? _COST_DrumDistanceTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_VacuumIs { get => _COST_VacuumIs; set => SetValue(ref _COST_VacuumIs, value, "COST_VacuumIs"); }
        private decimal? _COST_VacuumIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_VacuumTo { get => _COST_VacuumTo; set => SetValue(ref _COST_VacuumTo, value, "COST_VacuumTo"); }
        private decimal? _COST_VacuumTo;

        /// <summary>
        /// decimal? here, unlike the string-typed process and harden times. The pair can take part
        /// in arithmetic directly, with null propagating as for every nullable decimal.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_HeatingTimeIs { get => _COST_HeatingTimeIs; set => SetValue(ref _COST_HeatingTimeIs, value, "COST_HeatingTimeIs"); }
        private decimal? _COST_HeatingTimeIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_HeatingTimeTo { get => _COST_HeatingTimeTo; set => SetValue(ref _COST_HeatingTimeTo, value, "COST_HeatingTimeTo"); }
        private decimal? _COST_HeatingTimeTo;

        /// <summary>
        /// Traction, humidity, roughness and surface solidity follow as decimal? Is/To pairs. Each
        /// pair has a plain getter, and nothing derives one value from another.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_TractionIs { get => _COST_TractionIs; set => SetValue(ref _COST_TractionIs, value, "COST_TractionIs"); }
        private decimal? _COST_TractionIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_TractionTo { get => _COST_TractionTo; set => SetValue(ref _COST_TractionTo, value, "COST_TractionTo"); }
        private decimal? _COST_TractionTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_HumidityIs { get => _COST_HumidityIs; set => SetValue(ref _COST_HumidityIs, value, "COST_HumidityIs"); }
        private decimal? _COST_HumidityIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_HumidityTo { get => _COST_HumidityTo; set => SetValue(ref _COST_HumidityTo, value, "COST_HumidityTo"); }
        private decimal? _COST_HumidityTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RoughnessIs { get => _COST_RoughnessIs; set => SetValue(ref _COST_RoughnessIs, value, "COST_RoughnessIs"); }
        private decimal? _COST_RoughnessIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RoughnessTo { get => _COST_RoughnessTo; set => SetValue(ref _COST_RoughnessTo, value, "COST_RoughnessTo"); }
        private decimal? _COST_RoughnessTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SurfaceSolidityIs { get => _COST_SurfaceSolidityIs; set => SetValue(ref _COST_SurfaceSolidityIs, value, "COST_SurfaceSolidityIs"); }
        private decimal? _COST_SurfaceSolidityIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SurfaceSolidityTo { get => _COST_SurfaceSolidityTo; set => SetValue(ref _COST_SurfaceSolidityTo, value, "COST_SurfaceSolidityTo"); }
        private decimal? _COST_SurfaceSolidityTo;

        /// <summary>
        /// COST_DocuMatCheckIs is spelled with c and COST_DokuMatCheckTo with k. Each literal
        /// passed to SetValue matches its own property exactly, so a search for one spelling misses
        /// the other column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_DocuMatCheckIs { get => _COST_DocuMatCheckIs; set => SetValue(ref _COST_DocuMatCheckIs, value, "COST_DocuMatCheckIs"); }
        private string _COST_DocuMatCheckIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_DokuMatCheckTo { get => _COST_DokuMatCheckTo; set => SetValue(ref _COST_DokuMatCheckTo, value, "COST_DokuMatCheckTo"); }
        private string _COST_DokuMatCheckTo;

        /// <summary>
        /// Unlike the string-typed check pair just above, this pair is decimal?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DocuTempIs { get => _COST_DocuTempIs; set => SetValue(ref _COST_DocuTempIs, value, "COST_DocuTempIs"); }
        private decimal? _COST_DocuTempIs;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DocuTempTo { get => _COST_DocuTempTo; set => SetValue(ref _COST_DocuTempTo, value, "COST_DocuTempTo"); }
        private decimal? _COST_DocuTempTo;

        /// <summary>
        /// Held as decimal?, so a comparison against a whole number compares decimals: 1.0m == 1m
        /// is true. Switching on it against int cases needs a conversion first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_StateRecord { get => _COST_StateRecord; set => SetValue(ref _COST_StateRecord, value, "COST_StateRecord"); }
        private decimal? _COST_StateRecord;

        /// <summary>
        /// Supplier, note, date and quantity of the delivery are separate optional columns. A row
        /// may carry a delivery date with no quantity, or the reverse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_SupplierDelivered { get => _COST_SupplierDelivered; set => SetValue(ref _COST_SupplierDelivered, value, "COST_SupplierDelivered"); }
        private string _COST_SupplierDelivered;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_DeliveryNote { get => _COST_DeliveryNote; set => SetValue(ref _COST_DeliveryNote, value, "COST_DeliveryNote"); }
        private string _COST_DeliveryNote;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_DeliveryDate { get => _COST_DeliveryDate; set => SetValue(ref _COST_DeliveryDate, value, "COST_DeliveryDate"); }
        private DateTime? _COST_DeliveryDate;

        /// <summary>
        /// COST_DeliveryQuantity and COST_RemoveQuantity are separate decimal? columns. No balance
        /// is derived from them here, and setting either leaves COST_OnStock as it was.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_DeliveryQuantity { get => _COST_DeliveryQuantity; set => SetValue(ref _COST_DeliveryQuantity, value, "COST_DeliveryQuantity"); }
        private decimal? _COST_DeliveryQuantity;

        /// <summary>
        /// The removal columns mirror the delivery ones one for one, are just as optional, and are
        /// not linked to them by any code here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_SupplierRemoved { get => _COST_SupplierRemoved; set => SetValue(ref _COST_SupplierRemoved, value, "COST_SupplierRemoved"); }
        private string _COST_SupplierRemoved;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_RemoveNote { get => _COST_RemoveNote; set => SetValue(ref _COST_RemoveNote, value, "COST_RemoveNote"); }
        private string _COST_RemoveNote;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_RemoveDate { get => _COST_RemoveDate; set => SetValue(ref _COST_RemoveDate, value, "COST_RemoveDate"); }
        private DateTime? _COST_RemoveDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_RemoveQuantity { get => _COST_RemoveQuantity; set => SetValue(ref _COST_RemoveQuantity, value, "COST_RemoveQuantity"); }
        private decimal? _COST_RemoveQuantity;

        /// <summary>
        /// This is the only long column in the class. Assigning it to an int needs an explicit
        /// cast, which overflows above 2147483647.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? COST_Control { get => _COST_Control; set => SetValue(ref _COST_Control, value, "COST_Control"); }
        private long? _COST_Control;

        /// <summary>
        /// Like COST_Supplier_REF, COST_Equipment_REF and COST_Operator_REF are optional Guids. The
        /// setters accept any value without looking anything up.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COST_Equipment_REF { get => _COST_Equipment_REF; set => SetValue(ref _COST_Equipment_REF, value, "COST_Equipment_REF"); }
        private Guid? _COST_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COST_Operator_REF { get => _COST_Operator_REF; set => SetValue(ref _COST_Operator_REF, value, "COST_Operator_REF"); }
        private Guid? _COST_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COST_Memo { get => _COST_Memo; set => SetValue(ref _COST_Memo, value, "COST_Memo"); }
        private string _COST_Memo;

        /// <summary>
        /// From here the Start/End pairs are DateTime?. Subtracting them uses lifted operators:
        /// COST_HardenTimeEnd - COST_HardenTimeStart gives a TimeSpan?. From 08:00 to 10:30 on the
        /// same day that is 2:30, while a null on either side gives null rather than an exception.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_HardenTimeStart { get => _COST_HardenTimeStart; set => SetValue(ref _COST_HardenTimeStart, value, "COST_HardenTimeStart"); }
        private DateTime? _COST_HardenTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_HardenTimeEnd { get => _COST_HardenTimeEnd; set => SetValue(ref _COST_HardenTimeEnd, value, "COST_HardenTimeEnd"); }
        private DateTime? _COST_HardenTimeEnd;

        /// <summary>
        /// These instants sit beside the string pair COST_ProcTimeIs and COST_ProcTimeTo. Nothing
        /// here writes either pair from the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_ProcTimeStart { get => _COST_ProcTimeStart; set => SetValue(ref _COST_ProcTimeStart, value, "COST_ProcTimeStart"); }
        private DateTime? _COST_ProcTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_ProcTimeEnd { get => _COST_ProcTimeEnd; set => SetValue(ref _COST_ProcTimeEnd, value, "COST_ProcTimeEnd"); }
        private DateTime? _COST_ProcTimeEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_MixTimeStart { get => _COST_MixTimeStart; set => SetValue(ref _COST_MixTimeStart, value, "COST_MixTimeStart"); }
        private DateTime? _COST_MixTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_MixTimeEnd { get => _COST_MixTimeEnd; set => SetValue(ref _COST_MixTimeEnd, value, "COST_MixTimeEnd"); }
        private DateTime? _COST_MixTimeEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_PotLifeStart { get => _COST_PotLifeStart; set => SetValue(ref _COST_PotLifeStart, value, "COST_PotLifeStart"); }
        private DateTime? _COST_PotLifeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_PotLifeEnd { get => _COST_PotLifeEnd; set => SetValue(ref _COST_PotLifeEnd, value, "COST_PotLifeEnd"); }
        private DateTime? _COST_PotLifeEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_HeatingTimeStart { get => _COST_HeatingTimeStart; set => SetValue(ref _COST_HeatingTimeStart, value, "COST_HeatingTimeStart"); }
        private DateTime? _COST_HeatingTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_HeatingTimeEnd { get => _COST_HeatingTimeEnd; set => SetValue(ref _COST_HeatingTimeEnd, value, "COST_HeatingTimeEnd"); }
        private DateTime? _COST_HeatingTimeEnd;

        /// <summary>
        /// The site-time pair follows the same nullable Start/End rule and has no string or decimal
        /// counterpart among the columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_SiteTimeStart { get => _COST_SiteTimeStart; set => SetValue(ref _COST_SiteTimeStart, value, "COST_SiteTimeStart"); }
        private DateTime? _COST_SiteTimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_SiteTimeEnd { get => _COST_SiteTimeEnd; set => SetValue(ref _COST_SiteTimeEnd, value, "COST_SiteTimeEnd"); }
        private DateTime? _COST_SiteTimeEnd;

        /// <summary>
        /// In an ascending LINQ to Objects sort, rows with null come first, because
        /// Comparer&lt;int?&gt;.Default treats null as smaller than any number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COST_SortOrder { get => _COST_SortOrder; set => SetValue(ref _COST_SortOrder, value, "COST_SortOrder"); }
        private int? _COST_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COST_SysData { get => _COST_SysData; set => SetValue(ref _COST_SysData, value, "COST_SysData"); }
        private decimal? _COST_SysData;

        /// <summary>
        /// Nullable date, null on a new object. This class filters nothing by it, so rows with a
        /// value set are loaded like any other unless a query excludes them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_Deleted { get => _COST_Deleted; set => SetValue(ref _COST_Deleted, value, "COST_Deleted"); }
        private DateTime? _COST_Deleted;

        /// <summary>
        /// A plain DateTime? column with no default in this class, so it stays null until something
        /// assigns it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COST_TimeStamp { get => _COST_TimeStamp; set => SetValue(ref _COST_TimeStamp, value, "COST_TimeStamp"); }
        private DateTime? _COST_TimeStamp;
    }
}
