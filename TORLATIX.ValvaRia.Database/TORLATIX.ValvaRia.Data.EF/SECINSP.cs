// Generated from the SECINSP table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECINSP row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECINSP")]
    [Serializable]
    public partial class SECINSP : TrackedEntity
    {
        /// <summary>
        /// Entity key. EF tracks one SECINSP per value in a context. SECINSP is a partial class:
        /// its other parts read INS_Control, INS_StartDate, INS_StartTime, SECTION and SECOBS,
        /// which are declared here. Every scalar accessor reads its backing field and writes
        /// through SetValue with a literal column name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid INS_PK { get => _INS_PK; set => SetValue(ref _INS_PK, value, "INS_PK"); }
        private Guid _INS_PK;

        /// <summary>
        /// Required Guid for the section. The same link is also reachable as the SECTION navigation
        /// property at the end of this class, which goes through the relationship manager rather
        /// than this value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid INS_Section_FK { get => _INS_Section_FK; set => SetValue(ref _INS_Section_FK, value, "INS_Section_FK"); }
        private Guid _INS_Section_FK;

        /// <summary>
        /// Optional Guid, unlike INS_Section_FK, so an inspection can exist without any value here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Job_FK { get => _INS_Job_FK; set => SetValue(ref _INS_Job_FK, value, "INS_Job_FK"); }
        private Guid? _INS_Job_FK;

        /// <summary>
        /// A nullable string that is not the entity key; the key is INS_PK. Two rows may hold the
        /// same INS_Key as far as this class is concerned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Key { get => _INS_Key; set => SetValue(ref _INS_Key, value, "INS_Key"); }
        private string _INS_Key;

        /// <summary>
        /// A stored string column. It is separate from the Type property of the other part, which
        /// returns ObjectType.Section whatever this column holds.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Type { get => _INS_Type; set => SetValue(ref _INS_Type, value, "INS_Type"); }
        private string _INS_Type;

        /// <summary>
        /// INS_Standard and INS_StandardVersion are independent strings. Nothing here compares or
        /// validates them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Standard { get => _INS_Standard; set => SetValue(ref _INS_Standard, value, "INS_Standard"); }
        private string _INS_Standard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StandardVersion { get => _INS_StandardVersion; set => SetValue(ref _INS_StandardVersion, value, "INS_StandardVersion"); }
        private string _INS_StandardVersion;

        /// <summary>
        /// Kept apart from INS_Standard. Assigning either one leaves the other unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_OrigStandard { get => _INS_OrigStandard; set => SetValue(ref _INS_OrigStandard, value, "INS_OrigStandard"); }
        private string _INS_OrigStandard;

        /// <summary>
        /// A string, so sorting by it is text ordering: "10" comes before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Number { get => _INS_Number; set => SetValue(ref _INS_Number, value, "INS_Number"); }
        private string _INS_Number;

        /// <summary>
        /// INS_Catalog_REF, INS_Template_REF and INS_Variant_REF are optional Guids with no
        /// navigation properties here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Catalog_REF { get => _INS_Catalog_REF; set => SetValue(ref _INS_Catalog_REF, value, "INS_Catalog_REF"); }
        private Guid? _INS_Catalog_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Template_REF { get => _INS_Template_REF; set => SetValue(ref _INS_Template_REF, value, "INS_Template_REF"); }
        private Guid? _INS_Template_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Variant_REF { get => _INS_Variant_REF; set => SetValue(ref _INS_Variant_REF, value, "INS_Variant_REF"); }
        private Guid? _INS_Variant_REF;

        /// <summary>
        /// Only the date part reaches V_INS_DateOfStart, which takes .Date. A stored value at 14:30
        /// on some day comes out as midnight of that day, and a null stays null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_StartDate { get => _INS_StartDate; set => SetValue(ref _INS_StartDate, value, "INS_StartDate"); }
        private DateTime? _INS_StartDate;

        /// <summary>
        /// Only the time of day reaches V_INS_TimeOfStart, which takes .TimeOfDay, so the date part
        /// stored here is ignored there. A value at 08:15 yields a TimeSpan of 08:15:00. The start
        /// moment is therefore split over INS_StartDate and INS_StartTime.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_StartTime { get => _INS_StartTime; set => SetValue(ref _INS_StartTime, value, "INS_StartTime"); }
        private DateTime? _INS_StartTime;

        /// <summary>
        /// INS_EndDate and INS_EndTime mirror the start pair. No derived accessors are shown for
        /// them, so callers read the raw DateTime? values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_EndDate { get => _INS_EndDate; set => SetValue(ref _INS_EndDate, value, "INS_EndDate"); }
        private DateTime? _INS_EndDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_EndTime { get => _INS_EndTime; set => SetValue(ref _INS_EndTime, value, "INS_EndTime"); }
        private DateTime? _INS_EndTime;

        /// <summary>
        /// A string kept apart from the bit state in INS_Control. V_INS_Started, V_INS_Completed
        /// and V_INS_Abandoned never read it, and StartNew, FinishNew and AbandonedNew never write
        /// it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_State { get => _INS_State; set => SetValue(ref _INS_State, value, "INS_State"); }
        private string _INS_State;

        /// <summary>
        /// INS_ProcessingState and INS_ProcessingMemo are plain strings. They are not tied to
        /// INS_State or INS_Control.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ProcessingState { get => _INS_ProcessingState; set => SetValue(ref _INS_ProcessingState, value, "INS_ProcessingState"); }
        private string _INS_ProcessingState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ProcessingMemo { get => _INS_ProcessingMemo; set => SetValue(ref _INS_ProcessingMemo, value, "INS_ProcessingMemo"); }
        private string _INS_ProcessingMemo;

        /// <summary>
        /// Free text that passes through unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Operating { get => _INS_Operating; set => SetValue(ref _INS_Operating, value, "INS_Operating"); }
        private string _INS_Operating;

        /// <summary>
        /// A plain string. AbandonedNew does not fill it and StartNew does not clear it, so its
        /// text can remain after the abandoned bit is gone.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_AbortReason { get => _INS_AbortReason; set => SetValue(ref _INS_AbortReason, value, "INS_AbortReason"); }
        private string _INS_AbortReason;

        /// <summary>
        /// Free text that passes through unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Certificate { get => _INS_Certificate; set => SetValue(ref _INS_Certificate, value, "INS_Certificate"); }
        private string _INS_Certificate;

        /// <summary>
        /// A string with no link to INS_StartNode_REF below. Setting one does not touch the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StartManhole { get => _INS_StartManhole; set => SetValue(ref _INS_StartManhole, value, "INS_StartManhole"); }
        private string _INS_StartManhole;

        /// <summary>
        /// Nullable int. No range is enforced in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_InspectionDir { get => _INS_InspectionDir; set => SetValue(ref _INS_InspectionDir, value, "INS_InspectionDir"); }
        private int? _INS_InspectionDir;

        /// <summary>
        /// INS_StartNode_REF and INS_EndNode_REF are optional Guids with no navigation properties
        /// here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_StartNode_REF { get => _INS_StartNode_REF; set => SetValue(ref _INS_StartNode_REF, value, "INS_StartNode_REF"); }
        private Guid? _INS_StartNode_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_EndNode_REF { get => _INS_EndNode_REF; set => SetValue(ref _INS_EndNode_REF, value, "INS_EndNode_REF"); }
        private Guid? _INS_EndNode_REF;

        /// <summary>
        /// INS_EstimatedLength and INS_InspectedLength are decimal?. A difference such as
        /// InspectedLength - EstimatedLength is null whenever either one is unset.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_EstimatedLength { get => _INS_EstimatedLength; set => SetValue(ref _INS_EstimatedLength, value, "INS_EstimatedLength"); }
        private decimal? _INS_EstimatedLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_InspectedLength { get => _INS_InspectedLength; set => SetValue(ref _INS_InspectedLength, value, "INS_InspectedLength"); }
        private decimal? _INS_InspectedLength;

        /// <summary>
        /// INS_Method, INS_Purpose and INS_Drainage are independent strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Method { get => _INS_Method; set => SetValue(ref _INS_Method, value, "INS_Method"); }
        private string _INS_Method;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Purpose { get => _INS_Purpose; set => SetValue(ref _INS_Purpose, value, "INS_Purpose"); }
        private string _INS_Purpose;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Drainage { get => _INS_Drainage; set => SetValue(ref _INS_Drainage, value, "INS_Drainage"); }
        private string _INS_Drainage;

        /// <summary>
        /// INS_Operator_REF, INS_Present_REF, INS_Equipment_REF and INS_Camera_REF are optional
        /// Guids. The string INS_Present further down is a separate column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Operator_REF { get => _INS_Operator_REF; set => SetValue(ref _INS_Operator_REF, value, "INS_Operator_REF"); }
        private Guid? _INS_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Present_REF { get => _INS_Present_REF; set => SetValue(ref _INS_Present_REF, value, "INS_Present_REF"); }
        private Guid? _INS_Present_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Equipment_REF { get => _INS_Equipment_REF; set => SetValue(ref _INS_Equipment_REF, value, "INS_Equipment_REF"); }
        private Guid? _INS_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Camera_REF { get => _INS_Camera_REF; set => SetValue(ref _INS_Camera_REF, value, "INS_Camera_REF"); }
        private Guid? _INS_Camera_REF;

        /// <summary>
        /// decimal?, stored exactly as assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_CameraPreset { get => _INS_CameraPreset; set => SetValue(ref _INS_CameraPreset, value, "INS_CameraPreset"); }
        private decimal? _INS_CameraPreset;

        /// <summary>
        /// INS_Weather, INS_Temperature and INS_Atmosphere are strings. INS_Temperature in
        /// particular needs parsing before any arithmetic.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Weather { get => _INS_Weather; set => SetValue(ref _INS_Weather, value, "INS_Weather"); }
        private string _INS_Weather;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Temperature { get => _INS_Temperature; set => SetValue(ref _INS_Temperature, value, "INS_Temperature"); }
        private string _INS_Temperature;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Atmosphere { get => _INS_Atmosphere; set => SetValue(ref _INS_Atmosphere, value, "INS_Atmosphere"); }
        private string _INS_Atmosphere;

        /// <summary>
        /// INS_EvalType is a string and INS_EvalDate a DateTime?. The two are set independently.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_EvalType { get => _INS_EvalType; set => SetValue(ref _INS_EvalType, value, "INS_EvalType"); }
        private string _INS_EvalType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_EvalDate { get => _INS_EvalDate; set => SetValue(ref _INS_EvalDate, value, "INS_EvalDate"); }
        private DateTime? _INS_EvalDate;

        /// <summary>
        /// Stored as int? rather than bool. Nothing here limits it to particular values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Cleaned { get => _INS_Cleaned; set => SetValue(ref _INS_Cleaned, value, "INS_Cleaned"); }
        private int? _INS_Cleaned;

        /// <summary>
        /// INS_CleanedMethod and INS_CleanedDate are set apart from INS_Cleaned and from
        /// INS_LastCleaned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_CleanedMethod { get => _INS_CleanedMethod; set => SetValue(ref _INS_CleanedMethod, value, "INS_CleanedMethod"); }
        private string _INS_CleanedMethod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_CleanedDate { get => _INS_CleanedDate; set => SetValue(ref _INS_CleanedDate, value, "INS_CleanedDate"); }
        private DateTime? _INS_CleanedDate;

        /// <summary>
        /// INS_Flushed and INS_Sucked are int? like INS_Cleaned, each stored independently.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Flushed { get => _INS_Flushed; set => SetValue(ref _INS_Flushed, value, "INS_Flushed"); }
        private int? _INS_Flushed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Sucked { get => _INS_Sucked; set => SetValue(ref _INS_Sucked, value, "INS_Sucked"); }
        private int? _INS_Sucked;

        /// <summary>
        /// INS_Rehab (int?), INS_RehabMethod and INS_RehabDate are three separate columns. Setting
        /// one does not fill the others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Rehab { get => _INS_Rehab; set => SetValue(ref _INS_Rehab, value, "INS_Rehab"); }
        private int? _INS_Rehab;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RehabMethod { get => _INS_RehabMethod; set => SetValue(ref _INS_RehabMethod, value, "INS_RehabMethod"); }
        private string _INS_RehabMethod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_RehabDate { get => _INS_RehabDate; set => SetValue(ref _INS_RehabDate, value, "INS_RehabDate"); }
        private DateTime? _INS_RehabDate;

        /// <summary>
        /// A string, so ordering by it is text ordering.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Priority { get => _INS_Priority; set => SetValue(ref _INS_Priority, value, "INS_Priority"); }
        private string _INS_Priority;

        /// <summary>
        /// Nullable int with no range check here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Verified { get => _INS_Verified; set => SetValue(ref _INS_Verified, value, "INS_Verified"); }
        private int? _INS_Verified;

        /// <summary>
        /// Bit field read by the state accessors: 1 is abandoned, 2 completed and 4 started, and
        /// null counts as 0. StartNew on null gives 4, FinishNew then gives 6, and AbandonedNew
        /// then gives 5, because it adds 1 and clears 2. Only those three bits change, so a value
        /// of 8 survives StartNew as 12.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? INS_Control { get => _INS_Control; set => SetValue(ref _INS_Control, value, "INS_Control"); }
        private long? _INS_Control;

        /// <summary>
        /// INS_FromNodeDepthCust and INS_ToNodeDepthCust are decimal?, each null until set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_FromNodeDepthCust { get => _INS_FromNodeDepthCust; set => SetValue(ref _INS_FromNodeDepthCust, value, "INS_FromNodeDepthCust"); }
        private decimal? _INS_FromNodeDepthCust;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_ToNodeDepthCust { get => _INS_ToNodeDepthCust; set => SetValue(ref _INS_ToNodeDepthCust, value, "INS_ToNodeDepthCust"); }
        private decimal? _INS_ToNodeDepthCust;

        /// <summary>
        /// INS_HeightMeaLocationOperator and INS_HeightMeaLocationClient are independent strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_HeightMeaLocationOperator { get => _INS_HeightMeaLocationOperator; set => SetValue(ref _INS_HeightMeaLocationOperator, value, "INS_HeightMeaLocationOperator"); }
        private string _INS_HeightMeaLocationOperator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_HeightMeaLocationClient { get => _INS_HeightMeaLocationClient; set => SetValue(ref _INS_HeightMeaLocationClient, value, "INS_HeightMeaLocationClient"); }
        private string _INS_HeightMeaLocationClient;

        /// <summary>
        /// Free text that passes through unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_InfoQuality { get => _INS_InfoQuality; set => SetValue(ref _INS_InfoQuality, value, "INS_InfoQuality"); }
        private string _INS_InfoQuality;

        /// <summary>
        /// A decimal? that sits beside the string INS_HeightQuality. Nothing here derives either
        /// from the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_HeightDiff { get => _INS_HeightDiff; set => SetValue(ref _INS_HeightDiff, value, "INS_HeightDiff"); }
        private decimal? _INS_HeightDiff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_HeightQuality { get => _INS_HeightQuality; set => SetValue(ref _INS_HeightQuality, value, "INS_HeightQuality"); }
        private string _INS_HeightQuality;

        /// <summary>
        /// INS_ErrorValue and INS_CorrectionValue are decimal?. This class never applies one to the
        /// other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_ErrorValue { get => _INS_ErrorValue; set => SetValue(ref _INS_ErrorValue, value, "INS_ErrorValue"); }
        private decimal? _INS_ErrorValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_CorrectionValue { get => _INS_CorrectionValue; set => SetValue(ref _INS_CorrectionValue, value, "INS_CorrectionValue"); }
        private decimal? _INS_CorrectionValue;

        /// <summary>
        /// INS_MaterialOrigin and INS_ShapeOrigin are int?. They are separate from the INS_Material
        /// and INS_Shape strings further down.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_MaterialOrigin { get => _INS_MaterialOrigin; set => SetValue(ref _INS_MaterialOrigin, value, "INS_MaterialOrigin"); }
        private int? _INS_MaterialOrigin;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_ShapeOrigin { get => _INS_ShapeOrigin; set => SetValue(ref _INS_ShapeOrigin, value, "INS_ShapeOrigin"); }
        private int? _INS_ShapeOrigin;

        /// <summary>
        /// INS_ContractNumber and INS_MapNumber are strings, while INS_SheetNumber is an int?, so
        /// only the sheet value sorts numerically.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ContractNumber { get => _INS_ContractNumber; set => SetValue(ref _INS_ContractNumber, value, "INS_ContractNumber"); }
        private string _INS_ContractNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_SheetNumber { get => _INS_SheetNumber; set => SetValue(ref _INS_SheetNumber, value, "INS_SheetNumber"); }
        private int? _INS_SheetNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_MapNumber { get => _INS_MapNumber; set => SetValue(ref _INS_MapNumber, value, "INS_MapNumber"); }
        private string _INS_MapNumber;

        /// <summary>
        /// INS_RapportNumber and INS_RapportType are plain strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RapportNumber { get => _INS_RapportNumber; set => SetValue(ref _INS_RapportNumber, value, "INS_RapportNumber"); }
        private string _INS_RapportNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RapportType { get => _INS_RapportType; set => SetValue(ref _INS_RapportType, value, "INS_RapportType"); }
        private string _INS_RapportType;

        /// <summary>
        /// INS_Demand is a string and INS_DemandDate a DateTime?, set independently.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Demand { get => _INS_Demand; set => SetValue(ref _INS_Demand, value, "INS_Demand"); }
        private string _INS_Demand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_DemandDate { get => _INS_DemandDate; set => SetValue(ref _INS_DemandDate, value, "INS_DemandDate"); }
        private DateTime? _INS_DemandDate;

        /// <summary>
        /// Free text that passes through unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Observer { get => _INS_Observer; set => SetValue(ref _INS_Observer, value, "INS_Observer"); }
        private string _INS_Observer;

        /// <summary>
        /// decimal?, stored exactly as assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Pressure { get => _INS_Pressure; set => SetValue(ref _INS_Pressure, value, "INS_Pressure"); }
        private decimal? _INS_Pressure;

        /// <summary>
        /// INS_RateValue sits beside the strings INS_RateManual and INS_RateText. The three are
        /// stored independently, and nothing here derives one from another.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_RateValue { get => _INS_RateValue; set => SetValue(ref _INS_RateValue, value, "INS_RateValue"); }
        private decimal? _INS_RateValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RateManual { get => _INS_RateManual; set => SetValue(ref _INS_RateManual, value, "INS_RateManual"); }
        private string _INS_RateManual;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RateText { get => _INS_RateText; set => SetValue(ref _INS_RateText, value, "INS_RateText"); }
        private string _INS_RateText;

        /// <summary>
        /// INS_RateDate and INS_RateVisa are stored as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_RateDate { get => _INS_RateDate; set => SetValue(ref _INS_RateDate, value, "INS_RateDate"); }
        private DateTime? _INS_RateDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RateVisa { get => _INS_RateVisa; set => SetValue(ref _INS_RateVisa, value, "INS_RateVisa"); }
        private string _INS_RateVisa;

        /// <summary>
        /// A decimal? column. It is not computed from SECOBS in this class, so it holds whatever
        /// was last assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_HighestGrade { get => _INS_HighestGrade; set => SetValue(ref _INS_HighestGrade, value, "INS_HighestGrade"); }
        private decimal? _INS_HighestGrade;

        /// <summary>
        /// Free text that passes through unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_TidalInfluence { get => _INS_TidalInfluence; set => SetValue(ref _INS_TidalInfluence, value, "INS_TidalInfluence"); }
        private string _INS_TidalInfluence;

        /// <summary>
        /// The INS_Stat columns mix strings, bool?, int? and decimal?. Each is stored on its own,
        /// and this class ties none of them together.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatDrainage { get => _INS_StatDrainage; set => SetValue(ref _INS_StatDrainage, value, "INS_StatDrainage"); }
        private string _INS_StatDrainage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatWaterLevel { get => _INS_StatWaterLevel; set => SetValue(ref _INS_StatWaterLevel, value, "INS_StatWaterLevel"); }
        private decimal? _INS_StatWaterLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatWaterType { get => _INS_StatWaterType; set => SetValue(ref _INS_StatWaterType, value, "INS_StatWaterType"); }
        private string _INS_StatWaterType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatProtArea { get => _INS_StatProtArea; set => SetValue(ref _INS_StatProtArea, value, "INS_StatProtArea"); }
        private string _INS_StatProtArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatSoilType { get => _INS_StatSoilType; set => SetValue(ref _INS_StatSoilType, value, "INS_StatSoilType"); }
        private string _INS_StatSoilType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatGroundWater { get => _INS_StatGroundWater; set => SetValue(ref _INS_StatGroundWater, value, "INS_StatGroundWater"); }
        private string _INS_StatGroundWater;

        /// <summary>
        /// INS_StatDefectLength and INS_StatDefectDensity are bool?, which has three states. A test
        /// written as == true treats null the same as false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? INS_StatDefectLength { get => _INS_StatDefectLength; set => SetValue(ref _INS_StatDefectLength, value, "INS_StatDefectLength"); }
        private bool? _INS_StatDefectLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? INS_StatDefectDensity { get => _INS_StatDefectDensity; set => SetValue(ref _INS_StatDefectDensity, value, "INS_StatDefectDensity"); }
        private bool? _INS_StatDefectDensity;

        /// <summary>
        /// Nullable int with no range check here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_StatStatePoints { get => _INS_StatStatePoints; set => SetValue(ref _INS_StatStatePoints, value, "INS_StatStatePoints"); }
        private int? _INS_StatStatePoints;

        /// <summary>
        /// INS_StatHydraulicCoeff, INS_StatDrainCoeff and INS_StatWaterCoeff are decimal?.
        /// Multiplying any of them by null gives null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatHydraulicCoeff { get => _INS_StatHydraulicCoeff; set => SetValue(ref _INS_StatHydraulicCoeff, value, "INS_StatHydraulicCoeff"); }
        private decimal? _INS_StatHydraulicCoeff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatDrainCoeff { get => _INS_StatDrainCoeff; set => SetValue(ref _INS_StatDrainCoeff, value, "INS_StatDrainCoeff"); }
        private decimal? _INS_StatDrainCoeff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatWaterCoeff { get => _INS_StatWaterCoeff; set => SetValue(ref _INS_StatWaterCoeff, value, "INS_StatWaterCoeff"); }
        private decimal? _INS_StatWaterCoeff;

        /// <summary>
        /// Nullable int, stored as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_StatConstrType { get => _INS_StatConstrType; set => SetValue(ref _INS_StatConstrType, value, "INS_StatConstrType"); }
        private int? _INS_StatConstrType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatYearBuiltCoeff { get => _INS_StatYearBuiltCoeff; set => SetValue(ref _INS_StatYearBuiltCoeff, value, "INS_StatYearBuiltCoeff"); }
        private decimal? _INS_StatYearBuiltCoeff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatOverlapCoeff { get => _INS_StatOverlapCoeff; set => SetValue(ref _INS_StatOverlapCoeff, value, "INS_StatOverlapCoeff"); }
        private decimal? _INS_StatOverlapCoeff;

        /// <summary>
        /// INS_StatTrafficGrade is a string while INS_StatTrafficFlow is an int?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatTrafficGrade { get => _INS_StatTrafficGrade; set => SetValue(ref _INS_StatTrafficGrade, value, "INS_StatTrafficGrade"); }
        private string _INS_StatTrafficGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_StatTrafficFlow { get => _INS_StatTrafficFlow; set => SetValue(ref _INS_StatTrafficFlow, value, "INS_StatTrafficFlow"); }
        private int? _INS_StatTrafficFlow;

        /// <summary>
        /// The photo and video columns are strings. Nothing here checks them as paths or
        /// references.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_PhotoMedia { get => _INS_PhotoMedia; set => SetValue(ref _INS_PhotoMedia, value, "INS_PhotoMedia"); }
        private string _INS_PhotoMedia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_PhotoRef { get => _INS_PhotoRef; set => SetValue(ref _INS_PhotoRef, value, "INS_PhotoRef"); }
        private string _INS_PhotoRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_VideoMedia { get => _INS_VideoMedia; set => SetValue(ref _INS_VideoMedia, value, "INS_VideoMedia"); }
        private string _INS_VideoMedia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_VideoRef { get => _INS_VideoRef; set => SetValue(ref _INS_VideoRef, value, "INS_VideoRef"); }
        private string _INS_VideoRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_VideoType { get => _INS_VideoType; set => SetValue(ref _INS_VideoType, value, "INS_VideoType"); }
        private string _INS_VideoType;

        /// <summary>
        /// bool?, and this class converts nothing by it. INS_InspectedLength and the other lengths
        /// keep their values when it changes.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? INS_IsImperial { get => _INS_IsImperial; set => SetValue(ref _INS_IsImperial, value, "INS_IsImperial"); }
        private bool? _INS_IsImperial;

        /// <summary>
        /// INS_RadialRef and INS_AxialRef are plain strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RadialRef { get => _INS_RadialRef; set => SetValue(ref _INS_RadialRef, value, "INS_RadialRef"); }
        private string _INS_RadialRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_AxialRef { get => _INS_AxialRef; set => SetValue(ref _INS_AxialRef, value, "INS_AxialRef"); }
        private string _INS_AxialRef;

        /// <summary>
        /// Stored as int? rather than bool, with no range check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_ReverseSetup { get => _INS_ReverseSetup; set => SetValue(ref _INS_ReverseSetup, value, "INS_ReverseSetup"); }
        private int? _INS_ReverseSetup;

        /// <summary>
        /// Free text that passes through unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Memo { get => _INS_Memo; set => SetValue(ref _INS_Memo, value, "INS_Memo"); }
        private string _INS_Memo;

        /// <summary>
        /// INS_SoftwareName and INS_SoftwareVersion are plain strings. The version is compared as
        /// text if compared at all.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SoftwareName { get => _INS_SoftwareName; set => SetValue(ref _INS_SoftwareName, value, "INS_SoftwareName"); }
        private string _INS_SoftwareName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SoftwareVersion { get => _INS_SoftwareVersion; set => SetValue(ref _INS_SoftwareVersion, value, "INS_SoftwareVersion"); }
        private string _INS_SoftwareVersion;

        /// <summary>
        /// INS_EndObject and INS_EndObjectType are strings with no link to INS_EndNode_REF.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_EndObject { get => _INS_EndObject; set => SetValue(ref _INS_EndObject, value, "INS_EndObject"); }
        private string _INS_EndObject;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_EndObjectType { get => _INS_EndObjectType; set => SetValue(ref _INS_EndObjectType, value, "INS_EndObjectType"); }
        private string _INS_EndObjectType;

        /// <summary>
        /// The INS_Geo columns are independent. INS_Geo_ObjArt is an int? while INS_Geo_ObjectType
        /// is a string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_ProcessDescription { get => _INS_Geo_ProcessDescription; set => SetValue(ref _INS_Geo_ProcessDescription, value, "INS_Geo_ProcessDescription"); }
        private string _INS_Geo_ProcessDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Geo_ObjArt { get => _INS_Geo_ObjArt; set => SetValue(ref _INS_Geo_ObjArt, value, "INS_Geo_ObjArt"); }
        private int? _INS_Geo_ObjArt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_ObjectType { get => _INS_Geo_ObjectType; set => SetValue(ref _INS_Geo_ObjectType, value, "INS_Geo_ObjectType"); }
        private string _INS_Geo_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_PositionAccuracy { get => _INS_Geo_PositionAccuracy; set => SetValue(ref _INS_Geo_PositionAccuracy, value, "INS_Geo_PositionAccuracy"); }
        private string _INS_Geo_PositionAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_HeightAccuracy { get => _INS_Geo_HeightAccuracy; set => SetValue(ref _INS_Geo_HeightAccuracy, value, "INS_Geo_HeightAccuracy"); }
        private string _INS_Geo_HeightAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_Comment { get => _INS_Geo_Comment; set => SetValue(ref _INS_Geo_Comment, value, "INS_Geo_Comment"); }
        private string _INS_Geo_Comment;

        /// <summary>
        /// Held as one string. This class neither parses nor applies it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_TransformMatrix { get => _INS_TransformMatrix; set => SetValue(ref _INS_TransformMatrix, value, "INS_TransformMatrix"); }
        private string _INS_TransformMatrix;

        /// <summary>
        /// Plain string. Nothing in this class reads or validates its content.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Shape_WKT { get => _INS_Shape_WKT; set => SetValue(ref _INS_Shape_WKT, value, "INS_Shape_WKT"); }
        private string _INS_Shape_WKT;

        /// <summary>
        /// INS_Spare1 through INS_Spare10 are strings, INS_Spare11 to INS_Spare13 are DateTime?,
        /// and INS_Spare14 to INS_Spare16 are decimal?. A value has to match the type of the slot
        /// it goes into.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare1 { get => _INS_Spare1; set => SetValue(ref _INS_Spare1, value, "INS_Spare1"); }
        private string _INS_Spare1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare2 { get => _INS_Spare2; set => SetValue(ref _INS_Spare2, value, "INS_Spare2"); }
        private string _INS_Spare2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare3 { get => _INS_Spare3; set => SetValue(ref _INS_Spare3, value, "INS_Spare3"); }
        private string _INS_Spare3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare4 { get => _INS_Spare4; set => SetValue(ref _INS_Spare4, value, "INS_Spare4"); }
        private string _INS_Spare4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare5 { get => _INS_Spare5; set => SetValue(ref _INS_Spare5, value, "INS_Spare5"); }
        private string _INS_Spare5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare6 { get => _INS_Spare6; set => SetValue(ref _INS_Spare6, value, "INS_Spare6"); }
        private string _INS_Spare6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare7 { get => _INS_Spare7; set => SetValue(ref _INS_Spare7, value, "INS_Spare7"); }
        private string _INS_Spare7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare8 { get => _INS_Spare8; set => SetValue(ref _INS_Spare8, value, "INS_Spare8"); }
        private string _INS_Spare8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare9 { get => _INS_Spare9; set => SetValue(ref _INS_Spare9, value, "INS_Spare9"); }
        private string _INS_Spare9;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare10 { get => _INS_Spare10; set => SetValue(ref _INS_Spare10, value, "INS_Spare10"); }
        private string _INS_Spare10;

        /// <summary>
        /// The DateTime? spare slots start here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_Spare11 { get => _INS_Spare11; set => SetValue(ref _INS_Spare11, value, "INS_Spare11"); }
        private DateTime? _INS_Spare11;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_Spare12 { get => _INS_Spare12; set => SetValue(ref _INS_Spare12, value, "INS_Spare12"); }
        private DateTime? _INS_Spare12;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_Spare13 { get => _INS_Spare13; set => SetValue(ref _INS_Spare13, value, "INS_Spare13"); }
        private DateTime? _INS_Spare13;

        /// <summary>
        /// The decimal? spare slots start here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Spare14 { get => _INS_Spare14; set => SetValue(ref _INS_Spare14, value, "INS_Spare14"); }
        private decimal? _INS_Spare14;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Spare15 { get => _INS_Spare15; set => SetValue(ref _INS_Spare15, value, "INS_Spare15"); }
        private decimal? _INS_Spare15;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Spare16 { get => _INS_Spare16; set => SetValue(ref _INS_Spare16, value, "INS_Spare16"); }
        private decimal? _INS_Spare16;

        /// <summary>
        /// INS_Material and INS_Shape are strings stored apart from INS_MaterialOrigin and
        /// INS_ShapeOrigin.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Material { get => _INS_Material; set => SetValue(ref _INS_Material, value, "INS_Material"); }
        private string _INS_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Shape { get => _INS_Shape; set => SetValue(ref _INS_Shape, value, "INS_Shape"); }
        private string _INS_Shape;

        /// <summary>
        /// INS_Size1, INS_Size2 and INS_Height are decimal?. Any product of them is null while one
        /// of them is unset.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Size1 { get => _INS_Size1; set => SetValue(ref _INS_Size1, value, "INS_Size1"); }
        private decimal? _INS_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Size2 { get => _INS_Size2; set => SetValue(ref _INS_Size2, value, "INS_Size2"); }
        private decimal? _INS_Size2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Height { get => _INS_Height; set => SetValue(ref _INS_Height, value, "INS_Height"); }
        private decimal? _INS_Height;

        /// <summary>
        /// INS_DimBST and INS_MaterialBST are plain strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_DimBST { get => _INS_DimBST; set => SetValue(ref _INS_DimBST, value, "INS_DimBST"); }
        private string _INS_DimBST;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_MaterialBST { get => _INS_MaterialBST; set => SetValue(ref _INS_MaterialBST, value, "INS_MaterialBST"); }
        private string _INS_MaterialBST;

        /// <summary>
        /// Optional Guid with no navigation property here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Measurement_REF { get => _INS_Measurement_REF; set => SetValue(ref _INS_Measurement_REF, value, "INS_Measurement_REF"); }
        private Guid? _INS_Measurement_REF;

        /// <summary>
        /// INS_ReviewedBy, INS_ReviewerCertificateNumber and INS_ConsequenceOfFailure are plain
        /// strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ReviewedBy { get => _INS_ReviewedBy; set => SetValue(ref _INS_ReviewedBy, value, "INS_ReviewedBy"); }
        private string _INS_ReviewedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ReviewerCertificateNumber { get => _INS_ReviewerCertificateNumber; set => SetValue(ref _INS_ReviewerCertificateNumber, value, "INS_ReviewerCertificateNumber"); }
        private string _INS_ReviewerCertificateNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ConsequenceOfFailure { get => _INS_ConsequenceOfFailure; set => SetValue(ref _INS_ConsequenceOfFailure, value, "INS_ConsequenceOfFailure"); }
        private string _INS_ConsequenceOfFailure;

        /// <summary>
        /// INS_Sat, INS_SatInUse and INS_SatNo are all strings, so INS_SatNo sorts as text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Sat { get => _INS_Sat; set => SetValue(ref _INS_Sat, value, "INS_Sat"); }
        private string _INS_Sat;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SatInUse { get => _INS_SatInUse; set => SetValue(ref _INS_SatInUse, value, "INS_SatInUse"); }
        private string _INS_SatInUse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SatNo { get => _INS_SatNo; set => SetValue(ref _INS_SatNo, value, "INS_SatNo"); }
        private string _INS_SatNo;

        /// <summary>
        /// INS_Repair and INS_Documentation are free strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Repair { get => _INS_Repair; set => SetValue(ref _INS_Repair, value, "INS_Repair"); }
        private string _INS_Repair;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Documentation { get => _INS_Documentation; set => SetValue(ref _INS_Documentation, value, "INS_Documentation"); }
        private string _INS_Documentation;

        /// <summary>
        /// Nullable date, independent of INS_EvalDate and INS_RateDate.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_ReviewDate { get => _INS_ReviewDate; set => SetValue(ref _INS_ReviewDate, value, "INS_ReviewDate"); }
        private DateTime? _INS_ReviewDate;

        /// <summary>
        /// An int? that is independent of INS_StartDate. Changing either one does not update the
        /// other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_StartYear { get => _INS_StartYear; set => SetValue(ref _INS_StartYear, value, "INS_StartYear"); }
        private int? _INS_StartYear;

        /// <summary>
        /// INS_ProjectNo, INS_ConstructionNo, INS_GroupNo, INS_Municipality and INS_SectionType are
        /// plain strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ProjectNo { get => _INS_ProjectNo; set => SetValue(ref _INS_ProjectNo, value, "INS_ProjectNo"); }
        private string _INS_ProjectNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ConstructionNo { get => _INS_ConstructionNo; set => SetValue(ref _INS_ConstructionNo, value, "INS_ConstructionNo"); }
        private string _INS_ConstructionNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_GroupNo { get => _INS_GroupNo; set => SetValue(ref _INS_GroupNo, value, "INS_GroupNo"); }
        private string _INS_GroupNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Municipality { get => _INS_Municipality; set => SetValue(ref _INS_Municipality, value, "INS_Municipality"); }
        private string _INS_Municipality;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SectionType { get => _INS_SectionType; set => SetValue(ref _INS_SectionType, value, "INS_SectionType"); }
        private string _INS_SectionType;

        /// <summary>
        /// INS_OrderNumber and INS_OrderType are strings that pass through unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_OrderNumber { get => _INS_OrderNumber; set => SetValue(ref _INS_OrderNumber, value, "INS_OrderNumber"); }
        private string _INS_OrderNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_OrderType { get => _INS_OrderType; set => SetValue(ref _INS_OrderType, value, "INS_OrderType"); }
        private string _INS_OrderType;

        /// <summary>
        /// A string distinct from the Guid INS_Present_REF. Either can be set without the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Present { get => _INS_Present; set => SetValue(ref _INS_Present, value, "INS_Present"); }
        private string _INS_Present;

        /// <summary>
        /// INS_SurveyType, INS_Difficulty and INS_Usage are plain strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SurveyType { get => _INS_SurveyType; set => SetValue(ref _INS_SurveyType, value, "INS_SurveyType"); }
        private string _INS_SurveyType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Difficulty { get => _INS_Difficulty; set => SetValue(ref _INS_Difficulty, value, "INS_Difficulty"); }
        private string _INS_Difficulty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Usage { get => _INS_Usage; set => SetValue(ref _INS_Usage, value, "INS_Usage"); }
        private string _INS_Usage;

        /// <summary>
        /// INS_GAEBStatus, INS_MERGEStatus and INS_WORKStatus are independent strings, unrelated to
        /// INS_Control.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_GAEBStatus { get => _INS_GAEBStatus; set => SetValue(ref _INS_GAEBStatus, value, "INS_GAEBStatus"); }
        private string _INS_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_MERGEStatus { get => _INS_MERGEStatus; set => SetValue(ref _INS_MERGEStatus, value, "INS_MERGEStatus"); }
        private string _INS_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_WORKStatus { get => _INS_WORKStatus; set => SetValue(ref _INS_WORKStatus, value, "INS_WORKStatus"); }
        private string _INS_WORKStatus;

        /// <summary>
        /// INS_LastCleaned and INS_LastRepaired are DateTime? columns separate from INS_CleanedDate
        /// and INS_RehabDate.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_LastCleaned { get => _INS_LastCleaned; set => SetValue(ref _INS_LastCleaned, value, "INS_LastCleaned"); }
        private DateTime? _INS_LastCleaned;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_LastRepaired { get => _INS_LastRepaired; set => SetValue(ref _INS_LastRepaired, value, "INS_LastRepaired"); }
        private DateTime? _INS_LastRepaired;

        /// <summary>
        /// INS_DataSource and INS_SurfaceCondition are free strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_DataSource { get => _INS_DataSource; set => SetValue(ref _INS_DataSource, value, "INS_DataSource"); }
        private string _INS_DataSource;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SurfaceCondition { get => _INS_SurfaceCondition; set => SetValue(ref _INS_SurfaceCondition, value, "INS_SurfaceCondition"); }
        private string _INS_SurfaceCondition;

        /// <summary>
        /// Typed as a string, not a bool, so callers compare its text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RequiresAttention { get => _INS_RequiresAttention; set => SetValue(ref _INS_RequiresAttention, value, "INS_RequiresAttention"); }
        private string _INS_RequiresAttention;

        /// <summary>
        /// INS_JointsTested, INS_JointsPassed and INS_JointsFailed are stored independently. For
        /// example, 10, 7 and 2 are kept exactly as given, with no sum check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_JointsTested { get => _INS_JointsTested; set => SetValue(ref _INS_JointsTested, value, "INS_JointsTested"); }
        private int? _INS_JointsTested;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_JointsPassed { get => _INS_JointsPassed; set => SetValue(ref _INS_JointsPassed, value, "INS_JointsPassed"); }
        private int? _INS_JointsPassed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_JointsFailed { get => _INS_JointsFailed; set => SetValue(ref _INS_JointsFailed, value, "INS_JointsFailed"); }
        private int? _INS_JointsFailed;

        /// <summary>
        /// decimal?, stored exactly as assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_TotalGallonsUsed { get => _INS_TotalGallonsUsed; set => SetValue(ref _INS_TotalGallonsUsed, value, "INS_TotalGallonsUsed"); }
        private decimal? _INS_TotalGallonsUsed;

        /// <summary>
        /// INS_StructuralManualGrade and INS_ServiceManualGrade are decimal? columns separate from
        /// INS_HighestGrade.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StructuralManualGrade { get => _INS_StructuralManualGrade; set => SetValue(ref _INS_StructuralManualGrade, value, "INS_StructuralManualGrade"); }
        private decimal? _INS_StructuralManualGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_ServiceManualGrade { get => _INS_ServiceManualGrade; set => SetValue(ref _INS_ServiceManualGrade, value, "INS_ServiceManualGrade"); }
        private decimal? _INS_ServiceManualGrade;

        /// <summary>
        /// A string, unlike the other _REF columns of this class, which are Guid?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Foreign_REF { get => _INS_Foreign_REF; set => SetValue(ref _INS_Foreign_REF, value, "INS_Foreign_REF"); }
        private string _INS_Foreign_REF;

        /// <summary>
        /// An int? separate from INS_Control. The state accessors and the StartNew, FinishNew and
        /// AbandonedNew methods never read or change it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_ImpExpCtrl { get => _INS_ImpExpCtrl; set => SetValue(ref _INS_ImpExpCtrl, value, "INS_ImpExpCtrl"); }
        private int? _INS_ImpExpCtrl;

        /// <summary>
        /// Nullable int. LINQ OrderBy sorts rows holding null ahead of any number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_SortOrder { get => _INS_SortOrder; set => SetValue(ref _INS_SortOrder, value, "INS_SortOrder"); }
        private int? _INS_SortOrder;

        /// <summary>
        /// decimal?, stored exactly as assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_SysData { get => _INS_SysData; set => SetValue(ref _INS_SysData, value, "INS_SysData"); }
        private decimal? _INS_SysData;

        /// <summary>
        /// A DateTime? that the state flags ignore. V_INS_Abandoned and the others read only
        /// INS_Control.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_Deleted { get => _INS_Deleted; set => SetValue(ref _INS_Deleted, value, "INS_Deleted"); }
        private DateTime? _INS_Deleted;

        /// <summary>
        /// Never written by this class itself.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_TimeStamp { get => _INS_TimeStamp; set => SetValue(ref _INS_TimeStamp, value, "INS_TimeStamp"); }
        private DateTime? _INS_TimeStamp;

        /// <summary>
        /// INS_OtherSource, INS_VideoFormat and INS_InformationSource are plain strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_OtherSource { get => _INS_OtherSource; set => SetValue(ref _INS_OtherSource, value, "INS_OtherSource"); }
        private string _INS_OtherSource;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_VideoFormat { get => _INS_VideoFormat; set => SetValue(ref _INS_VideoFormat, value, "INS_VideoFormat"); }
        private string _INS_VideoFormat;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_InformationSource { get => _INS_InformationSource; set => SetValue(ref _INS_InformationSource, value, "INS_InformationSource"); }
        private string _INS_InformationSource;

        /// <summary>
        /// INS_Lining, INS_LiningType and INS_LiningMaterial are strings. INS_LiningSelfSupporting
        /// is a three-state bool?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Lining { get => _INS_Lining; set => SetValue(ref _INS_Lining, value, "INS_Lining"); }
        private string _INS_Lining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_LiningType { get => _INS_LiningType; set => SetValue(ref _INS_LiningType, value, "INS_LiningType"); }
        private string _INS_LiningType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_LiningMaterial { get => _INS_LiningMaterial; set => SetValue(ref _INS_LiningMaterial, value, "INS_LiningMaterial"); }
        private string _INS_LiningMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? INS_LiningSelfSupporting { get => _INS_LiningSelfSupporting; set => SetValue(ref _INS_LiningSelfSupporting, value, "INS_LiningSelfSupporting"); }
        private bool? _INS_LiningSelfSupporting;

        /// <summary>
        /// A long? separate from INS_Control. The flag accessors and methods of the other parts do
        /// not read it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? INS_Condition { get => _INS_Condition; set => SetValue(ref _INS_Condition, value, "INS_Condition"); }
        private long? _INS_Condition;

        /// <summary>
        /// INS_ValvaRiaVersion and INS_TextGenerator are plain strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ValvaRiaVersion { get => _INS_ValvaRiaVersion; set => SetValue(ref _INS_ValvaRiaVersion, value, "INS_ValvaRiaVersion"); }
        private string _INS_ValvaRiaVersion;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_TextGenerator { get => _INS_TextGenerator; set => SetValue(ref _INS_TextGenerator, value, "INS_TextGenerator"); }
        private string _INS_TextGenerator;

        /// <summary>
        /// The parent section, which ParentMainObject in the other part returns. It is read and
        /// written through the relationship manager under "WCUSERModel.FK_SECINSP_SECTION" and role
        /// "SECTION". These strings must match the attribute's namespace, relationship and role, or
        /// the lookup fails.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_SECINSP_SECTION", "SECTION")]
        public SECTION SECTION
        {
            // The explicit cast requires the entity to implement IEntityWithRelationships.
            // Otherwise it throws InvalidCastException.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECINSP_SECTION", "SECTION").Value; }
            // Assigning null through Value removes the link to the section. Assigning a SECTION
            // sets the link.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECINSP_SECTION", "SECTION").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself rather than the related SECTION, for callers that
        /// need the reference object.
        /// </summary>
        public EntityReference<SECTION> SECTIONReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECINSP_SECTION", "SECTION"); }
            set
            {
                // A null value is ignored, so this setter cannot clear the link; that is done by
                // setting SECTION to null. A non-null value is passed to
                // InitializeRelatedReference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECTION>("WCUSERModel.FK_SECINSP_SECTION", "SECTION", value);
                }
            }
        }

        /// <summary>
        /// The observations of this inspection. Observations in the other part wraps this
        /// collection with Cast&lt;IObservation&gt;. The wrapper is not a copy, so enumerating it
        /// later sees the collection's contents at that moment.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_SECOBS_SECINSP", "SECOBS")]
        public EntityCollection<SECOBS> SECOBS
        {
            // Returns the live EntityCollection, so adding or removing items here changes the
            // relationship in EF.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECOBS>("WCUSERModel.FK_SECOBS_SECINSP", "SECOBS"); }
            set
            {
                // A null value is ignored, as in SECTIONReference. A non-null collection is passed
                // to InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECOBS>("WCUSERModel.FK_SECOBS_SECINSP", "SECOBS", value);
                }
            }
        }
    }
}
