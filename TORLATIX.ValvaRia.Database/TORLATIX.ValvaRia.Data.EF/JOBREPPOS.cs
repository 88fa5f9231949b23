// Generated from the JOBREPPOS table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBREPPOS row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBREPPOS")]
    [Serializable]
    public partial class JOBREPPOS : TrackedEntity
    {
        /// <summary>
        /// POS_PK is the only property with EntityKeyProperty = true, so this Guid alone identifies
        /// a JOBREPPOS row to Entity Framework. As with JR_PK on JOBREPORT, the property itself
        /// produces no value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid POS_PK { get => _POS_PK; set => SetValue(ref _POS_PK, value, "POS_PK"); }
        /// <summary>
        /// This uses the same backing-field pattern as JOBREPORT: the getter reads the field, and
        /// the setter hands it by reference to SetValue together with the property name literal.
        /// That literal has to stay equal to the property name if either is renamed.
        /// </summary>
        private Guid _POS_PK;

        /// <summary>
        /// Besides the key, this is the only non-nullable column. Its type is Guid, the same as
        /// JOBREPORT.JR_PK, so it can carry a report's key value, and unlike the _REF columns it
        /// cannot be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid POS_JobReport_FK { get => _POS_JobReport_FK; set => SetValue(ref _POS_JobReport_FK, value, "POS_JobReport_FK"); }
        private Guid _POS_JobReport_FK;

        /// <summary>
        /// POS_RepPos_REF is a nullable Guid, so a position may leave it unset.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_RepPos_REF { get => _POS_RepPos_REF; set => SetValue(ref _POS_RepPos_REF, value, "POS_RepPos_REF"); }
        private Guid? _POS_RepPos_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Type { get => _POS_Type; set => SetValue(ref _POS_Type, value, "POS_Type"); }
        private string _POS_Type;

        /// <summary>
        /// POS_Level is int?, and the type allows negative numbers as well as null, since no range
        /// is declared here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_Level { get => _POS_Level; set => SetValue(ref _POS_Level, value, "POS_Level"); }
        private int? _POS_Level;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_ProductGroup { get => _POS_ProductGroup; set => SetValue(ref _POS_ProductGroup, value, "POS_ProductGroup"); }
        private string _POS_ProductGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_RehabGroup { get => _POS_RehabGroup; set => SetValue(ref _POS_RehabGroup, value, "POS_RehabGroup"); }
        private string _POS_RehabGroup;

        /// <summary>
        /// The MethodGroup, SingleMethod and CostPos references are three independent nullable
        /// Guids, and setting one through its property neither clears nor fills the others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_MethodGroup_REF { get => _POS_MethodGroup_REF; set => SetValue(ref _POS_MethodGroup_REF, value, "POS_MethodGroup_REF"); }
        private Guid? _POS_MethodGroup_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_SingleMethod_REF { get => _POS_SingleMethod_REF; set => SetValue(ref _POS_SingleMethod_REF, value, "POS_SingleMethod_REF"); }
        private Guid? _POS_SingleMethod_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_CostPos_REF { get => _POS_CostPos_REF; set => SetValue(ref _POS_CostPos_REF, value, "POS_CostPos_REF"); }
        private Guid? _POS_CostPos_REF;

        /// <summary>
        /// POS_WorkProc is a string, while POS_WorkProc_REF further down is a Guid?. They are two
        /// separate columns, and nothing in these properties keeps them in step.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_WorkProc { get => _POS_WorkProc; set => SetValue(ref _POS_WorkProc, value, "POS_WorkProc"); }
        private string _POS_WorkProc;

        /// <summary>
        /// POS_Number is int?, while POS_Position, POS_SubPosition and POS_ItemNo are strings. Only
        /// POS_Number orders numerically; the others compare as text, where "10" comes before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_Number { get => _POS_Number; set => SetValue(ref _POS_Number, value, "POS_Number"); }
        private int? _POS_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Position { get => _POS_Position; set => SetValue(ref _POS_Position, value, "POS_Position"); }
        private string _POS_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_SubPosition { get => _POS_SubPosition; set => SetValue(ref _POS_SubPosition, value, "POS_SubPosition"); }
        private string _POS_SubPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_ItemNo { get => _POS_ItemNo; set => SetValue(ref _POS_ItemNo, value, "POS_ItemNo"); }
        private string _POS_ItemNo;

        /// <summary>
        /// POS_Text1 to POS_Text3 are three fixed string columns, each nullable on its own, so one
        /// can be set while the others stay null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Text1 { get => _POS_Text1; set => SetValue(ref _POS_Text1, value, "POS_Text1"); }
        private string _POS_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Text2 { get => _POS_Text2; set => SetValue(ref _POS_Text2, value, "POS_Text2"); }
        private string _POS_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Text3 { get => _POS_Text3; set => SetValue(ref _POS_Text3, value, "POS_Text3"); }
        private string _POS_Text3;

        /// <summary>
        /// Quantities are decimal?, so fractional amounts are kept without binary floating-point
        /// rounding, and null stays distinct from zero.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Quantity1 { get => _POS_Quantity1; set => SetValue(ref _POS_Quantity1, value, "POS_Quantity1"); }
        private decimal? _POS_Quantity1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Quantity2 { get => _POS_Quantity2; set => SetValue(ref _POS_Quantity2, value, "POS_Quantity2"); }
        private decimal? _POS_Quantity2;

        /// <summary>
        /// POS_Unit is free text, and no conversion between it and the quantity values happens in
        /// these properties.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Unit { get => _POS_Unit; set => SetValue(ref _POS_Unit, value, "POS_Unit"); }
        private string _POS_Unit;

        /// <summary>
        /// POS_Price1 and POS_Price2 are stored side by side as decimal?, and this class does not
        /// decide which of them a calculation uses.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Price1 { get => _POS_Price1; set => SetValue(ref _POS_Price1, value, "POS_Price1"); }
        private decimal? _POS_Price1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Price2 { get => _POS_Price2; set => SetValue(ref _POS_Price2, value, "POS_Price2"); }
        private decimal? _POS_Price2;

        /// <summary>
        /// The discount columns are plain decimal? values. The type fixes neither a range nor
        /// whether a value is a percentage or an amount.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Discount1 { get => _POS_Discount1; set => SetValue(ref _POS_Discount1, value, "POS_Discount1"); }
        private decimal? _POS_Discount1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Discount2 { get => _POS_Discount2; set => SetValue(ref _POS_Discount2, value, "POS_Discount2"); }
        private decimal? _POS_Discount2;

        /// <summary>
        /// POS_VATRate is decimal? with no range declared, so the type cannot tell a rate written
        /// as a fraction from one written as a percentage.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_VATRate { get => _POS_VATRate; set => SetValue(ref _POS_VATRate, value, "POS_VATRate"); }
        private decimal? _POS_VATRate;

        /// <summary>
        /// POS_Total1 and POS_Total2 are stored exactly as set. Nothing in these property
        /// declarations recomputes them from quantity, price, discount or VAT rate when those
        /// columns change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Total1 { get => _POS_Total1; set => SetValue(ref _POS_Total1, value, "POS_Total1"); }
        private decimal? _POS_Total1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Total2 { get => _POS_Total2; set => SetValue(ref _POS_Total2, value, "POS_Total2"); }
        private decimal? _POS_Total2;

        /// <summary>
        /// POS_Priority is int?, so null and any integer, including a negative one, are valid
        /// values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_Priority { get => _POS_Priority; set => SetValue(ref _POS_Priority, value, "POS_Priority"); }
        private int? _POS_Priority;

        /// <summary>
        /// Each of these bool? flags has three states. A test written as == true treats null and
        /// false alike, while == false does not match null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_WithEasyToUse { get => _POS_WithEasyToUse; set => SetValue(ref _POS_WithEasyToUse, value, "POS_WithEasyToUse"); }
        private bool? _POS_WithEasyToUse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_Silo { get => _POS_Silo; set => SetValue(ref _POS_Silo, value, "POS_Silo"); }
        private bool? _POS_Silo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_CarriagePaid { get => _POS_CarriagePaid; set => SetValue(ref _POS_CarriagePaid, value, "POS_CarriagePaid"); }
        private bool? _POS_CarriagePaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? POS_Offers { get => _POS_Offers; set => SetValue(ref _POS_Offers, value, "POS_Offers"); }
        private bool? _POS_Offers;

        /// <summary>
        /// The consumption values are decimal?, and their unit is not recorded in the type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_WaterConsumption { get => _POS_WaterConsumption; set => SetValue(ref _POS_WaterConsumption, value, "POS_WaterConsumption"); }
        private decimal? _POS_WaterConsumption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_ElectricConsumption { get => _POS_ElectricConsumption; set => SetValue(ref _POS_ElectricConsumption, value, "POS_ElectricConsumption"); }
        private decimal? _POS_ElectricConsumption;

        /// <summary>
        /// POS_Recipient, POS_DeliveryNote and POS_CargoShip are independent nullable strings, and
        /// none of them is checked against another column here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Recipient { get => _POS_Recipient; set => SetValue(ref _POS_Recipient, value, "POS_Recipient"); }
        private string _POS_Recipient;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_DeliveryNote { get => _POS_DeliveryNote; set => SetValue(ref _POS_DeliveryNote, value, "POS_DeliveryNote"); }
        private string _POS_DeliveryNote;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_CargoShip { get => _POS_CargoShip; set => SetValue(ref _POS_CargoShip, value, "POS_CargoShip"); }
        private string _POS_CargoShip;

        /// <summary>
        /// POS_Distance is decimal?, so fractional distances fit, and its unit is not recorded
        /// here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_Distance { get => _POS_Distance; set => SetValue(ref _POS_Distance, value, "POS_Distance"); }
        private decimal? _POS_Distance;

        /// <summary>
        /// POS_ClockPos1 and POS_ClockPos2 are int?, and these properties enforce no range on them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_ClockPos1 { get => _POS_ClockPos1; set => SetValue(ref _POS_ClockPos1, value, "POS_ClockPos1"); }
        private int? _POS_ClockPos1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_ClockPos2 { get => _POS_ClockPos2; set => SetValue(ref _POS_ClockPos2, value, "POS_ClockPos2"); }
        private int? _POS_ClockPos2;

        /// <summary>
        /// POS_Color is an int? that the property stores as a plain number, without any
        /// interpretation here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_Color { get => _POS_Color; set => SetValue(ref _POS_Color, value, "POS_Color"); }
        private int? _POS_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_JobPos_REF { get => _POS_JobPos_REF; set => SetValue(ref _POS_JobPos_REF, value, "POS_JobPos_REF"); }
        private Guid? _POS_JobPos_REF;

        /// <summary>
        /// POS_ObjectType is a string stored next to POS_Object_REF. Neither property checks the
        /// other, so either can be null on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_ObjectType { get => _POS_ObjectType; set => SetValue(ref _POS_ObjectType, value, "POS_ObjectType"); }
        private string _POS_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Object_REF { get => _POS_Object_REF; set => SetValue(ref _POS_Object_REF, value, "POS_Object_REF"); }
        private Guid? _POS_Object_REF;

        /// <summary>
        /// The Zone, WorkGroup, WorkProc, Operator, Present, Equipment and Camera references are
        /// declared here only as nullable scalar Guids, so this class holds just the raw key value
        /// for each.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Zone_REF { get => _POS_Zone_REF; set => SetValue(ref _POS_Zone_REF, value, "POS_Zone_REF"); }
        private Guid? _POS_Zone_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_WorkGroup_REF { get => _POS_WorkGroup_REF; set => SetValue(ref _POS_WorkGroup_REF, value, "POS_WorkGroup_REF"); }
        private Guid? _POS_WorkGroup_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_WorkProc_REF { get => _POS_WorkProc_REF; set => SetValue(ref _POS_WorkProc_REF, value, "POS_WorkProc_REF"); }
        private Guid? _POS_WorkProc_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Operator_REF { get => _POS_Operator_REF; set => SetValue(ref _POS_Operator_REF, value, "POS_Operator_REF"); }
        private Guid? _POS_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Present_REF { get => _POS_Present_REF; set => SetValue(ref _POS_Present_REF, value, "POS_Present_REF"); }
        private Guid? _POS_Present_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Equipment_REF { get => _POS_Equipment_REF; set => SetValue(ref _POS_Equipment_REF, value, "POS_Equipment_REF"); }
        private Guid? _POS_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? POS_Camera_REF { get => _POS_Camera_REF; set => SetValue(ref _POS_Camera_REF, value, "POS_Camera_REF"); }
        private Guid? _POS_Camera_REF;

        /// <summary>
        /// The three Docu columns are nullable strings whose format the properties do not check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_DocuBefore { get => _POS_DocuBefore; set => SetValue(ref _POS_DocuBefore, value, "POS_DocuBefore"); }
        private string _POS_DocuBefore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_DocuMillCut { get => _POS_DocuMillCut; set => SetValue(ref _POS_DocuMillCut, value, "POS_DocuMillCut"); }
        private string _POS_DocuMillCut;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_DocuAfter { get => _POS_DocuAfter; set => SetValue(ref _POS_DocuAfter, value, "POS_DocuAfter"); }
        private string _POS_DocuAfter;

        /// <summary>
        /// POS_Memo is a string with no length rule in the property.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_Memo { get => _POS_Memo; set => SetValue(ref _POS_Memo, value, "POS_Memo"); }
        private string _POS_Memo;

        /// <summary>
        /// These are the same three free-string status columns as on JOBREPORT, but held per
        /// position, so the values on a position and on a JOBREPORT row are separate columns that
        /// can differ.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_GAEBStatus { get => _POS_GAEBStatus; set => SetValue(ref _POS_GAEBStatus, value, "POS_GAEBStatus"); }
        private string _POS_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_MERGEStatus { get => _POS_MERGEStatus; set => SetValue(ref _POS_MERGEStatus, value, "POS_MERGEStatus"); }
        private string _POS_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string POS_WORKStatus { get => _POS_WORKStatus; set => SetValue(ref _POS_WORKStatus, value, "POS_WORKStatus"); }
        private string _POS_WORKStatus;

        /// <summary>
        /// POS_SortOrder is nullable, so sorting positions by it has to place the rows where it is
        /// null. Ties are possible, since nothing here makes it unique.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? POS_SortOrder { get => _POS_SortOrder; set => SetValue(ref _POS_SortOrder, value, "POS_SortOrder"); }
        private int? _POS_SortOrder;

        /// <summary>
        /// POS_SysData is decimal?, the same type as JR_SysData on JOBREPORT.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? POS_SysData { get => _POS_SysData; set => SetValue(ref _POS_SysData, value, "POS_SysData"); }
        private decimal? _POS_SysData;

        /// <summary>
        /// POS_Deleted is a nullable date, like JR_Deleted. A position and a report each carry
        /// their own value, and these properties do not copy one into the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POS_Deleted { get => _POS_Deleted; set => SetValue(ref _POS_Deleted, value, "POS_Deleted"); }
        private DateTime? _POS_Deleted;

        /// <summary>
        /// POS_TimeStamp is a plain DateTime? set through SetValue, the same as JR_TimeStamp.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? POS_TimeStamp { get => _POS_TimeStamp; set => SetValue(ref _POS_TimeStamp, value, "POS_TimeStamp"); }
        private DateTime? _POS_TimeStamp;
    }
}
