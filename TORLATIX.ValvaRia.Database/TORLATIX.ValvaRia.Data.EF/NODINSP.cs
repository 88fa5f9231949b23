// Generated from the NODINSP table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODINSP row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODINSP")]
    [Serializable]
    public partial class NODINSP : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid INS_PK
        {
            get { return _INS_PK; }
            set
            {
                if (_INS_PK != value)
                {
                    ReportPropertyChanging("INS_PK");
                    _INS_PK = value;
                    ReportPropertyChanged("INS_PK");
                }
            }
        }
        private Guid _INS_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid INS_Node_FK
        {
            get { return _INS_Node_FK; }
            set
            {
                if (_INS_Node_FK != value)
                {
                    ReportPropertyChanging("INS_Node_FK");
                    _INS_Node_FK = value;
                    ReportPropertyChanged("INS_Node_FK");
                }
            }
        }
        private Guid _INS_Node_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Job_FK
        {
            get { return _INS_Job_FK; }
            set
            {
                if (_INS_Job_FK != value)
                {
                    ReportPropertyChanging("INS_Job_FK");
                    _INS_Job_FK = value;
                    ReportPropertyChanged("INS_Job_FK");
                }
            }
        }
        private Guid? _INS_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Key
        {
            get { return _INS_Key; }
            set
            {
                if (_INS_Key != value)
                {
                    ReportPropertyChanging("INS_Key");
                    _INS_Key = value;
                    ReportPropertyChanged("INS_Key");
                }
            }
        }
        private string _INS_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Type
        {
            get { return _INS_Type; }
            set
            {
                if (_INS_Type != value)
                {
                    ReportPropertyChanging("INS_Type");
                    _INS_Type = value;
                    ReportPropertyChanged("INS_Type");
                }
            }
        }
        private string _INS_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Standard
        {
            get { return _INS_Standard; }
            set
            {
                if (_INS_Standard != value)
                {
                    ReportPropertyChanging("INS_Standard");
                    _INS_Standard = value;
                    ReportPropertyChanged("INS_Standard");
                }
            }
        }
        private string _INS_Standard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StandardVersion
        {
            get { return _INS_StandardVersion; }
            set
            {
                if (_INS_StandardVersion != value)
                {
                    ReportPropertyChanging("INS_StandardVersion");
                    _INS_StandardVersion = value;
                    ReportPropertyChanged("INS_StandardVersion");
                }
            }
        }
        private string _INS_StandardVersion;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_OrigStandard
        {
            get { return _INS_OrigStandard; }
            set
            {
                if (_INS_OrigStandard != value)
                {
                    ReportPropertyChanging("INS_OrigStandard");
                    _INS_OrigStandard = value;
                    ReportPropertyChanged("INS_OrigStandard");
                }
            }
        }
        private string _INS_OrigStandard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Catalog_REF
        {
            get { return _INS_Catalog_REF; }
            set
            {
                if (_INS_Catalog_REF != value)
                {
                    ReportPropertyChanging("INS_Catalog_REF");
                    _INS_Catalog_REF = value;
                    ReportPropertyChanged("INS_Catalog_REF");
                }
            }
        }
        private Guid? _INS_Catalog_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Template_REF
        {
            get { return _INS_Template_REF; }
            set
            {
                if (_INS_Template_REF != value)
                {
                    ReportPropertyChanging("INS_Template_REF");
                    _INS_Template_REF = value;
                    ReportPropertyChanged("INS_Template_REF");
                }
            }
        }
        private Guid? _INS_Template_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Variant_REF
        {
            get { return _INS_Variant_REF; }
            set
            {
                if (_INS_Variant_REF != value)
                {
                    ReportPropertyChanging("INS_Variant_REF");
                    _INS_Variant_REF = value;
                    ReportPropertyChanged("INS_Variant_REF");
                }
            }
        }
        private Guid? _INS_Variant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_StartDate
        {
            get { return _INS_StartDate; }
            set
            {
                if (_INS_StartDate != value)
                {
                    ReportPropertyChanging("INS_StartDate");
                    _INS_StartDate = value;
                    ReportPropertyChanged("INS_StartDate");
                }
            }
        }
        private DateTime? _INS_StartDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_StartTime
        {
            get { return _INS_StartTime; }
            set
            {
                if (_INS_StartTime != value)
                {
                    ReportPropertyChanging("INS_StartTime");
                    _INS_StartTime = value;
                    ReportPropertyChanged("INS_StartTime");
                }
            }
        }
        private DateTime? _INS_StartTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_EndDate
        {
            get { return _INS_EndDate; }
            set
            {
                if (_INS_EndDate != value)
                {
                    ReportPropertyChanging("INS_EndDate");
                    _INS_EndDate = value;
                    ReportPropertyChanged("INS_EndDate");
                }
            }
        }
        private DateTime? _INS_EndDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_EndTime
        {
            get { return _INS_EndTime; }
            set
            {
                if (_INS_EndTime != value)
                {
                    ReportPropertyChanging("INS_EndTime");
                    _INS_EndTime = value;
                    ReportPropertyChanged("INS_EndTime");
                }
            }
        }
        private DateTime? _INS_EndTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_State
        {
            get { return _INS_State; }
            set
            {
                if (_INS_State != value)
                {
                    ReportPropertyChanging("INS_State");
                    _INS_State = value;
                    ReportPropertyChanged("INS_State");
                }
            }
        }
        private string _INS_State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ProcessingState
        {
            get { return _INS_ProcessingState; }
            set
            {
                if (_INS_ProcessingState != value)
                {
                    ReportPropertyChanging("INS_ProcessingState");
                    _INS_ProcessingState = value;
                    ReportPropertyChanged("INS_ProcessingState");
                }
            }
        }
        private string _INS_ProcessingState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ProcessingMemo
        {
            get { return _INS_ProcessingMemo; }
            set
            {
                if (_INS_ProcessingMemo != value)
                {
                    ReportPropertyChanging("INS_ProcessingMemo");
                    _INS_ProcessingMemo = value;
                    ReportPropertyChanged("INS_ProcessingMemo");
                }
            }
        }
        private string _INS_ProcessingMemo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Operating
        {
            get { return _INS_Operating; }
            set
            {
                if (_INS_Operating != value)
                {
                    ReportPropertyChanging("INS_Operating");
                    _INS_Operating = value;
                    ReportPropertyChanged("INS_Operating");
                }
            }
        }
        private string _INS_Operating;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_AbortReason
        {
            get { return _INS_AbortReason; }
            set
            {
                if (_INS_AbortReason != value)
                {
                    ReportPropertyChanging("INS_AbortReason");
                    _INS_AbortReason = value;
                    ReportPropertyChanged("INS_AbortReason");
                }
            }
        }
        private string _INS_AbortReason;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Certificate
        {
            get { return _INS_Certificate; }
            set
            {
                if (_INS_Certificate != value)
                {
                    ReportPropertyChanging("INS_Certificate");
                    _INS_Certificate = value;
                    ReportPropertyChanged("INS_Certificate");
                }
            }
        }
        private string _INS_Certificate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Method
        {
            get { return _INS_Method; }
            set
            {
                if (_INS_Method != value)
                {
                    ReportPropertyChanging("INS_Method");
                    _INS_Method = value;
                    ReportPropertyChanged("INS_Method");
                }
            }
        }
        private string _INS_Method;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Purpose
        {
            get { return _INS_Purpose; }
            set
            {
                if (_INS_Purpose != value)
                {
                    ReportPropertyChanging("INS_Purpose");
                    _INS_Purpose = value;
                    ReportPropertyChanged("INS_Purpose");
                }
            }
        }
        private string _INS_Purpose;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Drainage
        {
            get { return _INS_Drainage; }
            set
            {
                if (_INS_Drainage != value)
                {
                    ReportPropertyChanging("INS_Drainage");
                    _INS_Drainage = value;
                    ReportPropertyChanged("INS_Drainage");
                }
            }
        }
        private string _INS_Drainage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_InspectionDir
        {
            get { return _INS_InspectionDir; }
            set
            {
                if (_INS_InspectionDir != value)
                {
                    ReportPropertyChanging("INS_InspectionDir");
                    _INS_InspectionDir = value;
                    ReportPropertyChanged("INS_InspectionDir");
                }
            }
        }
        private int? _INS_InspectionDir;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Operator_REF
        {
            get { return _INS_Operator_REF; }
            set
            {
                if (_INS_Operator_REF != value)
                {
                    ReportPropertyChanging("INS_Operator_REF");
                    _INS_Operator_REF = value;
                    ReportPropertyChanged("INS_Operator_REF");
                }
            }
        }
        private Guid? _INS_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Present_REF
        {
            get { return _INS_Present_REF; }
            set
            {
                if (_INS_Present_REF != value)
                {
                    ReportPropertyChanging("INS_Present_REF");
                    _INS_Present_REF = value;
                    ReportPropertyChanged("INS_Present_REF");
                }
            }
        }
        private Guid? _INS_Present_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Equipment_REF
        {
            get { return _INS_Equipment_REF; }
            set
            {
                if (_INS_Equipment_REF != value)
                {
                    ReportPropertyChanging("INS_Equipment_REF");
                    _INS_Equipment_REF = value;
                    ReportPropertyChanged("INS_Equipment_REF");
                }
            }
        }
        private Guid? _INS_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Camera_REF
        {
            get { return _INS_Camera_REF; }
            set
            {
                if (_INS_Camera_REF != value)
                {
                    ReportPropertyChanging("INS_Camera_REF");
                    _INS_Camera_REF = value;
                    ReportPropertyChanged("INS_Camera_REF");
                }
            }
        }
        private Guid? _INS_Camera_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_InspectedLength
        {
            get { return _INS_InspectedLength; }
            set
            {
                if (_INS_InspectedLength != value)
                {
                    ReportPropertyChanging("INS_InspectedLength");
                    _INS_InspectedLength = value;
                    ReportPropertyChanged("INS_InspectedLength");
                }
            }
        }
        private decimal? _INS_InspectedLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_CameraPreset
        {
            get { return _INS_CameraPreset; }
            set
            {
                if (_INS_CameraPreset != value)
                {
                    ReportPropertyChanging("INS_CameraPreset");
                    _INS_CameraPreset = value;
                    ReportPropertyChanged("INS_CameraPreset");
                }
            }
        }
        private decimal? _INS_CameraPreset;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Weather
        {
            get { return _INS_Weather; }
            set
            {
                if (_INS_Weather != value)
                {
                    ReportPropertyChanging("INS_Weather");
                    _INS_Weather = value;
                    ReportPropertyChanged("INS_Weather");
                }
            }
        }
        private string _INS_Weather;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Temperature
        {
            get { return _INS_Temperature; }
            set
            {
                if (_INS_Temperature != value)
                {
                    ReportPropertyChanging("INS_Temperature");
                    _INS_Temperature = value;
                    ReportPropertyChanged("INS_Temperature");
                }
            }
        }
        private string _INS_Temperature;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Atmosphere
        {
            get { return _INS_Atmosphere; }
            set
            {
                if (_INS_Atmosphere != value)
                {
                    ReportPropertyChanging("INS_Atmosphere");
                    _INS_Atmosphere = value;
                    ReportPropertyChanged("INS_Atmosphere");
                }
            }
        }
        private string _INS_Atmosphere;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_EvalType
        {
            get { return _INS_EvalType; }
            set
            {
                if (_INS_EvalType != value)
                {
                    ReportPropertyChanging("INS_EvalType");
                    _INS_EvalType = value;
                    ReportPropertyChanged("INS_EvalType");
                }
            }
        }
        private string _INS_EvalType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_EvalDate
        {
            get { return _INS_EvalDate; }
            set
            {
                if (_INS_EvalDate != value)
                {
                    ReportPropertyChanging("INS_EvalDate");
                    _INS_EvalDate = value;
                    ReportPropertyChanged("INS_EvalDate");
                }
            }
        }
        private DateTime? _INS_EvalDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Cleaned
        {
            get { return _INS_Cleaned; }
            set
            {
                if (_INS_Cleaned != value)
                {
                    ReportPropertyChanging("INS_Cleaned");
                    _INS_Cleaned = value;
                    ReportPropertyChanged("INS_Cleaned");
                }
            }
        }
        private int? _INS_Cleaned;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_CleanedMethod
        {
            get { return _INS_CleanedMethod; }
            set
            {
                if (_INS_CleanedMethod != value)
                {
                    ReportPropertyChanging("INS_CleanedMethod");
                    _INS_CleanedMethod = value;
                    ReportPropertyChanged("INS_CleanedMethod");
                }
            }
        }
        private string _INS_CleanedMethod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_CleanedDate
        {
            get { return _INS_CleanedDate; }
            set
            {
                if (_INS_CleanedDate != value)
                {
                    ReportPropertyChanging("INS_CleanedDate");
                    _INS_CleanedDate = value;
                    ReportPropertyChanged("INS_CleanedDate");
                }
            }
        }
        private DateTime? _INS_CleanedDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Flushed
        {
            get { return _INS_Flushed; }
            set
            {
                if (_INS_Flushed != value)
                {
                    ReportPropertyChanging("INS_Flushed");
                    _INS_Flushed = value;
                    ReportPropertyChanged("INS_Flushed");
                }
            }
        }
        private int? _INS_Flushed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Sucked
        {
            get { return _INS_Sucked; }
            set
            {
                if (_INS_Sucked != value)
                {
                    ReportPropertyChanging("INS_Sucked");
                    _INS_Sucked = value;
                    ReportPropertyChanged("INS_Sucked");
                }
            }
        }
        private int? _INS_Sucked;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Rehab
        {
            get { return _INS_Rehab; }
            set
            {
                if (_INS_Rehab != value)
                {
                    ReportPropertyChanging("INS_Rehab");
                    _INS_Rehab = value;
                    ReportPropertyChanged("INS_Rehab");
                }
            }
        }
        private int? _INS_Rehab;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RehabMethod
        {
            get { return _INS_RehabMethod; }
            set
            {
                if (_INS_RehabMethod != value)
                {
                    ReportPropertyChanging("INS_RehabMethod");
                    _INS_RehabMethod = value;
                    ReportPropertyChanged("INS_RehabMethod");
                }
            }
        }
        private string _INS_RehabMethod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_RehabDate
        {
            get { return _INS_RehabDate; }
            set
            {
                if (_INS_RehabDate != value)
                {
                    ReportPropertyChanging("INS_RehabDate");
                    _INS_RehabDate = value;
                    ReportPropertyChanged("INS_RehabDate");
                }
            }
        }
        private DateTime? _INS_RehabDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Priority
        {
            get { return _INS_Priority; }
            set
            {
                if (_INS_Priority != value)
                {
                    ReportPropertyChanging("INS_Priority");
                    _INS_Priority = value;
                    ReportPropertyChanged("INS_Priority");
                }
            }
        }
        private string _INS_Priority;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Verified
        {
            get { return _INS_Verified; }
            set
            {
                if (_INS_Verified != value)
                {
                    ReportPropertyChanging("INS_Verified");
                    _INS_Verified = value;
                    ReportPropertyChanged("INS_Verified");
                }
            }
        }
        private int? _INS_Verified;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? INS_Control
        {
            get { return _INS_Control; }
            set
            {
                if (_INS_Control != value)
                {
                    ReportPropertyChanging("INS_Control");
                    _INS_Control = value;
                    ReportPropertyChanged("INS_Control");
                }
            }
        }
        private long? _INS_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? INS_Condition
        {
            get { return _INS_Condition; }
            set
            {
                if (_INS_Condition != value)
                {
                    ReportPropertyChanging("INS_Condition");
                    _INS_Condition = value;
                    ReportPropertyChanged("INS_Condition");
                }
            }
        }
        private long? _INS_Condition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_MaterialOrigin
        {
            get { return _INS_MaterialOrigin; }
            set
            {
                if (_INS_MaterialOrigin != value)
                {
                    ReportPropertyChanging("INS_MaterialOrigin");
                    _INS_MaterialOrigin = value;
                    ReportPropertyChanged("INS_MaterialOrigin");
                }
            }
        }
        private int? _INS_MaterialOrigin;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_ShapeOrigin
        {
            get { return _INS_ShapeOrigin; }
            set
            {
                if (_INS_ShapeOrigin != value)
                {
                    ReportPropertyChanging("INS_ShapeOrigin");
                    _INS_ShapeOrigin = value;
                    ReportPropertyChanged("INS_ShapeOrigin");
                }
            }
        }
        private int? _INS_ShapeOrigin;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ContractNumber
        {
            get { return _INS_ContractNumber; }
            set
            {
                if (_INS_ContractNumber != value)
                {
                    ReportPropertyChanging("INS_ContractNumber");
                    _INS_ContractNumber = value;
                    ReportPropertyChanged("INS_ContractNumber");
                }
            }
        }
        private string _INS_ContractNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_SheetNumber
        {
            get { return _INS_SheetNumber; }
            set
            {
                if (_INS_SheetNumber != value)
                {
                    ReportPropertyChanging("INS_SheetNumber");
                    _INS_SheetNumber = value;
                    ReportPropertyChanged("INS_SheetNumber");
                }
            }
        }
        private int? _INS_SheetNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_MapNumber
        {
            get { return _INS_MapNumber; }
            set
            {
                if (_INS_MapNumber != value)
                {
                    ReportPropertyChanging("INS_MapNumber");
                    _INS_MapNumber = value;
                    ReportPropertyChanged("INS_MapNumber");
                }
            }
        }
        private string _INS_MapNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RapportNumber
        {
            get { return _INS_RapportNumber; }
            set
            {
                if (_INS_RapportNumber != value)
                {
                    ReportPropertyChanging("INS_RapportNumber");
                    _INS_RapportNumber = value;
                    ReportPropertyChanged("INS_RapportNumber");
                }
            }
        }
        private string _INS_RapportNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RapportType
        {
            get { return _INS_RapportType; }
            set
            {
                if (_INS_RapportType != value)
                {
                    ReportPropertyChanging("INS_RapportType");
                    _INS_RapportType = value;
                    ReportPropertyChanged("INS_RapportType");
                }
            }
        }
        private string _INS_RapportType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Demand
        {
            get { return _INS_Demand; }
            set
            {
                if (_INS_Demand != value)
                {
                    ReportPropertyChanging("INS_Demand");
                    _INS_Demand = value;
                    ReportPropertyChanged("INS_Demand");
                }
            }
        }
        private string _INS_Demand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_DemandDate
        {
            get { return _INS_DemandDate; }
            set
            {
                if (_INS_DemandDate != value)
                {
                    ReportPropertyChanging("INS_DemandDate");
                    _INS_DemandDate = value;
                    ReportPropertyChanged("INS_DemandDate");
                }
            }
        }
        private DateTime? _INS_DemandDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Observer
        {
            get { return _INS_Observer; }
            set
            {
                if (_INS_Observer != value)
                {
                    ReportPropertyChanging("INS_Observer");
                    _INS_Observer = value;
                    ReportPropertyChanged("INS_Observer");
                }
            }
        }
        private string _INS_Observer;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Pressure
        {
            get { return _INS_Pressure; }
            set
            {
                if (_INS_Pressure != value)
                {
                    ReportPropertyChanging("INS_Pressure");
                    _INS_Pressure = value;
                    ReportPropertyChanged("INS_Pressure");
                }
            }
        }
        private decimal? _INS_Pressure;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Rate
        {
            get { return _INS_Rate; }
            set
            {
                if (_INS_Rate != value)
                {
                    ReportPropertyChanging("INS_Rate");
                    _INS_Rate = value;
                    ReportPropertyChanged("INS_Rate");
                }
            }
        }
        private decimal? _INS_Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RateManual
        {
            get { return _INS_RateManual; }
            set
            {
                if (_INS_RateManual != value)
                {
                    ReportPropertyChanging("INS_RateManual");
                    _INS_RateManual = value;
                    ReportPropertyChanged("INS_RateManual");
                }
            }
        }
        private string _INS_RateManual;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RateText
        {
            get { return _INS_RateText; }
            set
            {
                if (_INS_RateText != value)
                {
                    ReportPropertyChanging("INS_RateText");
                    _INS_RateText = value;
                    ReportPropertyChanged("INS_RateText");
                }
            }
        }
        private string _INS_RateText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_RateDate
        {
            get { return _INS_RateDate; }
            set
            {
                if (_INS_RateDate != value)
                {
                    ReportPropertyChanging("INS_RateDate");
                    _INS_RateDate = value;
                    ReportPropertyChanged("INS_RateDate");
                }
            }
        }
        private DateTime? _INS_RateDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RateVisa
        {
            get { return _INS_RateVisa; }
            set
            {
                if (_INS_RateVisa != value)
                {
                    ReportPropertyChanging("INS_RateVisa");
                    _INS_RateVisa = value;
                    ReportPropertyChanged("INS_RateVisa");
                }
            }
        }
        private string _INS_RateVisa;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_HighestGrade
        {
            get { return _INS_HighestGrade; }
            set
            {
                if (_INS_HighestGrade != value)
                {
                    ReportPropertyChanging("INS_HighestGrade");
                    _INS_HighestGrade = value;
                    ReportPropertyChanged("INS_HighestGrade");
                }
            }
        }
        private decimal? _INS_HighestGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RunOff
        {
            get { return _INS_RunOff; }
            set
            {
                if (_INS_RunOff != value)
                {
                    ReportPropertyChanging("INS_RunOff");
                    _INS_RunOff = value;
                    ReportPropertyChanged("INS_RunOff");
                }
            }
        }
        private string _INS_RunOff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_EvidenceSurcharge
        {
            get { return _INS_EvidenceSurcharge; }
            set
            {
                if (_INS_EvidenceSurcharge != value)
                {
                    ReportPropertyChanging("INS_EvidenceSurcharge");
                    _INS_EvidenceSurcharge = value;
                    ReportPropertyChanged("INS_EvidenceSurcharge");
                }
            }
        }
        private string _INS_EvidenceSurcharge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_TidalInfluence
        {
            get { return _INS_TidalInfluence; }
            set
            {
                if (_INS_TidalInfluence != value)
                {
                    ReportPropertyChanging("INS_TidalInfluence");
                    _INS_TidalInfluence = value;
                    ReportPropertyChanged("INS_TidalInfluence");
                }
            }
        }
        private string _INS_TidalInfluence;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatDrainage
        {
            get { return _INS_StatDrainage; }
            set
            {
                if (_INS_StatDrainage != value)
                {
                    ReportPropertyChanging("INS_StatDrainage");
                    _INS_StatDrainage = value;
                    ReportPropertyChanged("INS_StatDrainage");
                }
            }
        }
        private string _INS_StatDrainage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatWaterLevel
        {
            get { return _INS_StatWaterLevel; }
            set
            {
                if (_INS_StatWaterLevel != value)
                {
                    ReportPropertyChanging("INS_StatWaterLevel");
                    _INS_StatWaterLevel = value;
                    ReportPropertyChanged("INS_StatWaterLevel");
                }
            }
        }
        private decimal? _INS_StatWaterLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatWaterType
        {
            get { return _INS_StatWaterType; }
            set
            {
                if (_INS_StatWaterType != value)
                {
                    ReportPropertyChanging("INS_StatWaterType");
                    _INS_StatWaterType = value;
                    ReportPropertyChanged("INS_StatWaterType");
                }
            }
        }
        private string _INS_StatWaterType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatProtArea
        {
            get { return _INS_StatProtArea; }
            set
            {
                if (_INS_StatProtArea != value)
                {
                    ReportPropertyChanging("INS_StatProtArea");
                    _INS_StatProtArea = value;
                    ReportPropertyChanged("INS_StatProtArea");
                }
            }
        }
        private string _INS_StatProtArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatSoilType
        {
            get { return _INS_StatSoilType; }
            set
            {
                if (_INS_StatSoilType != value)
                {
                    ReportPropertyChanging("INS_StatSoilType");
                    _INS_StatSoilType = value;
                    ReportPropertyChanged("INS_StatSoilType");
                }
            }
        }
        private string _INS_StatSoilType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatGroundWater
        {
            get { return _INS_StatGroundWater; }
            set
            {
                if (_INS_StatGroundWater != value)
                {
                    ReportPropertyChanging("INS_StatGroundWater");
                    _INS_StatGroundWater = value;
                    ReportPropertyChanged("INS_StatGroundWater");
                }
            }
        }
        private string _INS_StatGroundWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? INS_StatDefectLength
        {
            get { return _INS_StatDefectLength; }
            set
            {
                if (_INS_StatDefectLength != value)
                {
                    ReportPropertyChanging("INS_StatDefectLength");
                    _INS_StatDefectLength = value;
                    ReportPropertyChanged("INS_StatDefectLength");
                }
            }
        }
        private bool? _INS_StatDefectLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? INS_StatDefectDensity
        {
            get { return _INS_StatDefectDensity; }
            set
            {
                if (_INS_StatDefectDensity != value)
                {
                    ReportPropertyChanging("INS_StatDefectDensity");
                    _INS_StatDefectDensity = value;
                    ReportPropertyChanged("INS_StatDefectDensity");
                }
            }
        }
        private bool? _INS_StatDefectDensity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_StatStatePoints
        {
            get { return _INS_StatStatePoints; }
            set
            {
                if (_INS_StatStatePoints != value)
                {
                    ReportPropertyChanging("INS_StatStatePoints");
                    _INS_StatStatePoints = value;
                    ReportPropertyChanged("INS_StatStatePoints");
                }
            }
        }
        private int? _INS_StatStatePoints;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatHydraulicCoeff
        {
            get { return _INS_StatHydraulicCoeff; }
            set
            {
                if (_INS_StatHydraulicCoeff != value)
                {
                    ReportPropertyChanging("INS_StatHydraulicCoeff");
                    _INS_StatHydraulicCoeff = value;
                    ReportPropertyChanged("INS_StatHydraulicCoeff");
                }
            }
        }
        private decimal? _INS_StatHydraulicCoeff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatDrainCoeff
        {
            get { return _INS_StatDrainCoeff; }
            set
            {
                if (_INS_StatDrainCoeff != value)
                {
                    ReportPropertyChanging("INS_StatDrainCoeff");
                    _INS_StatDrainCoeff = value;
                    ReportPropertyChanged("INS_StatDrainCoeff");
                }
            }
        }
        private decimal? _INS_StatDrainCoeff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatWaterCoeff
        {
            get { return _INS_StatWaterCoeff; }
            set
            {
                if (_INS_StatWaterCoeff != value)
                {
                    ReportPropertyChanging("INS_StatWaterCoeff");
                    _INS_StatWaterCoeff = value;
                    ReportPropertyChanged("INS_StatWaterCoeff");
                }
            }
        }
        private decimal? _INS_StatWaterCoeff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_StatConstrType
        {
            get { return _INS_StatConstrType; }
            set
            {
                if (_INS_StatConstrType != value)
                {
                    ReportPropertyChanging("INS_StatConstrType");
                    _INS_StatConstrType = value;
                    ReportPropertyChanged("INS_StatConstrType");
                }
            }
        }
        private int? _INS_StatConstrType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatYearBuiltCoeff
        {
            get { return _INS_StatYearBuiltCoeff; }
            set
            {
                if (_INS_StatYearBuiltCoeff != value)
                {
                    ReportPropertyChanging("INS_StatYearBuiltCoeff");
                    _INS_StatYearBuiltCoeff = value;
                    ReportPropertyChanged("INS_StatYearBuiltCoeff");
                }
            }
        }
        private decimal? _INS_StatYearBuiltCoeff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_StatOverlapCoeff
        {
            get { return _INS_StatOverlapCoeff; }
            set
            {
                if (_INS_StatOverlapCoeff != value)
                {
                    ReportPropertyChanging("INS_StatOverlapCoeff");
                    _INS_StatOverlapCoeff = value;
                    ReportPropertyChanged("INS_StatOverlapCoeff");
                }
            }
        }
        private decimal? _INS_StatOverlapCoeff;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_StatTrafficGrade
        {
            get { return _INS_StatTrafficGrade; }
            set
            {
                if (_INS_StatTrafficGrade != value)
                {
                    ReportPropertyChanging("INS_StatTrafficGrade");
                    _INS_StatTrafficGrade = value;
                    ReportPropertyChanged("INS_StatTrafficGrade");
                }
            }
        }
        private string _INS_StatTrafficGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_StatTrafficFlow
        {
            get { return _INS_StatTrafficFlow; }
            set
            {
                if (_INS_StatTrafficFlow != value)
                {
                    ReportPropertyChanging("INS_StatTrafficFlow");
                    _INS_StatTrafficFlow = value;
                    ReportPropertyChanged("INS_StatTrafficFlow");
                }
            }
        }
        private int? _INS_StatTrafficFlow;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_PhotoMedia
        {
            get { return _INS_PhotoMedia; }
            set
            {
                if (_INS_PhotoMedia != value)
                {
                    ReportPropertyChanging("INS_PhotoMedia");
                    _INS_PhotoMedia = value;
                    ReportPropertyChanged("INS_PhotoMedia");
                }
            }
        }
        private string _INS_PhotoMedia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_PhotoRef
        {
            get { return _INS_PhotoRef; }
            set
            {
                if (_INS_PhotoRef != value)
                {
                    ReportPropertyChanging("INS_PhotoRef");
                    _INS_PhotoRef = value;
                    ReportPropertyChanged("INS_PhotoRef");
                }
            }
        }
        private string _INS_PhotoRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_VideoMedia
        {
            get { return _INS_VideoMedia; }
            set
            {
                if (_INS_VideoMedia != value)
                {
                    ReportPropertyChanging("INS_VideoMedia");
                    _INS_VideoMedia = value;
                    ReportPropertyChanged("INS_VideoMedia");
                }
            }
        }
        private string _INS_VideoMedia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_VideoRef
        {
            get { return _INS_VideoRef; }
            set
            {
                if (_INS_VideoRef != value)
                {
                    ReportPropertyChanging("INS_VideoRef");
                    _INS_VideoRef = value;
                    ReportPropertyChanged("INS_VideoRef");
                }
            }
        }
        private string _INS_VideoRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_VideoType
        {
            get { return _INS_VideoType; }
            set
            {
                if (_INS_VideoType != value)
                {
                    ReportPropertyChanging("INS_VideoType");
                    _INS_VideoType = value;
                    ReportPropertyChanged("INS_VideoType");
                }
            }
        }
        private string _INS_VideoType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_VideoFormat
        {
            get { return _INS_VideoFormat; }
            set
            {
                if (_INS_VideoFormat != value)
                {
                    ReportPropertyChanging("INS_VideoFormat");
                    _INS_VideoFormat = value;
                    ReportPropertyChanged("INS_VideoFormat");
                }
            }
        }
        private string _INS_VideoFormat;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_InformationSource
        {
            get { return _INS_InformationSource; }
            set
            {
                if (_INS_InformationSource != value)
                {
                    ReportPropertyChanging("INS_InformationSource");
                    _INS_InformationSource = value;
                    ReportPropertyChanged("INS_InformationSource");
                }
            }
        }
        private string _INS_InformationSource;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? INS_IsImperial
        {
            get { return _INS_IsImperial; }
            set
            {
                if (_INS_IsImperial != value)
                {
                    ReportPropertyChanging("INS_IsImperial");
                    _INS_IsImperial = value;
                    ReportPropertyChanged("INS_IsImperial");
                }
            }
        }
        private bool? _INS_IsImperial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RadialRef
        {
            get { return _INS_RadialRef; }
            set
            {
                if (_INS_RadialRef != value)
                {
                    ReportPropertyChanging("INS_RadialRef");
                    _INS_RadialRef = value;
                    ReportPropertyChanged("INS_RadialRef");
                }
            }
        }
        private string _INS_RadialRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_AxialRef
        {
            get { return _INS_AxialRef; }
            set
            {
                if (_INS_AxialRef != value)
                {
                    ReportPropertyChanging("INS_AxialRef");
                    _INS_AxialRef = value;
                    ReportPropertyChanged("INS_AxialRef");
                }
            }
        }
        private string _INS_AxialRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_ReverseSetup
        {
            get { return _INS_ReverseSetup; }
            set
            {
                if (_INS_ReverseSetup != value)
                {
                    ReportPropertyChanging("INS_ReverseSetup");
                    _INS_ReverseSetup = value;
                    ReportPropertyChanged("INS_ReverseSetup");
                }
            }
        }
        private int? _INS_ReverseSetup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Memo
        {
            get { return _INS_Memo; }
            set
            {
                if (_INS_Memo != value)
                {
                    ReportPropertyChanging("INS_Memo");
                    _INS_Memo = value;
                    ReportPropertyChanged("INS_Memo");
                }
            }
        }
        private string _INS_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SoftwareName
        {
            get { return _INS_SoftwareName; }
            set
            {
                if (_INS_SoftwareName != value)
                {
                    ReportPropertyChanging("INS_SoftwareName");
                    _INS_SoftwareName = value;
                    ReportPropertyChanged("INS_SoftwareName");
                }
            }
        }
        private string _INS_SoftwareName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SoftwareVersion
        {
            get { return _INS_SoftwareVersion; }
            set
            {
                if (_INS_SoftwareVersion != value)
                {
                    ReportPropertyChanging("INS_SoftwareVersion");
                    _INS_SoftwareVersion = value;
                    ReportPropertyChanged("INS_SoftwareVersion");
                }
            }
        }
        private string _INS_SoftwareVersion;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_ProcessDescription
        {
            get { return _INS_Geo_ProcessDescription; }
            set
            {
                if (_INS_Geo_ProcessDescription != value)
                {
                    ReportPropertyChanging("INS_Geo_ProcessDescription");
                    _INS_Geo_ProcessDescription = value;
                    ReportPropertyChanged("INS_Geo_ProcessDescription");
                }
            }
        }
        private string _INS_Geo_ProcessDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_Geo_ObjArt
        {
            get { return _INS_Geo_ObjArt; }
            set
            {
                if (_INS_Geo_ObjArt != value)
                {
                    ReportPropertyChanging("INS_Geo_ObjArt");
                    _INS_Geo_ObjArt = value;
                    ReportPropertyChanged("INS_Geo_ObjArt");
                }
            }
        }
        private int? _INS_Geo_ObjArt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_ObjectType
        {
            get { return _INS_Geo_ObjectType; }
            set
            {
                if (_INS_Geo_ObjectType != value)
                {
                    ReportPropertyChanging("INS_Geo_ObjectType");
                    _INS_Geo_ObjectType = value;
                    ReportPropertyChanged("INS_Geo_ObjectType");
                }
            }
        }
        private string _INS_Geo_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_PositionAccuracy
        {
            get { return _INS_Geo_PositionAccuracy; }
            set
            {
                if (_INS_Geo_PositionAccuracy != value)
                {
                    ReportPropertyChanging("INS_Geo_PositionAccuracy");
                    _INS_Geo_PositionAccuracy = value;
                    ReportPropertyChanged("INS_Geo_PositionAccuracy");
                }
            }
        }
        private string _INS_Geo_PositionAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_HeightAccuracy
        {
            get { return _INS_Geo_HeightAccuracy; }
            set
            {
                if (_INS_Geo_HeightAccuracy != value)
                {
                    ReportPropertyChanging("INS_Geo_HeightAccuracy");
                    _INS_Geo_HeightAccuracy = value;
                    ReportPropertyChanged("INS_Geo_HeightAccuracy");
                }
            }
        }
        private string _INS_Geo_HeightAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Geo_Comment
        {
            get { return _INS_Geo_Comment; }
            set
            {
                if (_INS_Geo_Comment != value)
                {
                    ReportPropertyChanging("INS_Geo_Comment");
                    _INS_Geo_Comment = value;
                    ReportPropertyChanged("INS_Geo_Comment");
                }
            }
        }
        private string _INS_Geo_Comment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_TransformMatrix
        {
            get { return _INS_TransformMatrix; }
            set
            {
                if (_INS_TransformMatrix != value)
                {
                    ReportPropertyChanging("INS_TransformMatrix");
                    _INS_TransformMatrix = value;
                    ReportPropertyChanged("INS_TransformMatrix");
                }
            }
        }
        private string _INS_TransformMatrix;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Shape_WKT
        {
            get { return _INS_Shape_WKT; }
            set
            {
                if (_INS_Shape_WKT != value)
                {
                    ReportPropertyChanging("INS_Shape_WKT");
                    _INS_Shape_WKT = value;
                    ReportPropertyChanged("INS_Shape_WKT");
                }
            }
        }
        private string _INS_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare1
        {
            get { return _INS_Spare1; }
            set
            {
                if (_INS_Spare1 != value)
                {
                    ReportPropertyChanging("INS_Spare1");
                    _INS_Spare1 = value;
                    ReportPropertyChanged("INS_Spare1");
                }
            }
        }
        private string _INS_Spare1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare2
        {
            get { return _INS_Spare2; }
            set
            {
                if (_INS_Spare2 != value)
                {
                    ReportPropertyChanging("INS_Spare2");
                    _INS_Spare2 = value;
                    ReportPropertyChanged("INS_Spare2");
                }
            }
        }
        private string _INS_Spare2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare3
        {
            get { return _INS_Spare3; }
            set
            {
                if (_INS_Spare3 != value)
                {
                    ReportPropertyChanging("INS_Spare3");
                    _INS_Spare3 = value;
                    ReportPropertyChanged("INS_Spare3");
                }
            }
        }
        private string _INS_Spare3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare4
        {
            get { return _INS_Spare4; }
            set
            {
                if (_INS_Spare4 != value)
                {
                    ReportPropertyChanging("INS_Spare4");
                    _INS_Spare4 = value;
                    ReportPropertyChanged("INS_Spare4");
                }
            }
        }
        private string _INS_Spare4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare5
        {
            get { return _INS_Spare5; }
            set
            {
                if (_INS_Spare5 != value)
                {
                    ReportPropertyChanging("INS_Spare5");
                    _INS_Spare5 = value;
                    ReportPropertyChanged("INS_Spare5");
                }
            }
        }
        private string _INS_Spare5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare6
        {
            get { return _INS_Spare6; }
            set
            {
                if (_INS_Spare6 != value)
                {
                    ReportPropertyChanging("INS_Spare6");
                    _INS_Spare6 = value;
                    ReportPropertyChanged("INS_Spare6");
                }
            }
        }
        private string _INS_Spare6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare7
        {
            get { return _INS_Spare7; }
            set
            {
                if (_INS_Spare7 != value)
                {
                    ReportPropertyChanging("INS_Spare7");
                    _INS_Spare7 = value;
                    ReportPropertyChanged("INS_Spare7");
                }
            }
        }
        private string _INS_Spare7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare8
        {
            get { return _INS_Spare8; }
            set
            {
                if (_INS_Spare8 != value)
                {
                    ReportPropertyChanging("INS_Spare8");
                    _INS_Spare8 = value;
                    ReportPropertyChanged("INS_Spare8");
                }
            }
        }
        private string _INS_Spare8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare9
        {
            get { return _INS_Spare9; }
            set
            {
                if (_INS_Spare9 != value)
                {
                    ReportPropertyChanging("INS_Spare9");
                    _INS_Spare9 = value;
                    ReportPropertyChanged("INS_Spare9");
                }
            }
        }
        private string _INS_Spare9;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Spare10
        {
            get { return _INS_Spare10; }
            set
            {
                if (_INS_Spare10 != value)
                {
                    ReportPropertyChanging("INS_Spare10");
                    _INS_Spare10 = value;
                    ReportPropertyChanged("INS_Spare10");
                }
            }
        }
        private string _INS_Spare10;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_Spare11
        {
            get { return _INS_Spare11; }
            set
            {
                if (_INS_Spare11 != value)
                {
                    ReportPropertyChanging("INS_Spare11");
                    _INS_Spare11 = value;
                    ReportPropertyChanged("INS_Spare11");
                }
            }
        }
        private DateTime? _INS_Spare11;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_Spare12
        {
            get { return _INS_Spare12; }
            set
            {
                if (_INS_Spare12 != value)
                {
                    ReportPropertyChanging("INS_Spare12");
                    _INS_Spare12 = value;
                    ReportPropertyChanged("INS_Spare12");
                }
            }
        }
        private DateTime? _INS_Spare12;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_Spare13
        {
            get { return _INS_Spare13; }
            set
            {
                if (_INS_Spare13 != value)
                {
                    ReportPropertyChanging("INS_Spare13");
                    _INS_Spare13 = value;
                    ReportPropertyChanged("INS_Spare13");
                }
            }
        }
        private DateTime? _INS_Spare13;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Spare14
        {
            get { return _INS_Spare14; }
            set
            {
                if (_INS_Spare14 != value)
                {
                    ReportPropertyChanging("INS_Spare14");
                    _INS_Spare14 = value;
                    ReportPropertyChanged("INS_Spare14");
                }
            }
        }
        private decimal? _INS_Spare14;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Spare15
        {
            get { return _INS_Spare15; }
            set
            {
                if (_INS_Spare15 != value)
                {
                    ReportPropertyChanging("INS_Spare15");
                    _INS_Spare15 = value;
                    ReportPropertyChanged("INS_Spare15");
                }
            }
        }
        private decimal? _INS_Spare15;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_Spare16
        {
            get { return _INS_Spare16; }
            set
            {
                if (_INS_Spare16 != value)
                {
                    ReportPropertyChanging("INS_Spare16");
                    _INS_Spare16 = value;
                    ReportPropertyChanged("INS_Spare16");
                }
            }
        }
        private decimal? _INS_Spare16;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? INS_Measurement_REF
        {
            get { return _INS_Measurement_REF; }
            set
            {
                if (_INS_Measurement_REF != value)
                {
                    ReportPropertyChanging("INS_Measurement_REF");
                    _INS_Measurement_REF = value;
                    ReportPropertyChanged("INS_Measurement_REF");
                }
            }
        }
        private Guid? _INS_Measurement_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ReviewedBy
        {
            get { return _INS_ReviewedBy; }
            set
            {
                if (_INS_ReviewedBy != value)
                {
                    ReportPropertyChanging("INS_ReviewedBy");
                    _INS_ReviewedBy = value;
                    ReportPropertyChanged("INS_ReviewedBy");
                }
            }
        }
        private string _INS_ReviewedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ReviewerCertificateNumber
        {
            get { return _INS_ReviewerCertificateNumber; }
            set
            {
                if (_INS_ReviewerCertificateNumber != value)
                {
                    ReportPropertyChanging("INS_ReviewerCertificateNumber");
                    _INS_ReviewerCertificateNumber = value;
                    ReportPropertyChanged("INS_ReviewerCertificateNumber");
                }
            }
        }
        private string _INS_ReviewerCertificateNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ConsequenceOfFailure
        {
            get { return _INS_ConsequenceOfFailure; }
            set
            {
                if (_INS_ConsequenceOfFailure != value)
                {
                    ReportPropertyChanging("INS_ConsequenceOfFailure");
                    _INS_ConsequenceOfFailure = value;
                    ReportPropertyChanged("INS_ConsequenceOfFailure");
                }
            }
        }
        private string _INS_ConsequenceOfFailure;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_GAEBStatus
        {
            get { return _INS_GAEBStatus; }
            set
            {
                if (_INS_GAEBStatus != value)
                {
                    ReportPropertyChanging("INS_GAEBStatus");
                    _INS_GAEBStatus = value;
                    ReportPropertyChanged("INS_GAEBStatus");
                }
            }
        }
        private string _INS_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_MERGEStatus
        {
            get { return _INS_MERGEStatus; }
            set
            {
                if (_INS_MERGEStatus != value)
                {
                    ReportPropertyChanging("INS_MERGEStatus");
                    _INS_MERGEStatus = value;
                    ReportPropertyChanged("INS_MERGEStatus");
                }
            }
        }
        private string _INS_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_WORKStatus
        {
            get { return _INS_WORKStatus; }
            set
            {
                if (_INS_WORKStatus != value)
                {
                    ReportPropertyChanging("INS_WORKStatus");
                    _INS_WORKStatus = value;
                    ReportPropertyChanged("INS_WORKStatus");
                }
            }
        }
        private string _INS_WORKStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_EvidenceVermin
        {
            get { return _INS_EvidenceVermin; }
            set
            {
                if (_INS_EvidenceVermin != value)
                {
                    ReportPropertyChanging("INS_EvidenceVermin");
                    _INS_EvidenceVermin = value;
                    ReportPropertyChanged("INS_EvidenceVermin");
                }
            }
        }
        private string _INS_EvidenceVermin;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_DepthSurcharge
        {
            get { return _INS_DepthSurcharge; }
            set
            {
                if (_INS_DepthSurcharge != value)
                {
                    ReportPropertyChanging("INS_DepthSurcharge");
                    _INS_DepthSurcharge = value;
                    ReportPropertyChanged("INS_DepthSurcharge");
                }
            }
        }
        private decimal? _INS_DepthSurcharge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_DepthFlow
        {
            get { return _INS_DepthFlow; }
            set
            {
                if (_INS_DepthFlow != value)
                {
                    ReportPropertyChanging("INS_DepthFlow");
                    _INS_DepthFlow = value;
                    ReportPropertyChanged("INS_DepthFlow");
                }
            }
        }
        private decimal? _INS_DepthFlow;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_DepthSilt
        {
            get { return _INS_DepthSilt; }
            set
            {
                if (_INS_DepthSilt != value)
                {
                    ReportPropertyChanging("INS_DepthSilt");
                    _INS_DepthSilt = value;
                    ReportPropertyChanged("INS_DepthSilt");
                }
            }
        }
        private decimal? _INS_DepthSilt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_LastCleaned
        {
            get { return _INS_LastCleaned; }
            set
            {
                if (_INS_LastCleaned != value)
                {
                    ReportPropertyChanging("INS_LastCleaned");
                    _INS_LastCleaned = value;
                    ReportPropertyChanged("INS_LastCleaned");
                }
            }
        }
        private DateTime? _INS_LastCleaned;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_LastRepaired
        {
            get { return _INS_LastRepaired; }
            set
            {
                if (_INS_LastRepaired != value)
                {
                    ReportPropertyChanging("INS_LastRepaired");
                    _INS_LastRepaired = value;
                    ReportPropertyChanged("INS_LastRepaired");
                }
            }
        }
        private DateTime? _INS_LastRepaired;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_DataSource
        {
            get { return _INS_DataSource; }
            set
            {
                if (_INS_DataSource != value)
                {
                    ReportPropertyChanging("INS_DataSource");
                    _INS_DataSource = value;
                    ReportPropertyChanged("INS_DataSource");
                }
            }
        }
        private string _INS_DataSource;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SurfaceCondition
        {
            get { return _INS_SurfaceCondition; }
            set
            {
                if (_INS_SurfaceCondition != value)
                {
                    ReportPropertyChanging("INS_SurfaceCondition");
                    _INS_SurfaceCondition = value;
                    ReportPropertyChanged("INS_SurfaceCondition");
                }
            }
        }
        private string _INS_SurfaceCondition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_RequiresAttention
        {
            get { return _INS_RequiresAttention; }
            set
            {
                if (_INS_RequiresAttention != value)
                {
                    ReportPropertyChanging("INS_RequiresAttention");
                    _INS_RequiresAttention = value;
                    ReportPropertyChanged("INS_RequiresAttention");
                }
            }
        }
        private string _INS_RequiresAttention;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_OtherSource
        {
            get { return _INS_OtherSource; }
            set
            {
                if (_INS_OtherSource != value)
                {
                    ReportPropertyChanging("INS_OtherSource");
                    _INS_OtherSource = value;
                    ReportPropertyChanged("INS_OtherSource");
                }
            }
        }
        private string _INS_OtherSource;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_ReviewDate
        {
            get { return _INS_ReviewDate; }
            set
            {
                if (_INS_ReviewDate != value)
                {
                    ReportPropertyChanging("INS_ReviewDate");
                    _INS_ReviewDate = value;
                    ReportPropertyChanged("INS_ReviewDate");
                }
            }
        }
        private DateTime? _INS_ReviewDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_StartYear
        {
            get { return _INS_StartYear; }
            set
            {
                if (_INS_StartYear != value)
                {
                    ReportPropertyChanging("INS_StartYear");
                    _INS_StartYear = value;
                    ReportPropertyChanged("INS_StartYear");
                }
            }
        }
        private int? _INS_StartYear;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ConstructionNo
        {
            get { return _INS_ConstructionNo; }
            set
            {
                if (_INS_ConstructionNo != value)
                {
                    ReportPropertyChanging("INS_ConstructionNo");
                    _INS_ConstructionNo = value;
                    ReportPropertyChanged("INS_ConstructionNo");
                }
            }
        }
        private string _INS_ConstructionNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_GroupNo
        {
            get { return _INS_GroupNo; }
            set
            {
                if (_INS_GroupNo != value)
                {
                    ReportPropertyChanging("INS_GroupNo");
                    _INS_GroupNo = value;
                    ReportPropertyChanged("INS_GroupNo");
                }
            }
        }
        private string _INS_GroupNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Municipality
        {
            get { return _INS_Municipality; }
            set
            {
                if (_INS_Municipality != value)
                {
                    ReportPropertyChanging("INS_Municipality");
                    _INS_Municipality = value;
                    ReportPropertyChanged("INS_Municipality");
                }
            }
        }
        private string _INS_Municipality;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_OrderNumber
        {
            get { return _INS_OrderNumber; }
            set
            {
                if (_INS_OrderNumber != value)
                {
                    ReportPropertyChanging("INS_OrderNumber");
                    _INS_OrderNumber = value;
                    ReportPropertyChanged("INS_OrderNumber");
                }
            }
        }
        private string _INS_OrderNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_OrderType
        {
            get { return _INS_OrderType; }
            set
            {
                if (_INS_OrderType != value)
                {
                    ReportPropertyChanging("INS_OrderType");
                    _INS_OrderType = value;
                    ReportPropertyChanged("INS_OrderType");
                }
            }
        }
        private string _INS_OrderType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ProjectNo
        {
            get { return _INS_ProjectNo; }
            set
            {
                if (_INS_ProjectNo != value)
                {
                    ReportPropertyChanging("INS_ProjectNo");
                    _INS_ProjectNo = value;
                    ReportPropertyChanged("INS_ProjectNo");
                }
            }
        }
        private string _INS_ProjectNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_SurveyType
        {
            get { return _INS_SurveyType; }
            set
            {
                if (_INS_SurveyType != value)
                {
                    ReportPropertyChanging("INS_SurveyType");
                    _INS_SurveyType = value;
                    ReportPropertyChanged("INS_SurveyType");
                }
            }
        }
        private string _INS_SurveyType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Difficulty
        {
            get { return _INS_Difficulty; }
            set
            {
                if (_INS_Difficulty != value)
                {
                    ReportPropertyChanging("INS_Difficulty");
                    _INS_Difficulty = value;
                    ReportPropertyChanged("INS_Difficulty");
                }
            }
        }
        private string _INS_Difficulty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Lining
        {
            get { return _INS_Lining; }
            set
            {
                if (_INS_Lining != value)
                {
                    ReportPropertyChanging("INS_Lining");
                    _INS_Lining = value;
                    ReportPropertyChanged("INS_Lining");
                }
            }
        }
        private string _INS_Lining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_LiningType
        {
            get { return _INS_LiningType; }
            set
            {
                if (_INS_LiningType != value)
                {
                    ReportPropertyChanging("INS_LiningType");
                    _INS_LiningType = value;
                    ReportPropertyChanged("INS_LiningType");
                }
            }
        }
        private string _INS_LiningType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_LiningMaterial
        {
            get { return _INS_LiningMaterial; }
            set
            {
                if (_INS_LiningMaterial != value)
                {
                    ReportPropertyChanging("INS_LiningMaterial");
                    _INS_LiningMaterial = value;
                    ReportPropertyChanged("INS_LiningMaterial");
                }
            }
        }
        private string _INS_LiningMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_LongsideRef
        {
            get { return _INS_LongsideRef; }
            set
            {
                if (_INS_LongsideRef != value)
                {
                    ReportPropertyChanging("INS_LongsideRef");
                    _INS_LongsideRef = value;
                    ReportPropertyChanged("INS_LongsideRef");
                }
            }
        }
        private string _INS_LongsideRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_NorthRef
        {
            get { return _INS_NorthRef; }
            set
            {
                if (_INS_NorthRef != value)
                {
                    ReportPropertyChanging("INS_NorthRef");
                    _INS_NorthRef = value;
                    ReportPropertyChanged("INS_NorthRef");
                }
            }
        }
        private string _INS_NorthRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_Foreign_REF
        {
            get { return _INS_Foreign_REF; }
            set
            {
                if (_INS_Foreign_REF != value)
                {
                    ReportPropertyChanging("INS_Foreign_REF");
                    _INS_Foreign_REF = value;
                    ReportPropertyChanged("INS_Foreign_REF");
                }
            }
        }
        private string _INS_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_ImpExpCtrl
        {
            get { return _INS_ImpExpCtrl; }
            set
            {
                if (_INS_ImpExpCtrl != value)
                {
                    ReportPropertyChanging("INS_ImpExpCtrl");
                    _INS_ImpExpCtrl = value;
                    ReportPropertyChanged("INS_ImpExpCtrl");
                }
            }
        }
        private int? _INS_ImpExpCtrl;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INS_SortOrder
        {
            get { return _INS_SortOrder; }
            set
            {
                if (_INS_SortOrder != value)
                {
                    ReportPropertyChanging("INS_SortOrder");
                    _INS_SortOrder = value;
                    ReportPropertyChanged("INS_SortOrder");
                }
            }
        }
        private int? _INS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INS_SysData
        {
            get { return _INS_SysData; }
            set
            {
                if (_INS_SysData != value)
                {
                    ReportPropertyChanging("INS_SysData");
                    _INS_SysData = value;
                    ReportPropertyChanged("INS_SysData");
                }
            }
        }
        private decimal? _INS_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_Deleted
        {
            get { return _INS_Deleted; }
            set
            {
                if (_INS_Deleted != value)
                {
                    ReportPropertyChanging("INS_Deleted");
                    _INS_Deleted = value;
                    ReportPropertyChanged("INS_Deleted");
                }
            }
        }
        private DateTime? _INS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INS_TimeStamp
        {
            get { return _INS_TimeStamp; }
            set
            {
                if (_INS_TimeStamp != value)
                {
                    ReportPropertyChanging("INS_TimeStamp");
                    _INS_TimeStamp = value;
                    ReportPropertyChanged("INS_TimeStamp");
                }
            }
        }
        private DateTime? _INS_TimeStamp;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_ValvaRiaVersion
        {
            get { return _INS_ValvaRiaVersion; }
            set
            {
                if (_INS_ValvaRiaVersion != value)
                {
                    ReportPropertyChanging("INS_ValvaRiaVersion");
                    _INS_ValvaRiaVersion = value;
                    ReportPropertyChanged("INS_ValvaRiaVersion");
                }
            }
        }
        private string _INS_ValvaRiaVersion;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INS_TextGenerator
        {
            get { return _INS_TextGenerator; }
            set
            {
                if (_INS_TextGenerator != value)
                {
                    ReportPropertyChanging("INS_TextGenerator");
                    _INS_TextGenerator = value;
                    ReportPropertyChanged("INS_TextGenerator");
                }
            }
        }
        private string _INS_TextGenerator;

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODINSP_NODE", "NODE")]
        public NODE NODE
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODINSP_NODE", "NODE").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODINSP_NODE", "NODE").Value = value; }
        }

        public EntityReference<NODE> NODEReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODINSP_NODE", "NODE"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODINSP_NODE", "NODE", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODOBS_NODINSP", "NODOBS")]
        public EntityCollection<NODOBS> NODOBS
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODOBS>("WCUSERModel.FK_NODOBS_NODINSP", "NODOBS"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODOBS>("WCUSERModel.FK_NODOBS_NODINSP", "NODOBS", value);
                }
            }
        }
    }
}
