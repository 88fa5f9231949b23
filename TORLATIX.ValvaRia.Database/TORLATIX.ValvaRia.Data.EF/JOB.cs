// Generated from the JOB table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOB row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOB")]
    [Serializable]
    public partial class JOB : TrackedEntity
    {
        /// <summary>
        /// Primary key, and the only property in JOB flagged EntityKeyProperty = true. Its type is
        /// exactly Guid, so GetId returns it for a JOB row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JOB_PK { get => _JOB_PK; set => SetValue(ref _JOB_PK, value, "JOB_PK"); }
        /// <summary>
        /// Backing field passed by reference to SetValue. Every column in this class follows the
        /// same pattern: the getter reads the field directly, and the setter hands the field, the
        /// value and the column name to SetValue.
        /// </summary>
        private Guid _JOB_PK;

        /// <summary>
        /// Guid? reference with the same name pattern as GO_TechAsst_REF on GEOOBJ. It is a plain
        /// scalar value, and GetId skips it because of its nullable type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_TechAsst_REF { get => _JOB_TechAsst_REF; set => SetValue(ref _JOB_TechAsst_REF, value, "JOB_TechAsst_REF"); }
        private Guid? _JOB_TechAsst_REF;

        /// <summary>
        /// Has the same Guid type as JOB_PK but is nullable. No navigation property in this class
        /// reads it; the only one declared is JOBVAR, so this holds just the Guid value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Job_REF { get => _JOB_Job_REF; set => SetValue(ref _JOB_Job_REF, value, "JOB_Job_REF"); }
        private Guid? _JOB_Job_REF;

        /// <summary>
        /// String key that is separate from JOB_PK and never returned by GetId.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Key { get => _JOB_Key; set => SetValue(ref _JOB_Key, value, "JOB_Key"); }
        private string _JOB_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Type { get => _JOB_Type; set => SetValue(ref _JOB_Type, value, "JOB_Type"); }
        private string _JOB_Type;

        /// <summary>
        /// A decimal? value, not a Guid or an integer type. It is a different column from JOB_PK,
        /// which is what GetId returns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_JobId { get => _JOB_JobId; set => SetValue(ref _JOB_JobId, value, "JOB_JobId"); }
        private decimal? _JOB_JobId;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Project { get => _JOB_Project; set => SetValue(ref _JOB_Project, value, "JOB_Project"); }
        private string _JOB_Project;

        /// <summary>
        /// Three states: null, true or false. The setter does nothing to keep a single row with
        /// true.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JOB_IsDefault { get => _JOB_IsDefault; set => SetValue(ref _JOB_IsDefault, value, "JOB_IsDefault"); }
        private bool? _JOB_IsDefault;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Number { get => _JOB_Number; set => SetValue(ref _JOB_Number, value, "JOB_Number"); }
        private string _JOB_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Description { get => _JOB_Description; set => SetValue(ref _JOB_Description, value, "JOB_Description"); }
        private string _JOB_Description;

        /// <summary>
        /// JOB_Date and JOB_EstimatedEndDate are set independently. The setter does not check that
        /// one falls after the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_Date { get => _JOB_Date; set => SetValue(ref _JOB_Date, value, "JOB_Date"); }
        private DateTime? _JOB_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_EstimatedEndDate { get => _JOB_EstimatedEndDate; set => SetValue(ref _JOB_EstimatedEndDate, value, "JOB_EstimatedEndDate"); }
        private DateTime? _JOB_EstimatedEndDate;

        /// <summary>
        /// Version is held as text, so values compare as strings rather than as numbers.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Version { get => _JOB_Version; set => SetValue(ref _JOB_Version, value, "JOB_Version"); }
        private string _JOB_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_EnteredBy { get => _JOB_EnteredBy; set => SetValue(ref _JOB_EnteredBy, value, "JOB_EnteredBy"); }
        private string _JOB_EnteredBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Responsible { get => _JOB_Responsible; set => SetValue(ref _JOB_Responsible, value, "JOB_Responsible"); }
        private string _JOB_Responsible;

        /// <summary>
        /// Processing state and memo are free strings with no validation in the setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_ProcessingState { get => _JOB_ProcessingState; set => SetValue(ref _JOB_ProcessingState, value, "JOB_ProcessingState"); }
        private string _JOB_ProcessingState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_ProcessingMemo { get => _JOB_ProcessingMemo; set => SetValue(ref _JOB_ProcessingMemo, value, "JOB_ProcessingMemo"); }
        private string _JOB_ProcessingMemo;

        /// <summary>
        /// JOB_Location_REF and JOB_Point_REF are Guid? scalars with no navigation property behind
        /// them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Location_REF { get => _JOB_Location_REF; set => SetValue(ref _JOB_Location_REF, value, "JOB_Location_REF"); }
        private Guid? _JOB_Location_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Point_REF { get => _JOB_Point_REF; set => SetValue(ref _JOB_Point_REF, value, "JOB_Point_REF"); }
        private Guid? _JOB_Point_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Purpose { get => _JOB_Purpose; set => SetValue(ref _JOB_Purpose, value, "JOB_Purpose"); }
        private string _JOB_Purpose;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_ContractNumber { get => _JOB_ContractNumber; set => SetValue(ref _JOB_ContractNumber, value, "JOB_ContractNumber"); }
        private string _JOB_ContractNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_SystemName { get => _JOB_SystemName; set => SetValue(ref _JOB_SystemName, value, "JOB_SystemName"); }
        private string _JOB_SystemName;

        /// <summary>
        /// From here through JOB_EstimWater, the estimates are decimal? values. None is derived
        /// from another column by these setters.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_EstimInspLength { get => _JOB_EstimInspLength; set => SetValue(ref _JOB_EstimInspLength, value, "JOB_EstimInspLength"); }
        private decimal? _JOB_EstimInspLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_EstimHours { get => _JOB_EstimHours; set => SetValue(ref _JOB_EstimHours, value, "JOB_EstimHours"); }
        private decimal? _JOB_EstimHours;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_EstimWater { get => _JOB_EstimWater; set => SetValue(ref _JOB_EstimWater, value, "JOB_EstimWater"); }
        private decimal? _JOB_EstimWater;

        /// <summary>
        /// The JOB_DefXxx columns from here through JOB_DefUnit hold default settings. Each one is
        /// stored as given and is not applied to other rows by this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefInspName { get => _JOB_DefInspName; set => SetValue(ref _JOB_DefInspName, value, "JOB_DefInspName"); }
        private string _JOB_DefInspName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefStandard { get => _JOB_DefStandard; set => SetValue(ref _JOB_DefStandard, value, "JOB_DefStandard"); }
        private string _JOB_DefStandard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefGAEBStandard { get => _JOB_DefGAEBStandard; set => SetValue(ref _JOB_DefGAEBStandard, value, "JOB_DefGAEBStandard"); }
        private string _JOB_DefGAEBStandard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefTestType { get => _JOB_DefTestType; set => SetValue(ref _JOB_DefTestType, value, "JOB_DefTestType"); }
        private string _JOB_DefTestType;

        /// <summary>
        /// Nine Guid? references from here to JOB_DefLateralVar_REF form three groups (Section,
        /// Node, Lateral), each with Cat, Tpl and Var. Each reference is set on its own, and the
        /// setter does not check consistency within a group.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefSectionCat_REF { get => _JOB_DefSectionCat_REF; set => SetValue(ref _JOB_DefSectionCat_REF, value, "JOB_DefSectionCat_REF"); }
        private Guid? _JOB_DefSectionCat_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefSectionTpl_REF { get => _JOB_DefSectionTpl_REF; set => SetValue(ref _JOB_DefSectionTpl_REF, value, "JOB_DefSectionTpl_REF"); }
        private Guid? _JOB_DefSectionTpl_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefSectionVar_REF { get => _JOB_DefSectionVar_REF; set => SetValue(ref _JOB_DefSectionVar_REF, value, "JOB_DefSectionVar_REF"); }
        private Guid? _JOB_DefSectionVar_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefNodeCat_REF { get => _JOB_DefNodeCat_REF; set => SetValue(ref _JOB_DefNodeCat_REF, value, "JOB_DefNodeCat_REF"); }
        private Guid? _JOB_DefNodeCat_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefNodeTpl_REF { get => _JOB_DefNodeTpl_REF; set => SetValue(ref _JOB_DefNodeTpl_REF, value, "JOB_DefNodeTpl_REF"); }
        private Guid? _JOB_DefNodeTpl_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefNodeVar_REF { get => _JOB_DefNodeVar_REF; set => SetValue(ref _JOB_DefNodeVar_REF, value, "JOB_DefNodeVar_REF"); }
        private Guid? _JOB_DefNodeVar_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefLateralCat_REF { get => _JOB_DefLateralCat_REF; set => SetValue(ref _JOB_DefLateralCat_REF, value, "JOB_DefLateralCat_REF"); }
        private Guid? _JOB_DefLateralCat_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefLateralTpl_REF { get => _JOB_DefLateralTpl_REF; set => SetValue(ref _JOB_DefLateralTpl_REF, value, "JOB_DefLateralTpl_REF"); }
        private Guid? _JOB_DefLateralTpl_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefLateralVar_REF { get => _JOB_DefLateralVar_REF; set => SetValue(ref _JOB_DefLateralVar_REF, value, "JOB_DefLateralVar_REF"); }
        private Guid? _JOB_DefLateralVar_REF;

        /// <summary>
        /// The rehab catalog is a string, while its companion JOB_DefRehabVariant_REF is a Guid?
        /// reference.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefRehabCatalog { get => _JOB_DefRehabCatalog; set => SetValue(ref _JOB_DefRehabCatalog, value, "JOB_DefRehabCatalog"); }
        private string _JOB_DefRehabCatalog;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefRehabVariant_REF { get => _JOB_DefRehabVariant_REF; set => SetValue(ref _JOB_DefRehabVariant_REF, value, "JOB_DefRehabVariant_REF"); }
        private Guid? _JOB_DefRehabVariant_REF;

        /// <summary>
        /// Grid system as text, of the same type as GO_GridSystem on GEOOBJ. Nothing here copies it
        /// into GEOOBJ rows.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefGridSystem { get => _JOB_DefGridSystem; set => SetValue(ref _JOB_DefGridSystem, value, "JOB_DefGridSystem"); }
        private string _JOB_DefGridSystem;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefMediaNaming { get => _JOB_DefMediaNaming; set => SetValue(ref _JOB_DefMediaNaming, value, "JOB_DefMediaNaming"); }
        private string _JOB_DefMediaNaming;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefUnit { get => _JOB_DefUnit; set => SetValue(ref _JOB_DefUnit, value, "JOB_DefUnit"); }
        private string _JOB_DefUnit;

        /// <summary>
        /// JOB_NodeObsZeroPoint and JOB_NodeEntryZeroPoint are int? values; the setter checks no
        /// range.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_NodeObsZeroPoint { get => _JOB_NodeObsZeroPoint; set => SetValue(ref _JOB_NodeObsZeroPoint, value, "JOB_NodeObsZeroPoint"); }
        private int? _JOB_NodeObsZeroPoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_NodeEntryZeroPoint { get => _JOB_NodeEntryZeroPoint; set => SetValue(ref _JOB_NodeEntryZeroPoint, value, "JOB_NodeEntryZeroPoint"); }
        private int? _JOB_NodeEntryZeroPoint;

        /// <summary>
        /// Stored as a plain string. The setter neither checks that the path exists nor normalizes
        /// it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_RootPath { get => _JOB_RootPath; set => SetValue(ref _JOB_RootPath, value, "JOB_RootPath"); }
        private string _JOB_RootPath;

        /// <summary>
        /// long? column; the setter accepts any 64-bit value or null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JOB_Condition { get => _JOB_Condition; set => SetValue(ref _JOB_Condition, value, "JOB_Condition"); }
        private long? _JOB_Condition;

        /// <summary>
        /// decimal? column, stored as set. No setter compares it with the estimates or amounts in
        /// this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Budget { get => _JOB_Budget; set => SetValue(ref _JOB_Budget, value, "JOB_Budget"); }
        private decimal? _JOB_Budget;

        /// <summary>
        /// JOB_Status is one of several separate status strings; the others are JOB_GAEBStatus,
        /// JOB_MERGEStatus and JOB_WORKStatus. Setting one does not touch the others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Status { get => _JOB_Status; set => SetValue(ref _JOB_Status, value, "JOB_Status"); }
        private string _JOB_Status;

        /// <summary>
        /// The zone, operator, equipment and camera references are four Guid? scalars. GetId
        /// ignores them, and the class declares no navigation property for them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Zone_REF { get => _JOB_Zone_REF; set => SetValue(ref _JOB_Zone_REF, value, "JOB_Zone_REF"); }
        private Guid? _JOB_Zone_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Operator_REF { get => _JOB_Operator_REF; set => SetValue(ref _JOB_Operator_REF, value, "JOB_Operator_REF"); }
        private Guid? _JOB_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Equipment_REF { get => _JOB_Equipment_REF; set => SetValue(ref _JOB_Equipment_REF, value, "JOB_Equipment_REF"); }
        private Guid? _JOB_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Camera_REF { get => _JOB_Camera_REF; set => SetValue(ref _JOB_Camera_REF, value, "JOB_Camera_REF"); }
        private Guid? _JOB_Camera_REF;

        /// <summary>
        /// Disposal number and memo are free strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DisposalNo { get => _JOB_DisposalNo; set => SetValue(ref _JOB_DisposalNo, value, "JOB_DisposalNo"); }
        private string _JOB_DisposalNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DisposalMemo { get => _JOB_DisposalMemo; set => SetValue(ref _JOB_DisposalMemo, value, "JOB_DisposalMemo"); }
        private string _JOB_DisposalMemo;

        /// <summary>
        /// long? column. JOB_LastInvoiceNumber further down is a separate string column, and
        /// neither is derived from the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JOB_Invoice { get => _JOB_Invoice; set => SetValue(ref _JOB_Invoice, value, "JOB_Invoice"); }
        private long? _JOB_Invoice;

        /// <summary>
        /// int? value with no unit or range enforced by the setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_SubscriptionPeriod { get => _JOB_SubscriptionPeriod; set => SetValue(ref _JOB_SubscriptionPeriod, value, "JOB_SubscriptionPeriod"); }
        private int? _JOB_SubscriptionPeriod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Demand { get => _JOB_Demand; set => SetValue(ref _JOB_Demand, value, "JOB_Demand"); }
        private string _JOB_Demand;

        /// <summary>
        /// Nullable DateTime paired with the JOB_Demand string. Each is set independently.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_DemandDate { get => _JOB_DemandDate; set => SetValue(ref _JOB_DemandDate, value, "JOB_DemandDate"); }
        private DateTime? _JOB_DemandDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Observer { get => _JOB_Observer; set => SetValue(ref _JOB_Observer, value, "JOB_Observer"); }
        private string _JOB_Observer;

        /// <summary>
        /// Execution and end are each split into a Date property and a Time property, all
        /// DateTime?. Nothing in this class merges a pair into a single value or checks that one
        /// follows another.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_ExecutionDate { get => _JOB_ExecutionDate; set => SetValue(ref _JOB_ExecutionDate, value, "JOB_ExecutionDate"); }
        private DateTime? _JOB_ExecutionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_ExecutionTime { get => _JOB_ExecutionTime; set => SetValue(ref _JOB_ExecutionTime, value, "JOB_ExecutionTime"); }
        private DateTime? _JOB_ExecutionTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_EndDate { get => _JOB_EndDate; set => SetValue(ref _JOB_EndDate, value, "JOB_EndDate"); }
        private DateTime? _JOB_EndDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_EndTime { get => _JOB_EndTime; set => SetValue(ref _JOB_EndTime, value, "JOB_EndTime"); }
        private DateTime? _JOB_EndTime;

        /// <summary>
        /// JOB_LastExecution and JOB_NextExecution are stored as set. The setters do not compute
        /// either one from JOB_SubscriptionPeriod or the execution dates.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_LastExecution { get => _JOB_LastExecution; set => SetValue(ref _JOB_LastExecution, value, "JOB_LastExecution"); }
        private DateTime? _JOB_LastExecution;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_NextExecution { get => _JOB_NextExecution; set => SetValue(ref _JOB_NextExecution, value, "JOB_NextExecution"); }
        private DateTime? _JOB_NextExecution;

        /// <summary>
        /// JOB_YourSign, JOB_YourReference and JOB_YourMemo are free strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_YourSign { get => _JOB_YourSign; set => SetValue(ref _JOB_YourSign, value, "JOB_YourSign"); }
        private string _JOB_YourSign;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_YourReference { get => _JOB_YourReference; set => SetValue(ref _JOB_YourReference, value, "JOB_YourReference"); }
        private string _JOB_YourReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_YourMemo { get => _JOB_YourMemo; set => SetValue(ref _JOB_YourMemo, value, "JOB_YourMemo"); }
        private string _JOB_YourMemo;

        /// <summary>
        /// Guid? scalar reference, skipped by GetId because of its nullable type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_ValidVariant_REF { get => _JOB_ValidVariant_REF; set => SetValue(ref _JOB_ValidVariant_REF, value, "JOB_ValidVariant_REF"); }
        private Guid? _JOB_ValidVariant_REF;

        /// <summary>
        /// Gross amount is stored as given. No setter in this class derives it from, or feeds it
        /// into, the discount, VAT or net columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_GrossAmount { get => _JOB_GrossAmount; set => SetValue(ref _JOB_GrossAmount, value, "JOB_GrossAmount"); }
        private decimal? _JOB_GrossAmount;

        /// <summary>
        /// First of three identical discount sets, each with five columns: Text and Code as
        /// strings, and Ref, Rate and Amount as decimal?. For example, setting JOB_Discount1Rate to
        /// 10 leaves JOB_Discount1Amount unchanged, because each setter only stores its own value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount1Text { get => _JOB_Discount1Text; set => SetValue(ref _JOB_Discount1Text, value, "JOB_Discount1Text"); }
        private string _JOB_Discount1Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount1Code { get => _JOB_Discount1Code; set => SetValue(ref _JOB_Discount1Code, value, "JOB_Discount1Code"); }
        private string _JOB_Discount1Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount1Ref { get => _JOB_Discount1Ref; set => SetValue(ref _JOB_Discount1Ref, value, "JOB_Discount1Ref"); }
        private decimal? _JOB_Discount1Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount1Rate { get => _JOB_Discount1Rate; set => SetValue(ref _JOB_Discount1Rate, value, "JOB_Discount1Rate"); }
        private decimal? _JOB_Discount1Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount1Amount { get => _JOB_Discount1Amount; set => SetValue(ref _JOB_Discount1Amount, value, "JOB_Discount1Amount"); }
        private decimal? _JOB_Discount1Amount;

        /// <summary>
        /// The second discount set has the same five columns and types as the first. It is stored
        /// independently of sets 1 and 3.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount2Text { get => _JOB_Discount2Text; set => SetValue(ref _JOB_Discount2Text, value, "JOB_Discount2Text"); }
        private string _JOB_Discount2Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount2Code { get => _JOB_Discount2Code; set => SetValue(ref _JOB_Discount2Code, value, "JOB_Discount2Code"); }
        private string _JOB_Discount2Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount2Ref { get => _JOB_Discount2Ref; set => SetValue(ref _JOB_Discount2Ref, value, "JOB_Discount2Ref"); }
        private decimal? _JOB_Discount2Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount2Rate { get => _JOB_Discount2Rate; set => SetValue(ref _JOB_Discount2Rate, value, "JOB_Discount2Rate"); }
        private decimal? _JOB_Discount2Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount2Amount { get => _JOB_Discount2Amount; set => SetValue(ref _JOB_Discount2Amount, value, "JOB_Discount2Amount"); }
        private decimal? _JOB_Discount2Amount;

        /// <summary>
        /// The third discount set, again with the same five columns, also stored independently.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount3Text { get => _JOB_Discount3Text; set => SetValue(ref _JOB_Discount3Text, value, "JOB_Discount3Text"); }
        private string _JOB_Discount3Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount3Code { get => _JOB_Discount3Code; set => SetValue(ref _JOB_Discount3Code, value, "JOB_Discount3Code"); }
        private string _JOB_Discount3Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount3Ref { get => _JOB_Discount3Ref; set => SetValue(ref _JOB_Discount3Ref, value, "JOB_Discount3Ref"); }
        private decimal? _JOB_Discount3Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount3Rate { get => _JOB_Discount3Rate; set => SetValue(ref _JOB_Discount3Rate, value, "JOB_Discount3Rate"); }
        private decimal? _JOB_Discount3Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount3Amount { get => _JOB_Discount3Amount; set => SetValue(ref _JOB_Discount3Amount, value, "JOB_Discount3Amount"); }
        private decimal? _JOB_Discount3Amount;

        /// <summary>
        /// An int?, not a bool?, so the setter accepts any integer and not only 0 or 1.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_VATIncluded { get => _JOB_VATIncluded; set => SetValue(ref _JOB_VATIncluded, value, "JOB_VATIncluded"); }
        private int? _JOB_VATIncluded;

        /// <summary>
        /// JOB_VATRate, JOB_VATAmount and JOB_NetAmount are stored separately. For example, with
        /// JOB_GrossAmount set to 100 and JOB_VATRate to 19, JOB_VATAmount and JOB_NetAmount keep
        /// whatever values they already had.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_VATRate { get => _JOB_VATRate; set => SetValue(ref _JOB_VATRate, value, "JOB_VATRate"); }
        private decimal? _JOB_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_VATAmount { get => _JOB_VATAmount; set => SetValue(ref _JOB_VATAmount, value, "JOB_VATAmount"); }
        private decimal? _JOB_VATAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_NetAmount { get => _JOB_NetAmount; set => SetValue(ref _JOB_NetAmount, value, "JOB_NetAmount"); }
        private decimal? _JOB_NetAmount;

        /// <summary>
        /// First of three payment-term sets, each with Text, Days, Rate and Amount. Days is a
        /// string rather than a number, so a caller must parse it before doing arithmetic with it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment1Text { get => _JOB_TermsOfPayment1Text; set => SetValue(ref _JOB_TermsOfPayment1Text, value, "JOB_TermsOfPayment1Text"); }
        private string _JOB_TermsOfPayment1Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment1Days { get => _JOB_TermsOfPayment1Days; set => SetValue(ref _JOB_TermsOfPayment1Days, value, "JOB_TermsOfPayment1Days"); }
        private string _JOB_TermsOfPayment1Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment1Rate { get => _JOB_TermsOfPayment1Rate; set => SetValue(ref _JOB_TermsOfPayment1Rate, value, "JOB_TermsOfPayment1Rate"); }
        private decimal? _JOB_TermsOfPayment1Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment1Amount { get => _JOB_TermsOfPayment1Amount; set => SetValue(ref _JOB_TermsOfPayment1Amount, value, "JOB_TermsOfPayment1Amount"); }
        private decimal? _JOB_TermsOfPayment1Amount;

        /// <summary>
        /// Second payment-term set. Its rate property is spelled JOB_TermsOfPaymant2Rate, and both
        /// the property and the literal passed to SetValue use that exact spelling, so code must
        /// refer to it by that name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment2Text { get => _JOB_TermsOfPayment2Text; set => SetValue(ref _JOB_TermsOfPayment2Text, value, "JOB_TermsOfPayment2Text"); }
        private string _JOB_TermsOfPayment2Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment2Days { get => _JOB_TermsOfPayment2Days; set => SetValue(ref _JOB_TermsOfPayment2Days, value, "JOB_TermsOfPayment2Days"); }
        private string _JOB_TermsOfPayment2Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPaymant2Rate { get => _JOB_TermsOfPaymant2Rate; set => SetValue(ref _JOB_TermsOfPaymant2Rate, value, "JOB_TermsOfPaymant2Rate"); }
        private decimal? _JOB_TermsOfPaymant2Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment2Amount { get => _JOB_TermsOfPayment2Amount; set => SetValue(ref _JOB_TermsOfPayment2Amount, value, "JOB_TermsOfPayment2Amount"); }
        private decimal? _JOB_TermsOfPayment2Amount;

        /// <summary>
        /// The third payment-term set has the same four columns and types as the first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment3Text { get => _JOB_TermsOfPayment3Text; set => SetValue(ref _JOB_TermsOfPayment3Text, value, "JOB_TermsOfPayment3Text"); }
        private string _JOB_TermsOfPayment3Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment3Days { get => _JOB_TermsOfPayment3Days; set => SetValue(ref _JOB_TermsOfPayment3Days, value, "JOB_TermsOfPayment3Days"); }
        private string _JOB_TermsOfPayment3Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment3Rate { get => _JOB_TermsOfPayment3Rate; set => SetValue(ref _JOB_TermsOfPayment3Rate, value, "JOB_TermsOfPayment3Rate"); }
        private decimal? _JOB_TermsOfPayment3Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment3Amount { get => _JOB_TermsOfPayment3Amount; set => SetValue(ref _JOB_TermsOfPayment3Amount, value, "JOB_TermsOfPayment3Amount"); }
        private decimal? _JOB_TermsOfPayment3Amount;

        /// <summary>
        /// JOB_IncomeAccount and JOB_CostUnit are free strings with no validation.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_IncomeAccount { get => _JOB_IncomeAccount; set => SetValue(ref _JOB_IncomeAccount, value, "JOB_IncomeAccount"); }
        private string _JOB_IncomeAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_CostUnit { get => _JOB_CostUnit; set => SetValue(ref _JOB_CostUnit, value, "JOB_CostUnit"); }
        private string _JOB_CostUnit;

        /// <summary>
        /// JOB_AmountPaid and JOB_DatePaid are set independently. Setting one leaves the other
        /// unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_AmountPaid { get => _JOB_AmountPaid; set => SetValue(ref _JOB_AmountPaid, value, "JOB_AmountPaid"); }
        private decimal? _JOB_AmountPaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_DatePaid { get => _JOB_DatePaid; set => SetValue(ref _JOB_DatePaid, value, "JOB_DatePaid"); }
        private DateTime? _JOB_DatePaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_LastInvoiceNumber { get => _JOB_LastInvoiceNumber; set => SetValue(ref _JOB_LastInvoiceNumber, value, "JOB_LastInvoiceNumber"); }
        private string _JOB_LastInvoiceNumber;

        /// <summary>
        /// decimal? column; the setter checks no range.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Warranty { get => _JOB_Warranty; set => SetValue(ref _JOB_Warranty, value, "JOB_Warranty"); }
        private decimal? _JOB_Warranty;

        /// <summary>
        /// Stored as a string and not parsed by this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_PlanData { get => _JOB_PlanData; set => SetValue(ref _JOB_PlanData, value, "JOB_PlanData"); }
        private string _JOB_PlanData;

        /// <summary>
        /// Protection area as text, of the same type as GO_ProtectionArea on GEOOBJ. Nothing here
        /// copies one into the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_ProtectionArea { get => _JOB_ProtectionArea; set => SetValue(ref _JOB_ProtectionArea, value, "JOB_ProtectionArea"); }
        private string _JOB_ProtectionArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_GroundWater { get => _JOB_GroundWater; set => SetValue(ref _JOB_GroundWater, value, "JOB_GroundWater"); }
        private string _JOB_GroundWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Memo { get => _JOB_Memo; set => SetValue(ref _JOB_Memo, value, "JOB_Memo"); }
        private string _JOB_Memo;

        /// <summary>
        /// Map settings are held as one string; this class neither parses nor validates it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_MapSettings { get => _JOB_MapSettings; set => SetValue(ref _JOB_MapSettings, value, "JOB_MapSettings"); }
        private string _JOB_MapSettings;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_WorkGroup { get => _JOB_WorkGroup; set => SetValue(ref _JOB_WorkGroup, value, "JOB_WorkGroup"); }
        private string _JOB_WorkGroup;

        /// <summary>
        /// JOB_GAEBStatus, JOB_MERGEStatus and JOB_WORKStatus are separate strings, alongside
        /// JOB_Status.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_GAEBStatus { get => _JOB_GAEBStatus; set => SetValue(ref _JOB_GAEBStatus, value, "JOB_GAEBStatus"); }
        private string _JOB_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_MERGEStatus { get => _JOB_MERGEStatus; set => SetValue(ref _JOB_MERGEStatus, value, "JOB_MERGEStatus"); }
        private string _JOB_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_WORKStatus { get => _JOB_WORKStatus; set => SetValue(ref _JOB_WORKStatus, value, "JOB_WORKStatus"); }
        private string _JOB_WORKStatus;

        /// <summary>
        /// Priority is a string, so if rows are ordered by it as text, "10" sorts before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Priority { get => _JOB_Priority; set => SetValue(ref _JOB_Priority, value, "JOB_Priority"); }
        private string _JOB_Priority;

        /// <summary>
        /// Three-state bool?, where null is a separate value from false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JOB_IsPreOrPostJob { get => _JOB_IsPreOrPostJob; set => SetValue(ref _JOB_IsPreOrPostJob, value, "JOB_IsPreOrPostJob"); }
        private bool? _JOB_IsPreOrPostJob;

        /// <summary>
        /// The address list is one string. This class does not split it or link it to GEOAREA
        /// address columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_AddressList { get => _JOB_AddressList; set => SetValue(ref _JOB_AddressList, value, "JOB_AddressList"); }
        private string _JOB_AddressList;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Scope { get => _JOB_Scope; set => SetValue(ref _JOB_Scope, value, "JOB_Scope"); }
        private string _JOB_Scope;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Services { get => _JOB_Services; set => SetValue(ref _JOB_Services, value, "JOB_Services"); }
        private string _JOB_Services;

        /// <summary>
        /// Three-state bool?; the setter does not tie it to any date or status column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JOB_PreInspectionCompleted { get => _JOB_PreInspectionCompleted; set => SetValue(ref _JOB_PreInspectionCompleted, value, "JOB_PreInspectionCompleted"); }
        private bool? _JOB_PreInspectionCompleted;

        /// <summary>
        /// Stored as given. The setters do not fill it in when other columns change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_LastModifiedBy { get => _JOB_LastModifiedBy; set => SetValue(ref _JOB_LastModifiedBy, value, "JOB_LastModifiedBy"); }
        private string _JOB_LastModifiedBy;

        /// <summary>
        /// JOB_Division and JOB_Crewclass are free strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Division { get => _JOB_Division; set => SetValue(ref _JOB_Division, value, "JOB_Division"); }
        private string _JOB_Division;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Crewclass { get => _JOB_Crewclass; set => SetValue(ref _JOB_Crewclass, value, "JOB_Crewclass"); }
        private string _JOB_Crewclass;

        /// <summary>
        /// Three-state bool?, set independently of the other flags.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JOB_PositiveContact { get => _JOB_PositiveContact; set => SetValue(ref _JOB_PositiveContact, value, "JOB_PositiveContact"); }
        private bool? _JOB_PositiveContact;

        /// <summary>
        /// Guid? scalar reference with no navigation property behind it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_HostDir_REF { get => _JOB_HostDir_REF; set => SetValue(ref _JOB_HostDir_REF, value, "JOB_HostDir_REF"); }
        private Guid? _JOB_HostDir_REF;

        /// <summary>
        /// A string, unlike most _REF columns in this class, which are Guid?. This matches
        /// GO_Foreign_REF on GEOOBJ.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Foreign_REF { get => _JOB_Foreign_REF; set => SetValue(ref _JOB_Foreign_REF, value, "JOB_Foreign_REF"); }
        private string _JOB_Foreign_REF;

        /// <summary>
        /// The trailing sort order, system-data, deleted and timestamp columns have the same types
        /// as in the other user-database classes here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_SortOrder { get => _JOB_SortOrder; set => SetValue(ref _JOB_SortOrder, value, "JOB_SortOrder"); }
        private int? _JOB_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_SysData { get => _JOB_SysData; set => SetValue(ref _JOB_SysData, value, "JOB_SysData"); }
        private decimal? _JOB_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_Deleted { get => _JOB_Deleted; set => SetValue(ref _JOB_Deleted, value, "JOB_Deleted"); }
        private DateTime? _JOB_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_TimeStamp { get => _JOB_TimeStamp; set => SetValue(ref _JOB_TimeStamp, value, "JOB_TimeStamp"); }
        private DateTime? _JOB_TimeStamp;

        /// <summary>
        /// The only navigation property on any class in this document. The attribute gives the
        /// relationship namespace "WCUSERModel", the name "FK_JOBVAR_JOB" and the target role
        /// "JOBVAR". The accessors below join the first two as "WCUSERModel.FK_JOBVAR_JOB", so all
        /// these strings must keep naming the same relationship and role.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_JOBVAR_JOB", "JOBVAR")]
        public EntityCollection<JOBVAR> JOBVAR
        {
            // No field caches the collection: every read asks the RelationshipManager, reached
            // through the IEntityWithRelationships cast, for the related JOBVAR collection under
            // that relationship and role.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBVAR>("WCUSERModel.FK_JOBVAR_JOB", "JOBVAR"); }
            // The setter replaces nothing directly. It only hands a supplied collection to the
            // relationship manager.
            set
            {
                // Assigning null is ignored and leaves the current related collection in place. A
                // non-null collection is passed to InitializeRelatedCollection under the same
                // relationship name and role that the getter uses.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBVAR>("WCUSERModel.FK_JOBVAR_JOB", "JOBVAR", value);
                }
            }
        }
    }
}
