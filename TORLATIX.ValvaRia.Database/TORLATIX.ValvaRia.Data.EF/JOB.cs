// Generated from the JOB table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOB row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOB")]
    [Serializable]
    public partial class JOB : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JOB_PK
        {
            get { return _JOB_PK; }
            set
            {
                if (_JOB_PK != value)
                {
                    ReportPropertyChanging("JOB_PK");
                    _JOB_PK = value;
                    ReportPropertyChanged("JOB_PK");
                }
            }
        }
        private Guid _JOB_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_TechAsst_REF
        {
            get { return _JOB_TechAsst_REF; }
            set
            {
                if (_JOB_TechAsst_REF != value)
                {
                    ReportPropertyChanging("JOB_TechAsst_REF");
                    _JOB_TechAsst_REF = value;
                    ReportPropertyChanged("JOB_TechAsst_REF");
                }
            }
        }
        private Guid? _JOB_TechAsst_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Job_REF
        {
            get { return _JOB_Job_REF; }
            set
            {
                if (_JOB_Job_REF != value)
                {
                    ReportPropertyChanging("JOB_Job_REF");
                    _JOB_Job_REF = value;
                    ReportPropertyChanged("JOB_Job_REF");
                }
            }
        }
        private Guid? _JOB_Job_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Key
        {
            get { return _JOB_Key; }
            set
            {
                if (_JOB_Key != value)
                {
                    ReportPropertyChanging("JOB_Key");
                    _JOB_Key = value;
                    ReportPropertyChanged("JOB_Key");
                }
            }
        }
        private string _JOB_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Type
        {
            get { return _JOB_Type; }
            set
            {
                if (_JOB_Type != value)
                {
                    ReportPropertyChanging("JOB_Type");
                    _JOB_Type = value;
                    ReportPropertyChanged("JOB_Type");
                }
            }
        }
        private string _JOB_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_JobId
        {
            get { return _JOB_JobId; }
            set
            {
                if (_JOB_JobId != value)
                {
                    ReportPropertyChanging("JOB_JobId");
                    _JOB_JobId = value;
                    ReportPropertyChanged("JOB_JobId");
                }
            }
        }
        private decimal? _JOB_JobId;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Project
        {
            get { return _JOB_Project; }
            set
            {
                if (_JOB_Project != value)
                {
                    ReportPropertyChanging("JOB_Project");
                    _JOB_Project = value;
                    ReportPropertyChanged("JOB_Project");
                }
            }
        }
        private string _JOB_Project;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JOB_IsDefault
        {
            get { return _JOB_IsDefault; }
            set
            {
                if (_JOB_IsDefault != value)
                {
                    ReportPropertyChanging("JOB_IsDefault");
                    _JOB_IsDefault = value;
                    ReportPropertyChanged("JOB_IsDefault");
                }
            }
        }
        private bool? _JOB_IsDefault;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Number
        {
            get { return _JOB_Number; }
            set
            {
                if (_JOB_Number != value)
                {
                    ReportPropertyChanging("JOB_Number");
                    _JOB_Number = value;
                    ReportPropertyChanged("JOB_Number");
                }
            }
        }
        private string _JOB_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Description
        {
            get { return _JOB_Description; }
            set
            {
                if (_JOB_Description != value)
                {
                    ReportPropertyChanging("JOB_Description");
                    _JOB_Description = value;
                    ReportPropertyChanged("JOB_Description");
                }
            }
        }
        private string _JOB_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_Date
        {
            get { return _JOB_Date; }
            set
            {
                if (_JOB_Date != value)
                {
                    ReportPropertyChanging("JOB_Date");
                    _JOB_Date = value;
                    ReportPropertyChanged("JOB_Date");
                }
            }
        }
        private DateTime? _JOB_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_EstimatedEndDate
        {
            get { return _JOB_EstimatedEndDate; }
            set
            {
                if (_JOB_EstimatedEndDate != value)
                {
                    ReportPropertyChanging("JOB_EstimatedEndDate");
                    _JOB_EstimatedEndDate = value;
                    ReportPropertyChanged("JOB_EstimatedEndDate");
                }
            }
        }
        private DateTime? _JOB_EstimatedEndDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Version
        {
            get { return _JOB_Version; }
            set
            {
                if (_JOB_Version != value)
                {
                    ReportPropertyChanging("JOB_Version");
                    _JOB_Version = value;
                    ReportPropertyChanged("JOB_Version");
                }
            }
        }
        private string _JOB_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_EnteredBy
        {
            get { return _JOB_EnteredBy; }
            set
            {
                if (_JOB_EnteredBy != value)
                {
                    ReportPropertyChanging("JOB_EnteredBy");
                    _JOB_EnteredBy = value;
                    ReportPropertyChanged("JOB_EnteredBy");
                }
            }
        }
        private string _JOB_EnteredBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Responsible
        {
            get { return _JOB_Responsible; }
            set
            {
                if (_JOB_Responsible != value)
                {
                    ReportPropertyChanging("JOB_Responsible");
                    _JOB_Responsible = value;
                    ReportPropertyChanged("JOB_Responsible");
                }
            }
        }
        private string _JOB_Responsible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_ProcessingState
        {
            get { return _JOB_ProcessingState; }
            set
            {
                if (_JOB_ProcessingState != value)
                {
                    ReportPropertyChanging("JOB_ProcessingState");
                    _JOB_ProcessingState = value;
                    ReportPropertyChanged("JOB_ProcessingState");
                }
            }
        }
        private string _JOB_ProcessingState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_ProcessingMemo
        {
            get { return _JOB_ProcessingMemo; }
            set
            {
                if (_JOB_ProcessingMemo != value)
                {
                    ReportPropertyChanging("JOB_ProcessingMemo");
                    _JOB_ProcessingMemo = value;
                    ReportPropertyChanged("JOB_ProcessingMemo");
                }
            }
        }
        private string _JOB_ProcessingMemo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Location_REF
        {
            get { return _JOB_Location_REF; }
            set
            {
                if (_JOB_Location_REF != value)
                {
                    ReportPropertyChanging("JOB_Location_REF");
                    _JOB_Location_REF = value;
                    ReportPropertyChanged("JOB_Location_REF");
                }
            }
        }
        private Guid? _JOB_Location_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Point_REF
        {
            get { return _JOB_Point_REF; }
            set
            {
                if (_JOB_Point_REF != value)
                {
                    ReportPropertyChanging("JOB_Point_REF");
                    _JOB_Point_REF = value;
                    ReportPropertyChanged("JOB_Point_REF");
                }
            }
        }
        private Guid? _JOB_Point_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Purpose
        {
            get { return _JOB_Purpose; }
            set
            {
                if (_JOB_Purpose != value)
                {
                    ReportPropertyChanging("JOB_Purpose");
                    _JOB_Purpose = value;
                    ReportPropertyChanged("JOB_Purpose");
                }
            }
        }
        private string _JOB_Purpose;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_ContractNumber
        {
            get { return _JOB_ContractNumber; }
            set
            {
                if (_JOB_ContractNumber != value)
                {
                    ReportPropertyChanging("JOB_ContractNumber");
                    _JOB_ContractNumber = value;
                    ReportPropertyChanged("JOB_ContractNumber");
                }
            }
        }
        private string _JOB_ContractNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_SystemName
        {
            get { return _JOB_SystemName; }
            set
            {
                if (_JOB_SystemName != value)
                {
                    ReportPropertyChanging("JOB_SystemName");
                    _JOB_SystemName = value;
                    ReportPropertyChanged("JOB_SystemName");
                }
            }
        }
        private string _JOB_SystemName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_EstimInspLength
        {
            get { return _JOB_EstimInspLength; }
            set
            {
                if (_JOB_EstimInspLength != value)
                {
                    ReportPropertyChanging("JOB_EstimInspLength");
                    _JOB_EstimInspLength = value;
                    ReportPropertyChanged("JOB_EstimInspLength");
                }
            }
        }
        private decimal? _JOB_EstimInspLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_EstimHours
        {
            get { return _JOB_EstimHours; }
            set
            {
                if (_JOB_EstimHours != value)
                {
                    ReportPropertyChanging("JOB_EstimHours");
                    _JOB_EstimHours = value;
                    ReportPropertyChanged("JOB_EstimHours");
                }
            }
        }
        private decimal? _JOB_EstimHours;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_EstimWater
        {
            get { return _JOB_EstimWater; }
            set
            {
                if (_JOB_EstimWater != value)
                {
                    ReportPropertyChanging("JOB_EstimWater");
                    _JOB_EstimWater = value;
                    ReportPropertyChanged("JOB_EstimWater");
                }
            }
        }
        private decimal? _JOB_EstimWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefInspName
        {
            get { return _JOB_DefInspName; }
            set
            {
                if (_JOB_DefInspName != value)
                {
                    ReportPropertyChanging("JOB_DefInspName");
                    _JOB_DefInspName = value;
                    ReportPropertyChanged("JOB_DefInspName");
                }
            }
        }
        private string _JOB_DefInspName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefStandard
        {
            get { return _JOB_DefStandard; }
            set
            {
                if (_JOB_DefStandard != value)
                {
                    ReportPropertyChanging("JOB_DefStandard");
                    _JOB_DefStandard = value;
                    ReportPropertyChanged("JOB_DefStandard");
                }
            }
        }
        private string _JOB_DefStandard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefGAEBStandard
        {
            get { return _JOB_DefGAEBStandard; }
            set
            {
                if (_JOB_DefGAEBStandard != value)
                {
                    ReportPropertyChanging("JOB_DefGAEBStandard");
                    _JOB_DefGAEBStandard = value;
                    ReportPropertyChanged("JOB_DefGAEBStandard");
                }
            }
        }
        private string _JOB_DefGAEBStandard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefTestType
        {
            get { return _JOB_DefTestType; }
            set
            {
                if (_JOB_DefTestType != value)
                {
                    ReportPropertyChanging("JOB_DefTestType");
                    _JOB_DefTestType = value;
                    ReportPropertyChanged("JOB_DefTestType");
                }
            }
        }
        private string _JOB_DefTestType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefSectionCat_REF
        {
            get { return _JOB_DefSectionCat_REF; }
            set
            {
                if (_JOB_DefSectionCat_REF != value)
                {
                    ReportPropertyChanging("JOB_DefSectionCat_REF");
                    _JOB_DefSectionCat_REF = value;
                    ReportPropertyChanged("JOB_DefSectionCat_REF");
                }
            }
        }
        private Guid? _JOB_DefSectionCat_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefSectionTpl_REF
        {
            get { return _JOB_DefSectionTpl_REF; }
            set
            {
                if (_JOB_DefSectionTpl_REF != value)
                {
                    ReportPropertyChanging("JOB_DefSectionTpl_REF");
                    _JOB_DefSectionTpl_REF = value;
                    ReportPropertyChanged("JOB_DefSectionTpl_REF");
                }
            }
        }
        private Guid? _JOB_DefSectionTpl_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefSectionVar_REF
        {
            get { return _JOB_DefSectionVar_REF; }
            set
            {
                if (_JOB_DefSectionVar_REF != value)
                {
                    ReportPropertyChanging("JOB_DefSectionVar_REF");
                    _JOB_DefSectionVar_REF = value;
                    ReportPropertyChanged("JOB_DefSectionVar_REF");
                }
            }
        }
        private Guid? _JOB_DefSectionVar_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefNodeCat_REF
        {
            get { return _JOB_DefNodeCat_REF; }
            set
            {
                if (_JOB_DefNodeCat_REF != value)
                {
                    ReportPropertyChanging("JOB_DefNodeCat_REF");
                    _JOB_DefNodeCat_REF = value;
                    ReportPropertyChanged("JOB_DefNodeCat_REF");
                }
            }
        }
        private Guid? _JOB_DefNodeCat_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefNodeTpl_REF
        {
            get { return _JOB_DefNodeTpl_REF; }
            set
            {
                if (_JOB_DefNodeTpl_REF != value)
                {
                    ReportPropertyChanging("JOB_DefNodeTpl_REF");
                    _JOB_DefNodeTpl_REF = value;
                    ReportPropertyChanged("JOB_DefNodeTpl_REF");
                }
            }
        }
        private Guid? _JOB_DefNodeTpl_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefNodeVar_REF
        {
            get { return _JOB_DefNodeVar_REF; }
            set
            {
                if (_JOB_DefNodeVar_REF != value)
                {
                    ReportPropertyChanging("JOB_DefNodeVar_REF");
                    _JOB_DefNodeVar_REF = value;
                    ReportPropertyChanged("JOB_DefNodeVar_REF");
                }
            }
        }
        private Guid? _JOB_DefNodeVar_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefLateralCat_REF
        {
            get { return _JOB_DefLateralCat_REF; }
            set
            {
                if (_JOB_DefLateralCat_REF != value)
                {
                    ReportPropertyChanging("JOB_DefLateralCat_REF");
                    _JOB_DefLateralCat_REF = value;
                    ReportPropertyChanged("JOB_DefLateralCat_REF");
                }
            }
        }
        private Guid? _JOB_DefLateralCat_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefLateralTpl_REF
        {
            get { return _JOB_DefLateralTpl_REF; }
            set
            {
                if (_JOB_DefLateralTpl_REF != value)
                {
                    ReportPropertyChanging("JOB_DefLateralTpl_REF");
                    _JOB_DefLateralTpl_REF = value;
                    ReportPropertyChanged("JOB_DefLateralTpl_REF");
                }
            }
        }
        private Guid? _JOB_DefLateralTpl_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefLateralVar_REF
        {
            get { return _JOB_DefLateralVar_REF; }
            set
            {
                if (_JOB_DefLateralVar_REF != value)
                {
                    ReportPropertyChanging("JOB_DefLateralVar_REF");
                    _JOB_DefLateralVar_REF = value;
                    ReportPropertyChanged("JOB_DefLateralVar_REF");
                }
            }
        }
        private Guid? _JOB_DefLateralVar_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefRehabCatalog
        {
            get { return _JOB_DefRehabCatalog; }
            set
            {
                if (_JOB_DefRehabCatalog != value)
                {
                    ReportPropertyChanging("JOB_DefRehabCatalog");
                    _JOB_DefRehabCatalog = value;
                    ReportPropertyChanged("JOB_DefRehabCatalog");
                }
            }
        }
        private string _JOB_DefRehabCatalog;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_DefRehabVariant_REF
        {
            get { return _JOB_DefRehabVariant_REF; }
            set
            {
                if (_JOB_DefRehabVariant_REF != value)
                {
                    ReportPropertyChanging("JOB_DefRehabVariant_REF");
                    _JOB_DefRehabVariant_REF = value;
                    ReportPropertyChanged("JOB_DefRehabVariant_REF");
                }
            }
        }
        private Guid? _JOB_DefRehabVariant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefGridSystem
        {
            get { return _JOB_DefGridSystem; }
            set
            {
                if (_JOB_DefGridSystem != value)
                {
                    ReportPropertyChanging("JOB_DefGridSystem");
                    _JOB_DefGridSystem = value;
                    ReportPropertyChanged("JOB_DefGridSystem");
                }
            }
        }
        private string _JOB_DefGridSystem;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefMediaNaming
        {
            get { return _JOB_DefMediaNaming; }
            set
            {
                if (_JOB_DefMediaNaming != value)
                {
                    ReportPropertyChanging("JOB_DefMediaNaming");
                    _JOB_DefMediaNaming = value;
                    ReportPropertyChanged("JOB_DefMediaNaming");
                }
            }
        }
        private string _JOB_DefMediaNaming;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DefUnit
        {
            get { return _JOB_DefUnit; }
            set
            {
                if (_JOB_DefUnit != value)
                {
                    ReportPropertyChanging("JOB_DefUnit");
                    _JOB_DefUnit = value;
                    ReportPropertyChanged("JOB_DefUnit");
                }
            }
        }
        private string _JOB_DefUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_NodeObsZeroPoint
        {
            get { return _JOB_NodeObsZeroPoint; }
            set
            {
                if (_JOB_NodeObsZeroPoint != value)
                {
                    ReportPropertyChanging("JOB_NodeObsZeroPoint");
                    _JOB_NodeObsZeroPoint = value;
                    ReportPropertyChanged("JOB_NodeObsZeroPoint");
                }
            }
        }
        private int? _JOB_NodeObsZeroPoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_NodeEntryZeroPoint
        {
            get { return _JOB_NodeEntryZeroPoint; }
            set
            {
                if (_JOB_NodeEntryZeroPoint != value)
                {
                    ReportPropertyChanging("JOB_NodeEntryZeroPoint");
                    _JOB_NodeEntryZeroPoint = value;
                    ReportPropertyChanged("JOB_NodeEntryZeroPoint");
                }
            }
        }
        private int? _JOB_NodeEntryZeroPoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_RootPath
        {
            get { return _JOB_RootPath; }
            set
            {
                if (_JOB_RootPath != value)
                {
                    ReportPropertyChanging("JOB_RootPath");
                    _JOB_RootPath = value;
                    ReportPropertyChanged("JOB_RootPath");
                }
            }
        }
        private string _JOB_RootPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JOB_Condition
        {
            get { return _JOB_Condition; }
            set
            {
                if (_JOB_Condition != value)
                {
                    ReportPropertyChanging("JOB_Condition");
                    _JOB_Condition = value;
                    ReportPropertyChanged("JOB_Condition");
                }
            }
        }
        private long? _JOB_Condition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Budget
        {
            get { return _JOB_Budget; }
            set
            {
                if (_JOB_Budget != value)
                {
                    ReportPropertyChanging("JOB_Budget");
                    _JOB_Budget = value;
                    ReportPropertyChanged("JOB_Budget");
                }
            }
        }
        private decimal? _JOB_Budget;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Status
        {
            get { return _JOB_Status; }
            set
            {
                if (_JOB_Status != value)
                {
                    ReportPropertyChanging("JOB_Status");
                    _JOB_Status = value;
                    ReportPropertyChanged("JOB_Status");
                }
            }
        }
        private string _JOB_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Zone_REF
        {
            get { return _JOB_Zone_REF; }
            set
            {
                if (_JOB_Zone_REF != value)
                {
                    ReportPropertyChanging("JOB_Zone_REF");
                    _JOB_Zone_REF = value;
                    ReportPropertyChanged("JOB_Zone_REF");
                }
            }
        }
        private Guid? _JOB_Zone_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Operator_REF
        {
            get { return _JOB_Operator_REF; }
            set
            {
                if (_JOB_Operator_REF != value)
                {
                    ReportPropertyChanging("JOB_Operator_REF");
                    _JOB_Operator_REF = value;
                    ReportPropertyChanged("JOB_Operator_REF");
                }
            }
        }
        private Guid? _JOB_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Equipment_REF
        {
            get { return _JOB_Equipment_REF; }
            set
            {
                if (_JOB_Equipment_REF != value)
                {
                    ReportPropertyChanging("JOB_Equipment_REF");
                    _JOB_Equipment_REF = value;
                    ReportPropertyChanged("JOB_Equipment_REF");
                }
            }
        }
        private Guid? _JOB_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_Camera_REF
        {
            get { return _JOB_Camera_REF; }
            set
            {
                if (_JOB_Camera_REF != value)
                {
                    ReportPropertyChanging("JOB_Camera_REF");
                    _JOB_Camera_REF = value;
                    ReportPropertyChanged("JOB_Camera_REF");
                }
            }
        }
        private Guid? _JOB_Camera_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DisposalNo
        {
            get { return _JOB_DisposalNo; }
            set
            {
                if (_JOB_DisposalNo != value)
                {
                    ReportPropertyChanging("JOB_DisposalNo");
                    _JOB_DisposalNo = value;
                    ReportPropertyChanged("JOB_DisposalNo");
                }
            }
        }
        private string _JOB_DisposalNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_DisposalMemo
        {
            get { return _JOB_DisposalMemo; }
            set
            {
                if (_JOB_DisposalMemo != value)
                {
                    ReportPropertyChanging("JOB_DisposalMemo");
                    _JOB_DisposalMemo = value;
                    ReportPropertyChanged("JOB_DisposalMemo");
                }
            }
        }
        private string _JOB_DisposalMemo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JOB_Invoice
        {
            get { return _JOB_Invoice; }
            set
            {
                if (_JOB_Invoice != value)
                {
                    ReportPropertyChanging("JOB_Invoice");
                    _JOB_Invoice = value;
                    ReportPropertyChanged("JOB_Invoice");
                }
            }
        }
        private long? _JOB_Invoice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_SubscriptionPeriod
        {
            get { return _JOB_SubscriptionPeriod; }
            set
            {
                if (_JOB_SubscriptionPeriod != value)
                {
                    ReportPropertyChanging("JOB_SubscriptionPeriod");
                    _JOB_SubscriptionPeriod = value;
                    ReportPropertyChanged("JOB_SubscriptionPeriod");
                }
            }
        }
        private int? _JOB_SubscriptionPeriod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Demand
        {
            get { return _JOB_Demand; }
            set
            {
                if (_JOB_Demand != value)
                {
                    ReportPropertyChanging("JOB_Demand");
                    _JOB_Demand = value;
                    ReportPropertyChanged("JOB_Demand");
                }
            }
        }
        private string _JOB_Demand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_DemandDate
        {
            get { return _JOB_DemandDate; }
            set
            {
                if (_JOB_DemandDate != value)
                {
                    ReportPropertyChanging("JOB_DemandDate");
                    _JOB_DemandDate = value;
                    ReportPropertyChanged("JOB_DemandDate");
                }
            }
        }
        private DateTime? _JOB_DemandDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Observer
        {
            get { return _JOB_Observer; }
            set
            {
                if (_JOB_Observer != value)
                {
                    ReportPropertyChanging("JOB_Observer");
                    _JOB_Observer = value;
                    ReportPropertyChanged("JOB_Observer");
                }
            }
        }
        private string _JOB_Observer;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_ExecutionDate
        {
            get { return _JOB_ExecutionDate; }
            set
            {
                if (_JOB_ExecutionDate != value)
                {
                    ReportPropertyChanging("JOB_ExecutionDate");
                    _JOB_ExecutionDate = value;
                    ReportPropertyChanged("JOB_ExecutionDate");
                }
            }
        }
        private DateTime? _JOB_ExecutionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_ExecutionTime
        {
            get { return _JOB_ExecutionTime; }
            set
            {
                if (_JOB_ExecutionTime != value)
                {
                    ReportPropertyChanging("JOB_ExecutionTime");
                    _JOB_ExecutionTime = value;
                    ReportPropertyChanged("JOB_ExecutionTime");
                }
            }
        }
        private DateTime? _JOB_ExecutionTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_EndDate
        {
            get { return _JOB_EndDate; }
            set
            {
                if (_JOB_EndDate != value)
                {
                    ReportPropertyChanging("JOB_EndDate");
                    _JOB_EndDate = value;
                    ReportPropertyChanged("JOB_EndDate");
                }
            }
        }
        private DateTime? _JOB_EndDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_EndTime
        {
            get { return _JOB_EndTime; }
            set
            {
                if (_JOB_EndTime != value)
                {
                    ReportPropertyChanging("JOB_EndTime");
                    _JOB_EndTime = value;
                    ReportPropertyChanged("JOB_EndTime");
                }
            }
        }
        private DateTime? _JOB_EndTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_LastExecution
        {
            get { return _JOB_LastExecution; }
            set
            {
                if (_JOB_LastExecution != value)
                {
                    ReportPropertyChanging("JOB_LastExecution");
                    _JOB_LastExecution = value;
                    ReportPropertyChanged("JOB_LastExecution");
                }
            }
        }
        private DateTime? _JOB_LastExecution;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_NextExecution
        {
            get { return _JOB_NextExecution; }
            set
            {
                if (_JOB_NextExecution != value)
                {
                    ReportPropertyChanging("JOB_NextExecution");
                    _JOB_NextExecution = value;
                    ReportPropertyChanged("JOB_NextExecution");
                }
            }
        }
        private DateTime? _JOB_NextExecution;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_YourSign
        {
            get { return _JOB_YourSign; }
            set
            {
                if (_JOB_YourSign != value)
                {
                    ReportPropertyChanging("JOB_YourSign");
                    _JOB_YourSign = value;
                    ReportPropertyChanged("JOB_YourSign");
                }
            }
        }
        private string _JOB_YourSign;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_YourReference
        {
            get { return _JOB_YourReference; }
            set
            {
                if (_JOB_YourReference != value)
                {
                    ReportPropertyChanging("JOB_YourReference");
                    _JOB_YourReference = value;
                    ReportPropertyChanged("JOB_YourReference");
                }
            }
        }
        private string _JOB_YourReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_YourMemo
        {
            get { return _JOB_YourMemo; }
            set
            {
                if (_JOB_YourMemo != value)
                {
                    ReportPropertyChanging("JOB_YourMemo");
                    _JOB_YourMemo = value;
                    ReportPropertyChanged("JOB_YourMemo");
                }
            }
        }
        private string _JOB_YourMemo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_ValidVariant_REF
        {
            get { return _JOB_ValidVariant_REF; }
            set
            {
                if (_JOB_ValidVariant_REF != value)
                {
                    ReportPropertyChanging("JOB_ValidVariant_REF");
                    _JOB_ValidVariant_REF = value;
                    ReportPropertyChanged("JOB_ValidVariant_REF");
                }
            }
        }
        private Guid? _JOB_ValidVariant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_GrossAmount
        {
            get { return _JOB_GrossAmount; }
            set
            {
                if (_JOB_GrossAmount != value)
                {
                    ReportPropertyChanging("JOB_GrossAmount");
                    _JOB_GrossAmount = value;
                    ReportPropertyChanged("JOB_GrossAmount");
                }
            }
        }
        private decimal? _JOB_GrossAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount1Text
        {
            get { return _JOB_Discount1Text; }
            set
            {
                if (_JOB_Discount1Text != value)
                {
                    ReportPropertyChanging("JOB_Discount1Text");
                    _JOB_Discount1Text = value;
                    ReportPropertyChanged("JOB_Discount1Text");
                }
            }
        }
        private string _JOB_Discount1Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount1Code
        {
            get { return _JOB_Discount1Code; }
            set
            {
                if (_JOB_Discount1Code != value)
                {
                    ReportPropertyChanging("JOB_Discount1Code");
                    _JOB_Discount1Code = value;
                    ReportPropertyChanged("JOB_Discount1Code");
                }
            }
        }
        private string _JOB_Discount1Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount1Ref
        {
            get { return _JOB_Discount1Ref; }
            set
            {
                if (_JOB_Discount1Ref != value)
                {
                    ReportPropertyChanging("JOB_Discount1Ref");
                    _JOB_Discount1Ref = value;
                    ReportPropertyChanged("JOB_Discount1Ref");
                }
            }
        }
        private decimal? _JOB_Discount1Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount1Rate
        {
            get { return _JOB_Discount1Rate; }
            set
            {
                if (_JOB_Discount1Rate != value)
                {
                    ReportPropertyChanging("JOB_Discount1Rate");
                    _JOB_Discount1Rate = value;
                    ReportPropertyChanged("JOB_Discount1Rate");
                }
            }
        }
        private decimal? _JOB_Discount1Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount1Amount
        {
            get { return _JOB_Discount1Amount; }
            set
            {
                if (_JOB_Discount1Amount != value)
                {
                    ReportPropertyChanging("JOB_Discount1Amount");
                    _JOB_Discount1Amount = value;
                    ReportPropertyChanged("JOB_Discount1Amount");
                }
            }
        }
        private decimal? _JOB_Discount1Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount2Text
        {
            get { return _JOB_Discount2Text; }
            set
            {
                if (_JOB_Discount2Text != value)
                {
                    ReportPropertyChanging("JOB_Discount2Text");
                    _JOB_Discount2Text = value;
                    ReportPropertyChanged("JOB_Discount2Text");
                }
            }
        }
        private string _JOB_Discount2Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount2Code
        {
            get { return _JOB_Discount2Code; }
            set
            {
                if (_JOB_Discount2Code != value)
                {
                    ReportPropertyChanging("JOB_Discount2Code");
                    _JOB_Discount2Code = value;
                    ReportPropertyChanged("JOB_Discount2Code");
                }
            }
        }
        private string _JOB_Discount2Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount2Ref
        {
            get { return _JOB_Discount2Ref; }
            set
            {
                if (_JOB_Discount2Ref != value)
                {
                    ReportPropertyChanging("JOB_Discount2Ref");
                    _JOB_Discount2Ref = value;
                    ReportPropertyChanged("JOB_Discount2Ref");
                }
            }
        }
        private decimal? _JOB_Discount2Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount2Rate
        {
            get { return _JOB_Discount2Rate; }
            set
            {
                if (_JOB_Discount2Rate != value)
                {
                    ReportPropertyChanging("JOB_Discount2Rate");
                    _JOB_Discount2Rate = value;
                    ReportPropertyChanged("JOB_Discount2Rate");
                }
            }
        }
        private decimal? _JOB_Discount2Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount2Amount
        {
            get { return _JOB_Discount2Amount; }
            set
            {
                if (_JOB_Discount2Amount != value)
                {
                    ReportPropertyChanging("JOB_Discount2Amount");
                    _JOB_Discount2Amount = value;
                    ReportPropertyChanged("JOB_Discount2Amount");
                }
            }
        }
        private decimal? _JOB_Discount2Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount3Text
        {
            get { return _JOB_Discount3Text; }
            set
            {
                if (_JOB_Discount3Text != value)
                {
                    ReportPropertyChanging("JOB_Discount3Text");
                    _JOB_Discount3Text = value;
                    ReportPropertyChanged("JOB_Discount3Text");
                }
            }
        }
        private string _JOB_Discount3Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Discount3Code
        {
            get { return _JOB_Discount3Code; }
            set
            {
                if (_JOB_Discount3Code != value)
                {
                    ReportPropertyChanging("JOB_Discount3Code");
                    _JOB_Discount3Code = value;
                    ReportPropertyChanged("JOB_Discount3Code");
                }
            }
        }
        private string _JOB_Discount3Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount3Ref
        {
            get { return _JOB_Discount3Ref; }
            set
            {
                if (_JOB_Discount3Ref != value)
                {
                    ReportPropertyChanging("JOB_Discount3Ref");
                    _JOB_Discount3Ref = value;
                    ReportPropertyChanged("JOB_Discount3Ref");
                }
            }
        }
        private decimal? _JOB_Discount3Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount3Rate
        {
            get { return _JOB_Discount3Rate; }
            set
            {
                if (_JOB_Discount3Rate != value)
                {
                    ReportPropertyChanging("JOB_Discount3Rate");
                    _JOB_Discount3Rate = value;
                    ReportPropertyChanged("JOB_Discount3Rate");
                }
            }
        }
        private decimal? _JOB_Discount3Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Discount3Amount
        {
            get { return _JOB_Discount3Amount; }
            set
            {
                if (_JOB_Discount3Amount != value)
                {
                    ReportPropertyChanging("JOB_Discount3Amount");
                    _JOB_Discount3Amount = value;
                    ReportPropertyChanged("JOB_Discount3Amount");
                }
            }
        }
        private decimal? _JOB_Discount3Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_VATIncluded
        {
            get { return _JOB_VATIncluded; }
            set
            {
                if (_JOB_VATIncluded != value)
                {
                    ReportPropertyChanging("JOB_VATIncluded");
                    _JOB_VATIncluded = value;
                    ReportPropertyChanged("JOB_VATIncluded");
                }
            }
        }
        private int? _JOB_VATIncluded;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_VATRate
        {
            get { return _JOB_VATRate; }
            set
            {
                if (_JOB_VATRate != value)
                {
                    ReportPropertyChanging("JOB_VATRate");
                    _JOB_VATRate = value;
                    ReportPropertyChanged("JOB_VATRate");
                }
            }
        }
        private decimal? _JOB_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_VATAmount
        {
            get { return _JOB_VATAmount; }
            set
            {
                if (_JOB_VATAmount != value)
                {
                    ReportPropertyChanging("JOB_VATAmount");
                    _JOB_VATAmount = value;
                    ReportPropertyChanged("JOB_VATAmount");
                }
            }
        }
        private decimal? _JOB_VATAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_NetAmount
        {
            get { return _JOB_NetAmount; }
            set
            {
                if (_JOB_NetAmount != value)
                {
                    ReportPropertyChanging("JOB_NetAmount");
                    _JOB_NetAmount = value;
                    ReportPropertyChanged("JOB_NetAmount");
                }
            }
        }
        private decimal? _JOB_NetAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment1Text
        {
            get { return _JOB_TermsOfPayment1Text; }
            set
            {
                if (_JOB_TermsOfPayment1Text != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment1Text");
                    _JOB_TermsOfPayment1Text = value;
                    ReportPropertyChanged("JOB_TermsOfPayment1Text");
                }
            }
        }
        private string _JOB_TermsOfPayment1Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment1Days
        {
            get { return _JOB_TermsOfPayment1Days; }
            set
            {
                if (_JOB_TermsOfPayment1Days != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment1Days");
                    _JOB_TermsOfPayment1Days = value;
                    ReportPropertyChanged("JOB_TermsOfPayment1Days");
                }
            }
        }
        private string _JOB_TermsOfPayment1Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment1Rate
        {
            get { return _JOB_TermsOfPayment1Rate; }
            set
            {
                if (_JOB_TermsOfPayment1Rate != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment1Rate");
                    _JOB_TermsOfPayment1Rate = value;
                    ReportPropertyChanged("JOB_TermsOfPayment1Rate");
                }
            }
        }
        private decimal? _JOB_TermsOfPayment1Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment1Amount
        {
            get { return _JOB_TermsOfPayment1Amount; }
            set
            {
                if (_JOB_TermsOfPayment1Amount != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment1Amount");
                    _JOB_TermsOfPayment1Amount = value;
                    ReportPropertyChanged("JOB_TermsOfPayment1Amount");
                }
            }
        }
        private decimal? _JOB_TermsOfPayment1Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment2Text
        {
            get { return _JOB_TermsOfPayment2Text; }
            set
            {
                if (_JOB_TermsOfPayment2Text != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment2Text");
                    _JOB_TermsOfPayment2Text = value;
                    ReportPropertyChanged("JOB_TermsOfPayment2Text");
                }
            }
        }
        private string _JOB_TermsOfPayment2Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment2Days
        {
            get { return _JOB_TermsOfPayment2Days; }
            set
            {
                if (_JOB_TermsOfPayment2Days != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment2Days");
                    _JOB_TermsOfPayment2Days = value;
                    ReportPropertyChanged("JOB_TermsOfPayment2Days");
                }
            }
        }
        private string _JOB_TermsOfPayment2Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPaymant2Rate
        {
            get { return _JOB_TermsOfPaymant2Rate; }
            set
            {
                if (_JOB_TermsOfPaymant2Rate != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPaymant2Rate");
                    _JOB_TermsOfPaymant2Rate = value;
                    ReportPropertyChanged("JOB_TermsOfPaymant2Rate");
                }
            }
        }
        private decimal? _JOB_TermsOfPaymant2Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment2Amount
        {
            get { return _JOB_TermsOfPayment2Amount; }
            set
            {
                if (_JOB_TermsOfPayment2Amount != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment2Amount");
                    _JOB_TermsOfPayment2Amount = value;
                    ReportPropertyChanged("JOB_TermsOfPayment2Amount");
                }
            }
        }
        private decimal? _JOB_TermsOfPayment2Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment3Text
        {
            get { return _JOB_TermsOfPayment3Text; }
            set
            {
                if (_JOB_TermsOfPayment3Text != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment3Text");
                    _JOB_TermsOfPayment3Text = value;
                    ReportPropertyChanged("JOB_TermsOfPayment3Text");
                }
            }
        }
        private string _JOB_TermsOfPayment3Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_TermsOfPayment3Days
        {
            get { return _JOB_TermsOfPayment3Days; }
            set
            {
                if (_JOB_TermsOfPayment3Days != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment3Days");
                    _JOB_TermsOfPayment3Days = value;
                    ReportPropertyChanged("JOB_TermsOfPayment3Days");
                }
            }
        }
        private string _JOB_TermsOfPayment3Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment3Rate
        {
            get { return _JOB_TermsOfPayment3Rate; }
            set
            {
                if (_JOB_TermsOfPayment3Rate != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment3Rate");
                    _JOB_TermsOfPayment3Rate = value;
                    ReportPropertyChanged("JOB_TermsOfPayment3Rate");
                }
            }
        }
        private decimal? _JOB_TermsOfPayment3Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_TermsOfPayment3Amount
        {
            get { return _JOB_TermsOfPayment3Amount; }
            set
            {
                if (_JOB_TermsOfPayment3Amount != value)
                {
                    ReportPropertyChanging("JOB_TermsOfPayment3Amount");
                    _JOB_TermsOfPayment3Amount = value;
                    ReportPropertyChanged("JOB_TermsOfPayment3Amount");
                }
            }
        }
        private decimal? _JOB_TermsOfPayment3Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_IncomeAccount
        {
            get { return _JOB_IncomeAccount; }
            set
            {
                if (_JOB_IncomeAccount != value)
                {
                    ReportPropertyChanging("JOB_IncomeAccount");
                    _JOB_IncomeAccount = value;
                    ReportPropertyChanged("JOB_IncomeAccount");
                }
            }
        }
        private string _JOB_IncomeAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_CostUnit
        {
            get { return _JOB_CostUnit; }
            set
            {
                if (_JOB_CostUnit != value)
                {
                    ReportPropertyChanging("JOB_CostUnit");
                    _JOB_CostUnit = value;
                    ReportPropertyChanged("JOB_CostUnit");
                }
            }
        }
        private string _JOB_CostUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_AmountPaid
        {
            get { return _JOB_AmountPaid; }
            set
            {
                if (_JOB_AmountPaid != value)
                {
                    ReportPropertyChanging("JOB_AmountPaid");
                    _JOB_AmountPaid = value;
                    ReportPropertyChanged("JOB_AmountPaid");
                }
            }
        }
        private decimal? _JOB_AmountPaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_DatePaid
        {
            get { return _JOB_DatePaid; }
            set
            {
                if (_JOB_DatePaid != value)
                {
                    ReportPropertyChanging("JOB_DatePaid");
                    _JOB_DatePaid = value;
                    ReportPropertyChanged("JOB_DatePaid");
                }
            }
        }
        private DateTime? _JOB_DatePaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_LastInvoiceNumber
        {
            get { return _JOB_LastInvoiceNumber; }
            set
            {
                if (_JOB_LastInvoiceNumber != value)
                {
                    ReportPropertyChanging("JOB_LastInvoiceNumber");
                    _JOB_LastInvoiceNumber = value;
                    ReportPropertyChanged("JOB_LastInvoiceNumber");
                }
            }
        }
        private string _JOB_LastInvoiceNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_Warranty
        {
            get { return _JOB_Warranty; }
            set
            {
                if (_JOB_Warranty != value)
                {
                    ReportPropertyChanging("JOB_Warranty");
                    _JOB_Warranty = value;
                    ReportPropertyChanged("JOB_Warranty");
                }
            }
        }
        private decimal? _JOB_Warranty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_PlanData
        {
            get { return _JOB_PlanData; }
            set
            {
                if (_JOB_PlanData != value)
                {
                    ReportPropertyChanging("JOB_PlanData");
                    _JOB_PlanData = value;
                    ReportPropertyChanged("JOB_PlanData");
                }
            }
        }
        private string _JOB_PlanData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_ProtectionArea
        {
            get { return _JOB_ProtectionArea; }
            set
            {
                if (_JOB_ProtectionArea != value)
                {
                    ReportPropertyChanging("JOB_ProtectionArea");
                    _JOB_ProtectionArea = value;
                    ReportPropertyChanged("JOB_ProtectionArea");
                }
            }
        }
        private string _JOB_ProtectionArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_GroundWater
        {
            get { return _JOB_GroundWater; }
            set
            {
                if (_JOB_GroundWater != value)
                {
                    ReportPropertyChanging("JOB_GroundWater");
                    _JOB_GroundWater = value;
                    ReportPropertyChanged("JOB_GroundWater");
                }
            }
        }
        private string _JOB_GroundWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Memo
        {
            get { return _JOB_Memo; }
            set
            {
                if (_JOB_Memo != value)
                {
                    ReportPropertyChanging("JOB_Memo");
                    _JOB_Memo = value;
                    ReportPropertyChanged("JOB_Memo");
                }
            }
        }
        private string _JOB_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_MapSettings
        {
            get { return _JOB_MapSettings; }
            set
            {
                if (_JOB_MapSettings != value)
                {
                    ReportPropertyChanging("JOB_MapSettings");
                    _JOB_MapSettings = value;
                    ReportPropertyChanged("JOB_MapSettings");
                }
            }
        }
        private string _JOB_MapSettings;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_WorkGroup
        {
            get { return _JOB_WorkGroup; }
            set
            {
                if (_JOB_WorkGroup != value)
                {
                    ReportPropertyChanging("JOB_WorkGroup");
                    _JOB_WorkGroup = value;
                    ReportPropertyChanged("JOB_WorkGroup");
                }
            }
        }
        private string _JOB_WorkGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_GAEBStatus
        {
            get { return _JOB_GAEBStatus; }
            set
            {
                if (_JOB_GAEBStatus != value)
                {
                    ReportPropertyChanging("JOB_GAEBStatus");
                    _JOB_GAEBStatus = value;
                    ReportPropertyChanged("JOB_GAEBStatus");
                }
            }
        }
        private string _JOB_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_MERGEStatus
        {
            get { return _JOB_MERGEStatus; }
            set
            {
                if (_JOB_MERGEStatus != value)
                {
                    ReportPropertyChanging("JOB_MERGEStatus");
                    _JOB_MERGEStatus = value;
                    ReportPropertyChanged("JOB_MERGEStatus");
                }
            }
        }
        private string _JOB_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_WORKStatus
        {
            get { return _JOB_WORKStatus; }
            set
            {
                if (_JOB_WORKStatus != value)
                {
                    ReportPropertyChanging("JOB_WORKStatus");
                    _JOB_WORKStatus = value;
                    ReportPropertyChanged("JOB_WORKStatus");
                }
            }
        }
        private string _JOB_WORKStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Priority
        {
            get { return _JOB_Priority; }
            set
            {
                if (_JOB_Priority != value)
                {
                    ReportPropertyChanging("JOB_Priority");
                    _JOB_Priority = value;
                    ReportPropertyChanged("JOB_Priority");
                }
            }
        }
        private string _JOB_Priority;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JOB_IsPreOrPostJob
        {
            get { return _JOB_IsPreOrPostJob; }
            set
            {
                if (_JOB_IsPreOrPostJob != value)
                {
                    ReportPropertyChanging("JOB_IsPreOrPostJob");
                    _JOB_IsPreOrPostJob = value;
                    ReportPropertyChanged("JOB_IsPreOrPostJob");
                }
            }
        }
        private bool? _JOB_IsPreOrPostJob;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_AddressList
        {
            get { return _JOB_AddressList; }
            set
            {
                if (_JOB_AddressList != value)
                {
                    ReportPropertyChanging("JOB_AddressList");
                    _JOB_AddressList = value;
                    ReportPropertyChanged("JOB_AddressList");
                }
            }
        }
        private string _JOB_AddressList;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Scope
        {
            get { return _JOB_Scope; }
            set
            {
                if (_JOB_Scope != value)
                {
                    ReportPropertyChanging("JOB_Scope");
                    _JOB_Scope = value;
                    ReportPropertyChanged("JOB_Scope");
                }
            }
        }
        private string _JOB_Scope;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Services
        {
            get { return _JOB_Services; }
            set
            {
                if (_JOB_Services != value)
                {
                    ReportPropertyChanging("JOB_Services");
                    _JOB_Services = value;
                    ReportPropertyChanged("JOB_Services");
                }
            }
        }
        private string _JOB_Services;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JOB_PreInspectionCompleted
        {
            get { return _JOB_PreInspectionCompleted; }
            set
            {
                if (_JOB_PreInspectionCompleted != value)
                {
                    ReportPropertyChanging("JOB_PreInspectionCompleted");
                    _JOB_PreInspectionCompleted = value;
                    ReportPropertyChanged("JOB_PreInspectionCompleted");
                }
            }
        }
        private bool? _JOB_PreInspectionCompleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_LastModifiedBy
        {
            get { return _JOB_LastModifiedBy; }
            set
            {
                if (_JOB_LastModifiedBy != value)
                {
                    ReportPropertyChanging("JOB_LastModifiedBy");
                    _JOB_LastModifiedBy = value;
                    ReportPropertyChanged("JOB_LastModifiedBy");
                }
            }
        }
        private string _JOB_LastModifiedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Division
        {
            get { return _JOB_Division; }
            set
            {
                if (_JOB_Division != value)
                {
                    ReportPropertyChanging("JOB_Division");
                    _JOB_Division = value;
                    ReportPropertyChanged("JOB_Division");
                }
            }
        }
        private string _JOB_Division;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Crewclass
        {
            get { return _JOB_Crewclass; }
            set
            {
                if (_JOB_Crewclass != value)
                {
                    ReportPropertyChanging("JOB_Crewclass");
                    _JOB_Crewclass = value;
                    ReportPropertyChanged("JOB_Crewclass");
                }
            }
        }
        private string _JOB_Crewclass;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JOB_PositiveContact
        {
            get { return _JOB_PositiveContact; }
            set
            {
                if (_JOB_PositiveContact != value)
                {
                    ReportPropertyChanging("JOB_PositiveContact");
                    _JOB_PositiveContact = value;
                    ReportPropertyChanged("JOB_PositiveContact");
                }
            }
        }
        private bool? _JOB_PositiveContact;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JOB_HostDir_REF
        {
            get { return _JOB_HostDir_REF; }
            set
            {
                if (_JOB_HostDir_REF != value)
                {
                    ReportPropertyChanging("JOB_HostDir_REF");
                    _JOB_HostDir_REF = value;
                    ReportPropertyChanged("JOB_HostDir_REF");
                }
            }
        }
        private Guid? _JOB_HostDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JOB_Foreign_REF
        {
            get { return _JOB_Foreign_REF; }
            set
            {
                if (_JOB_Foreign_REF != value)
                {
                    ReportPropertyChanging("JOB_Foreign_REF");
                    _JOB_Foreign_REF = value;
                    ReportPropertyChanged("JOB_Foreign_REF");
                }
            }
        }
        private string _JOB_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JOB_SortOrder
        {
            get { return _JOB_SortOrder; }
            set
            {
                if (_JOB_SortOrder != value)
                {
                    ReportPropertyChanging("JOB_SortOrder");
                    _JOB_SortOrder = value;
                    ReportPropertyChanged("JOB_SortOrder");
                }
            }
        }
        private int? _JOB_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JOB_SysData
        {
            get { return _JOB_SysData; }
            set
            {
                if (_JOB_SysData != value)
                {
                    ReportPropertyChanging("JOB_SysData");
                    _JOB_SysData = value;
                    ReportPropertyChanged("JOB_SysData");
                }
            }
        }
        private decimal? _JOB_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_Deleted
        {
            get { return _JOB_Deleted; }
            set
            {
                if (_JOB_Deleted != value)
                {
                    ReportPropertyChanging("JOB_Deleted");
                    _JOB_Deleted = value;
                    ReportPropertyChanged("JOB_Deleted");
                }
            }
        }
        private DateTime? _JOB_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JOB_TimeStamp
        {
            get { return _JOB_TimeStamp; }
            set
            {
                if (_JOB_TimeStamp != value)
                {
                    ReportPropertyChanging("JOB_TimeStamp");
                    _JOB_TimeStamp = value;
                    ReportPropertyChanged("JOB_TimeStamp");
                }
            }
        }
        private DateTime? _JOB_TimeStamp;

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_JOBVAR_JOB", "JOBVAR")]
        public EntityCollection<JOBVAR> JOBVAR
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBVAR>("WCUSERModel.FK_JOBVAR_JOB", "JOBVAR"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBVAR>("WCUSERModel.FK_JOBVAR_JOB", "JOBVAR", value);
                }
            }
        }
    }
}
