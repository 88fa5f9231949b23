/*
 * Defines NODINSP, a record type in which every public property is a typed pass-through to the
 * DataModelBase accessors, so the class holds no fields or logic of its own. A read calls
 * GetPropertyValue with the property's own declared type as the type argument, and a write hands
 * the incoming value to SetPropertyValue. Storage, lookup and any change handling are left to the
 * base class. No property reads or checks another, so values can be set in any order, and nothing
 * here enforces ranges, lengths, formats or links between fields. Every value-type property is
 * declared nullable except two Guid members.
 */
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Inherits its whole storage mechanism from DataModelBase. Neither accessor names a property
    /// or a backing field, so the base class decides which stored value each call reads or writes.
    /// A new column is added by copying the same get/set pair and keeping the type argument in step
    /// with the declared type.
    /// </summary>
    public class NODINSP : DataModelBase
    {
        #region Properties
        /// <summary>
        /// One of only two value-type properties declared without a nullable marker, so unlike
        /// every other Guid member it cannot be assigned null. Nothing here generates, checks or
        /// guards uniqueness of the value; whatever the caller assigns is passed on unchanged.
        /// </summary>
        public System.Guid INS_PK { 
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Also non-nullable, like INS_PK, while INS_Job_FK just below is nullable. The class
        /// therefore accepts a record with no INS_Job_FK value, but this property cannot be set to
        /// null. No check here ties its value to any other record.
        /// </summary>
        public System.Guid INS_Node_FK { 
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value); 
        }
        public System.Guid? INS_Job_FK { 
            get => GetPropertyValue<System.Guid?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// String members have no length limit, trimming or empty-versus-null handling in this
        /// class. Null, empty and very long strings all reach SetPropertyValue exactly as given, so
        /// any limit has to come from the base class or the underlying store.
        /// </summary>
        public string INS_Key { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Type { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Standard { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// The standard name and its version are separate strings, so changing INS_Standard neither
        /// clears nor updates INS_StandardVersion. The caller must keep the two in step.
        /// </summary>
        public string INS_StandardVersion { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_OrigStandard is independent of INS_Standard. Assigning a new INS_Standard does not
        /// copy the previous value here, so any earlier value survives only if the caller sets it.
        /// </summary>
        public string INS_OrigStandard { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// The _REF members, like the _FK ones, are plain nullable Guids. The class does not load
        /// or check whatever they point at, and a null simply passes through to the base class.
        /// </summary>
        public System.Guid? INS_Catalog_REF { 
            get => GetPropertyValue<System.Guid?>();
            set => SetPropertyValue(value); 
        }
        public System.Guid? INS_Template_REF { 
            get => GetPropertyValue<System.Guid?>();
            set => SetPropertyValue(value); 
        }
        public System.Guid? INS_Variant_REF { 
            get => GetPropertyValue<System.Guid?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Start and end are each split into a Date and a Time property of the same DateTime? type.
        /// The class never combines them, so a reader that needs one moment must take the date part
        /// from one property and the time part from the other.
        /// </summary>
        public System.DateTime? INS_StartDate { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_StartTime { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// No ordering check exists between start and end. An end earlier than the start, or a time
        /// set without its date, is accepted here without error.
        /// </summary>
        public System.DateTime? INS_EndDate { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_EndTime { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_State, INS_ProcessingState and INS_ProcessingMemo are free strings with no allowed
        /// set of values and no transition rules, so any text, including null, is stored as given.
        /// </summary>
        public string INS_State { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_ProcessingState { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_ProcessingMemo { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Operating { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_AbortReason { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Certificate { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Method { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Purpose { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Drainage { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Numeric codes held as int? have no enum or range check here, so any int, including zero
        /// and negatives, is stored unchanged.
        /// </summary>
        public int? INS_InspectionDir { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public System.Guid? INS_Operator_REF { 
            get => GetPropertyValue<System.Guid?>();
            set => SetPropertyValue(value); 
        }
        public System.Guid? INS_Present_REF { 
            get => GetPropertyValue<System.Guid?>();
            set => SetPropertyValue(value); 
        }
        public System.Guid? INS_Equipment_REF { 
            get => GetPropertyValue<System.Guid?>();
            set => SetPropertyValue(value); 
        }
        public System.Guid? INS_Camera_REF { 
            get => GetPropertyValue<System.Guid?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Values held as decimal? keep their exact base-10 digits, unlike double. For example,
        /// 12.30 keeps the trailing zero through a set and get in the decimal type itself. No
        /// rounding or unit conversion is applied in this class.
        /// </summary>
        public decimal? INS_InspectedLength { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_CameraPreset { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public string INS_Weather { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Temperature { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Atmosphere { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_EvalType { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_EvalDate { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_Cleaned, INS_Flushed, INS_Sucked, INS_Rehab and INS_Verified are int? rather than
        /// bool?, so nothing limits them to two values the way the bool? members further down are
        /// limited.
        /// </summary>
        public int? INS_Cleaned { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public string INS_CleanedMethod { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Each method string and its matching date, here and for INS_RehabMethod and
        /// INS_RehabDate, are independent properties. Setting or clearing one does not clear or
        /// fill the other.
        /// </summary>
        public System.DateTime? INS_CleanedDate { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public int? INS_Flushed { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public int? INS_Sucked { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public int? INS_Rehab { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public string INS_RehabMethod { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_RehabDate { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public string INS_Priority { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public int? INS_Verified { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_Control and INS_Condition are the only long? members, so they hold 64-bit values.
        /// Changing either to int? would require every value assigned to it to fit in 32 bits.
        /// </summary>
        public long? INS_Control { 
            get => GetPropertyValue<long?>();
            set => SetPropertyValue(value); 
        }
        public long? INS_Condition { 
            get => GetPropertyValue<long?>();
            set => SetPropertyValue(value); 
        }
        public int? INS_MaterialOrigin { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public int? INS_ShapeOrigin { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public string INS_ContractNumber { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_SheetNumber is int? while the neighbouring number members are strings, so only this
        /// one rejects non-numeric input at compile time. It also cannot keep leading zeros: 007 is
        /// stored as 7.
        /// </summary>
        public int? INS_SheetNumber { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public string INS_MapNumber { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_RapportNumber { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_RapportType { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Demand { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_DemandDate { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public string INS_Observer { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_Pressure { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_Rate is decimal? while INS_RateManual and INS_RateText are strings, and none of them
        /// is derived from another. Changing INS_Rate leaves the other rate members as they were
        /// unless the caller updates them too.
        /// </summary>
        public decimal? INS_Rate { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public string INS_RateManual { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_RateText { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_RateDate { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public string INS_RateVisa { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// No calculation here produces this value from any other member. It holds whatever decimal
        /// the caller last assigned, or null.
        /// </summary>
        public decimal? INS_HighestGrade { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public string INS_RunOff { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_EvidenceSurcharge { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_TidalInfluence { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// The Stat members mix string, decimal?, bool? and int? types, and none of them is
        /// computed from the others in this class. Every coefficient or points value is whatever
        /// the caller last assigned.
        /// </summary>
        public string INS_StatDrainage { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_StatWaterLevel { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public string INS_StatWaterType { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_StatProtArea { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_StatSoilType { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_StatGroundWater { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// The bool? members are tri-state: true, false and null are three distinct values passed
        /// to the base class. Code that tests only for true treats null the same as false.
        /// </summary>
        public bool? INS_StatDefectLength { 
            get => GetPropertyValue<bool?>();
            set => SetPropertyValue(value); 
        }
        public bool? INS_StatDefectDensity { 
            get => GetPropertyValue<bool?>();
            set => SetPropertyValue(value); 
        }
        public int? INS_StatStatePoints { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_StatHydraulicCoeff { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_StatDrainCoeff { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_StatWaterCoeff { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public int? INS_StatConstrType { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_StatYearBuiltCoeff { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_StatOverlapCoeff { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public string INS_StatTrafficGrade { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public int? INS_StatTrafficFlow { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Media and reference members are stored as text only. This class does not open, resolve
        /// or check anything they name.
        /// </summary>
        public string INS_PhotoMedia { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_PhotoRef { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_VideoMedia { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_VideoRef { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_VideoType { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_VideoFormat { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_InformationSource { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Being a separate bool?, this setting converts no decimal member when it changes. Stored
        /// measurements keep the numbers they were given, and any interpretation belongs to code
        /// outside this type.
        /// </summary>
        public bool? INS_IsImperial { 
            get => GetPropertyValue<bool?>();
            set => SetPropertyValue(value); 
        }
        public string INS_RadialRef { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_AxialRef { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public int? INS_ReverseSetup { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public string INS_Memo { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_SoftwareName { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_SoftwareVersion { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Geo_ProcessDescription { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Among the Geo members only INS_Geo_ObjArt is numeric. The other Geo members are free
        /// strings with no format checks.
        /// </summary>
        public int? INS_Geo_ObjArt { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public string INS_Geo_ObjectType { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Geo_PositionAccuracy { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Geo_HeightAccuracy { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Geo_Comment { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_TransformMatrix and INS_Shape_WKT are single strings, so any structure inside them
        /// is neither parsed nor validated here. A malformed value is stored and read back exactly
        /// as given.
        /// </summary>
        public string INS_TransformMatrix { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Shape_WKT { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// The sixteen spare members are typed by position: INS_Spare1 to INS_Spare10 are string,
        /// INS_Spare11 to INS_Spare13 are DateTime?, and INS_Spare14 to INS_Spare16 are decimal?. A
        /// value must therefore go into a slot of the matching type.
        /// </summary>
        public string INS_Spare1 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Spare2 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Spare3 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Spare4 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Spare5 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Spare6 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Spare7 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Spare8 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Spare9 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Spare10 { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_Spare11 { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_Spare12 { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_Spare13 { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_Spare14 { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_Spare15 { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_Spare16 { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Another nullable Guid reference, with no lookup or existence check in this class.
        /// </summary>
        public System.Guid? INS_Measurement_REF { 
            get => GetPropertyValue<System.Guid?>();
            set => SetPropertyValue(value); 
        }
        public string INS_ReviewedBy { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_ReviewerCertificateNumber { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_ConsequenceOfFailure { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_GAEBStatus, INS_MERGEStatus and INS_WORKStatus are independent strings. No allowed
        /// set of values and no order of changes between them is enforced here.
        /// </summary>
        public string INS_GAEBStatus { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_MERGEStatus { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_WORKStatus { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_EvidenceVermin { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_DepthSurcharge { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_DepthFlow { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_DepthSilt { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_LastCleaned and INS_LastRepaired are kept apart from INS_CleanedDate and
        /// INS_RehabDate, with no link between them, so each must be set on its own.
        /// </summary>
        public System.DateTime? INS_LastCleaned { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_LastRepaired { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        public string INS_DataSource { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_SurfaceCondition { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_RequiresAttention { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_OtherSource { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public System.DateTime? INS_ReviewDate { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_StartYear is not derived from INS_StartDate. A year that differs from the year in
        /// INS_StartDate is accepted without complaint.
        /// </summary>
        public int? INS_StartYear { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public string INS_ConstructionNo { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_GroupNo { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Municipality { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_OrderNumber { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_OrderType { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_ProjectNo { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_SurveyType { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Difficulty { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_Lining { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_LiningType { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_LiningMaterial { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_LongsideRef { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public string INS_NorthRef { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Unlike the other _REF members, this one is a string rather than a Guid, so it can hold
        /// any text and is not limited to Guid format.
        /// </summary>
        public string INS_Foreign_REF { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        public int? INS_ImpExpCtrl { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// INS_SortOrder has no uniqueness check here, so two records can share a value. A null is
        /// a distinct value, and any sorting code has to place it itself.
        /// </summary>
        public int? INS_SortOrder { 
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value); 
        }
        public decimal? INS_SysData { 
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// A DateTime? kept like the other dates. Nothing in this class hides or filters a record
        /// by it, so any meaning given to a non-null value lives outside this type.
        /// </summary>
        public System.DateTime? INS_Deleted { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Nothing in this class sets this value when other properties change. Its setter stores
        /// exactly the value it is given.
        /// </summary>
        public System.DateTime? INS_TimeStamp { 
            get => GetPropertyValue<System.DateTime?>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// Version text is held as a plain string, as with INS_SoftwareVersion. No parsing into a
        /// version type happens here, so comparing two values as strings orders them by character,
        /// not by number.
        /// </summary>
        public string INS_ValvaRiaVersion { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        /// <summary>
        /// The last member follows the same pass-through pattern as every other one. Its string is
        /// neither generated nor checked in this class.
        /// </summary>
        public string INS_TextGenerator { 
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value); 
        }
        #endregion
    }
}
