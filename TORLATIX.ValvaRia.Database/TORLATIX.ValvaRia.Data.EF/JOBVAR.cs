// Generated from the JOBVAR table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBVAR row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBVAR")]
    [Serializable]
    public partial class JOBVAR : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JV_PK
        {
            get { return _JV_PK; }
            set
            {
                if (_JV_PK != value)
                {
                    ReportPropertyChanging("JV_PK");
                    _JV_PK = value;
                    ReportPropertyChanged("JV_PK");
                }
            }
        }
        private Guid _JV_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JV_Job_FK
        {
            get { return _JV_Job_FK; }
            set
            {
                if (_JV_Job_FK != value)
                {
                    ReportPropertyChanging("JV_Job_FK");
                    _JV_Job_FK = value;
                    ReportPropertyChanged("JV_Job_FK");
                }
            }
        }
        private Guid? _JV_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Key
        {
            get { return _JV_Key; }
            set
            {
                if (_JV_Key != value)
                {
                    ReportPropertyChanging("JV_Key");
                    _JV_Key = value;
                    ReportPropertyChanged("JV_Key");
                }
            }
        }
        private string _JV_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Type
        {
            get { return _JV_Type; }
            set
            {
                if (_JV_Type != value)
                {
                    ReportPropertyChanging("JV_Type");
                    _JV_Type = value;
                    ReportPropertyChanged("JV_Type");
                }
            }
        }
        private string _JV_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Number
        {
            get { return _JV_Number; }
            set
            {
                if (_JV_Number != value)
                {
                    ReportPropertyChanging("JV_Number");
                    _JV_Number = value;
                    ReportPropertyChanged("JV_Number");
                }
            }
        }
        private string _JV_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Description
        {
            get { return _JV_Description; }
            set
            {
                if (_JV_Description != value)
                {
                    ReportPropertyChanging("JV_Description");
                    _JV_Description = value;
                    ReportPropertyChanged("JV_Description");
                }
            }
        }
        private string _JV_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JV_Date
        {
            get { return _JV_Date; }
            set
            {
                if (_JV_Date != value)
                {
                    ReportPropertyChanging("JV_Date");
                    _JV_Date = value;
                    ReportPropertyChanged("JV_Date");
                }
            }
        }
        private DateTime? _JV_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JV_Budget
        {
            get { return _JV_Budget; }
            set
            {
                if (_JV_Budget != value)
                {
                    ReportPropertyChanging("JV_Budget");
                    _JV_Budget = value;
                    ReportPropertyChanged("JV_Budget");
                }
            }
        }
        private decimal? _JV_Budget;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JV_Cost
        {
            get { return _JV_Cost; }
            set
            {
                if (_JV_Cost != value)
                {
                    ReportPropertyChanging("JV_Cost");
                    _JV_Cost = value;
                    ReportPropertyChanged("JV_Cost");
                }
            }
        }
        private decimal? _JV_Cost;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Status
        {
            get { return _JV_Status; }
            set
            {
                if (_JV_Status != value)
                {
                    ReportPropertyChanging("JV_Status");
                    _JV_Status = value;
                    ReportPropertyChanged("JV_Status");
                }
            }
        }
        private string _JV_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JV_Approved
        {
            get { return _JV_Approved; }
            set
            {
                if (_JV_Approved != value)
                {
                    ReportPropertyChanging("JV_Approved");
                    _JV_Approved = value;
                    ReportPropertyChanged("JV_Approved");
                }
            }
        }
        private bool? _JV_Approved;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_EnteredBy
        {
            get { return _JV_EnteredBy; }
            set
            {
                if (_JV_EnteredBy != value)
                {
                    ReportPropertyChanging("JV_EnteredBy");
                    _JV_EnteredBy = value;
                    ReportPropertyChanged("JV_EnteredBy");
                }
            }
        }
        private string _JV_EnteredBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Responsible
        {
            get { return _JV_Responsible; }
            set
            {
                if (_JV_Responsible != value)
                {
                    ReportPropertyChanging("JV_Responsible");
                    _JV_Responsible = value;
                    ReportPropertyChanged("JV_Responsible");
                }
            }
        }
        private string _JV_Responsible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JV_DateRevised
        {
            get { return _JV_DateRevised; }
            set
            {
                if (_JV_DateRevised != value)
                {
                    ReportPropertyChanging("JV_DateRevised");
                    _JV_DateRevised = value;
                    ReportPropertyChanged("JV_DateRevised");
                }
            }
        }
        private DateTime? _JV_DateRevised;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RevisedBy
        {
            get { return _JV_RevisedBy; }
            set
            {
                if (_JV_RevisedBy != value)
                {
                    ReportPropertyChanging("JV_RevisedBy");
                    _JV_RevisedBy = value;
                    ReportPropertyChanged("JV_RevisedBy");
                }
            }
        }
        private string _JV_RevisedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Reference
        {
            get { return _JV_Reference; }
            set
            {
                if (_JV_Reference != value)
                {
                    ReportPropertyChanging("JV_Reference");
                    _JV_Reference = value;
                    ReportPropertyChanged("JV_Reference");
                }
            }
        }
        private string _JV_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JV_RenStaticLoadCapacity
        {
            get { return _JV_RenStaticLoadCapacity; }
            set
            {
                if (_JV_RenStaticLoadCapacity != value)
                {
                    ReportPropertyChanging("JV_RenStaticLoadCapacity");
                    _JV_RenStaticLoadCapacity = value;
                    ReportPropertyChanged("JV_RenStaticLoadCapacity");
                }
            }
        }
        private bool? _JV_RenStaticLoadCapacity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JV_RenBallastSituation
        {
            get { return _JV_RenBallastSituation; }
            set
            {
                if (_JV_RenBallastSituation != value)
                {
                    ReportPropertyChanging("JV_RenBallastSituation");
                    _JV_RenBallastSituation = value;
                    ReportPropertyChanged("JV_RenBallastSituation");
                }
            }
        }
        private bool? _JV_RenBallastSituation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RenUsefulLife
        {
            get { return _JV_RenUsefulLife; }
            set
            {
                if (_JV_RenUsefulLife != value)
                {
                    ReportPropertyChanging("JV_RenUsefulLife");
                    _JV_RenUsefulLife = value;
                    ReportPropertyChanged("JV_RenUsefulLife");
                }
            }
        }
        private string _JV_RenUsefulLife;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_SufficientBallast
        {
            get { return _JV_SufficientBallast; }
            set
            {
                if (_JV_SufficientBallast != value)
                {
                    ReportPropertyChanging("JV_SufficientBallast");
                    _JV_SufficientBallast = value;
                    ReportPropertyChanged("JV_SufficientBallast");
                }
            }
        }
        private string _JV_SufficientBallast;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_GroundwaterLowering
        {
            get { return _JV_GroundwaterLowering; }
            set
            {
                if (_JV_GroundwaterLowering != value)
                {
                    ReportPropertyChanging("JV_GroundwaterLowering");
                    _JV_GroundwaterLowering = value;
                    ReportPropertyChanged("JV_GroundwaterLowering");
                }
            }
        }
        private string _JV_GroundwaterLowering;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_BayAvailable
        {
            get { return _JV_BayAvailable; }
            set
            {
                if (_JV_BayAvailable != value)
                {
                    ReportPropertyChanging("JV_BayAvailable");
                    _JV_BayAvailable = value;
                    ReportPropertyChanged("JV_BayAvailable");
                }
            }
        }
        private string _JV_BayAvailable;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_ExcavationNeeded
        {
            get { return _JV_ExcavationNeeded; }
            set
            {
                if (_JV_ExcavationNeeded != value)
                {
                    ReportPropertyChanging("JV_ExcavationNeeded");
                    _JV_ExcavationNeeded = value;
                    ReportPropertyChanged("JV_ExcavationNeeded");
                }
            }
        }
        private string _JV_ExcavationNeeded;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_SpaceRequirement
        {
            get { return _JV_SpaceRequirement; }
            set
            {
                if (_JV_SpaceRequirement != value)
                {
                    ReportPropertyChanging("JV_SpaceRequirement");
                    _JV_SpaceRequirement = value;
                    ReportPropertyChanged("JV_SpaceRequirement");
                }
            }
        }
        private string _JV_SpaceRequirement;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_WorkingSection
        {
            get { return _JV_WorkingSection; }
            set
            {
                if (_JV_WorkingSection != value)
                {
                    ReportPropertyChanging("JV_WorkingSection");
                    _JV_WorkingSection = value;
                    ReportPropertyChanged("JV_WorkingSection");
                }
            }
        }
        private string _JV_WorkingSection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RenewInletConn
        {
            get { return _JV_RenewInletConn; }
            set
            {
                if (_JV_RenewInletConn != value)
                {
                    ReportPropertyChanging("JV_RenewInletConn");
                    _JV_RenewInletConn = value;
                    ReportPropertyChanged("JV_RenewInletConn");
                }
            }
        }
        private string _JV_RenewInletConn;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_CrossSectionReduce
        {
            get { return _JV_CrossSectionReduce; }
            set
            {
                if (_JV_CrossSectionReduce != value)
                {
                    ReportPropertyChanging("JV_CrossSectionReduce");
                    _JV_CrossSectionReduce = value;
                    ReportPropertyChanged("JV_CrossSectionReduce");
                }
            }
        }
        private string _JV_CrossSectionReduce;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_EnvironCompatible
        {
            get { return _JV_EnvironCompatible; }
            set
            {
                if (_JV_EnvironCompatible != value)
                {
                    ReportPropertyChanging("JV_EnvironCompatible");
                    _JV_EnvironCompatible = value;
                    ReportPropertyChanged("JV_EnvironCompatible");
                }
            }
        }
        private string _JV_EnvironCompatible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_NoiseAndDust
        {
            get { return _JV_NoiseAndDust; }
            set
            {
                if (_JV_NoiseAndDust != value)
                {
                    ReportPropertyChanging("JV_NoiseAndDust");
                    _JV_NoiseAndDust = value;
                    ReportPropertyChanged("JV_NoiseAndDust");
                }
            }
        }
        private string _JV_NoiseAndDust;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Vibrations
        {
            get { return _JV_Vibrations; }
            set
            {
                if (_JV_Vibrations != value)
                {
                    ReportPropertyChanging("JV_Vibrations");
                    _JV_Vibrations = value;
                    ReportPropertyChanged("JV_Vibrations");
                }
            }
        }
        private string _JV_Vibrations;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_PermitsNeeded
        {
            get { return _JV_PermitsNeeded; }
            set
            {
                if (_JV_PermitsNeeded != value)
                {
                    ReportPropertyChanging("JV_PermitsNeeded");
                    _JV_PermitsNeeded = value;
                    ReportPropertyChanged("JV_PermitsNeeded");
                }
            }
        }
        private string _JV_PermitsNeeded;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_ProfileCalibration
        {
            get { return _JV_ProfileCalibration; }
            set
            {
                if (_JV_ProfileCalibration != value)
                {
                    ReportPropertyChanging("JV_ProfileCalibration");
                    _JV_ProfileCalibration = value;
                    ReportPropertyChanged("JV_ProfileCalibration");
                }
            }
        }
        private string _JV_ProfileCalibration;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_StaticDimensioning
        {
            get { return _JV_StaticDimensioning; }
            set
            {
                if (_JV_StaticDimensioning != value)
                {
                    ReportPropertyChanging("JV_StaticDimensioning");
                    _JV_StaticDimensioning = value;
                    ReportPropertyChanged("JV_StaticDimensioning");
                }
            }
        }
        private string _JV_StaticDimensioning;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Cleaning
        {
            get { return _JV_Cleaning; }
            set
            {
                if (_JV_Cleaning != value)
                {
                    ReportPropertyChanging("JV_Cleaning");
                    _JV_Cleaning = value;
                    ReportPropertyChanged("JV_Cleaning");
                }
            }
        }
        private string _JV_Cleaning;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RemoveObstacles
        {
            get { return _JV_RemoveObstacles; }
            set
            {
                if (_JV_RemoveObstacles != value)
                {
                    ReportPropertyChanging("JV_RemoveObstacles");
                    _JV_RemoveObstacles = value;
                    ReportPropertyChanged("JV_RemoveObstacles");
                }
            }
        }
        private string _JV_RemoveObstacles;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_BackfillHollowSpace
        {
            get { return _JV_BackfillHollowSpace; }
            set
            {
                if (_JV_BackfillHollowSpace != value)
                {
                    ReportPropertyChanging("JV_BackfillHollowSpace");
                    _JV_BackfillHollowSpace = value;
                    ReportPropertyChanged("JV_BackfillHollowSpace");
                }
            }
        }
        private string _JV_BackfillHollowSpace;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_RemoveAdherent
        {
            get { return _JV_RemoveAdherent; }
            set
            {
                if (_JV_RemoveAdherent != value)
                {
                    ReportPropertyChanging("JV_RemoveAdherent");
                    _JV_RemoveAdherent = value;
                    ReportPropertyChanged("JV_RemoveAdherent");
                }
            }
        }
        private string _JV_RemoveAdherent;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_DrainSystem
        {
            get { return _JV_DrainSystem; }
            set
            {
                if (_JV_DrainSystem != value)
                {
                    ReportPropertyChanging("JV_DrainSystem");
                    _JV_DrainSystem = value;
                    ReportPropertyChanged("JV_DrainSystem");
                }
            }
        }
        private string _JV_DrainSystem;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_Accessible
        {
            get { return _JV_Accessible; }
            set
            {
                if (_JV_Accessible != value)
                {
                    ReportPropertyChanging("JV_Accessible");
                    _JV_Accessible = value;
                    ReportPropertyChanged("JV_Accessible");
                }
            }
        }
        private string _JV_Accessible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_FinalInspection
        {
            get { return _JV_FinalInspection; }
            set
            {
                if (_JV_FinalInspection != value)
                {
                    ReportPropertyChanging("JV_FinalInspection");
                    _JV_FinalInspection = value;
                    ReportPropertyChanged("JV_FinalInspection");
                }
            }
        }
        private string _JV_FinalInspection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JV_Control
        {
            get { return _JV_Control; }
            set
            {
                if (_JV_Control != value)
                {
                    ReportPropertyChanging("JV_Control");
                    _JV_Control = value;
                    ReportPropertyChanged("JV_Control");
                }
            }
        }
        private long? _JV_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_GAEBStandard
        {
            get { return _JV_GAEBStandard; }
            set
            {
                if (_JV_GAEBStandard != value)
                {
                    ReportPropertyChanging("JV_GAEBStandard");
                    _JV_GAEBStandard = value;
                    ReportPropertyChanged("JV_GAEBStandard");
                }
            }
        }
        private string _JV_GAEBStandard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_WorkProcess
        {
            get { return _JV_WorkProcess; }
            set
            {
                if (_JV_WorkProcess != value)
                {
                    ReportPropertyChanging("JV_WorkProcess");
                    _JV_WorkProcess = value;
                    ReportPropertyChanged("JV_WorkProcess");
                }
            }
        }
        private string _JV_WorkProcess;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_GAEBStatus
        {
            get { return _JV_GAEBStatus; }
            set
            {
                if (_JV_GAEBStatus != value)
                {
                    ReportPropertyChanging("JV_GAEBStatus");
                    _JV_GAEBStatus = value;
                    ReportPropertyChanged("JV_GAEBStatus");
                }
            }
        }
        private string _JV_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_MERGEStatus
        {
            get { return _JV_MERGEStatus; }
            set
            {
                if (_JV_MERGEStatus != value)
                {
                    ReportPropertyChanging("JV_MERGEStatus");
                    _JV_MERGEStatus = value;
                    ReportPropertyChanged("JV_MERGEStatus");
                }
            }
        }
        private string _JV_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JV_WORKStatus
        {
            get { return _JV_WORKStatus; }
            set
            {
                if (_JV_WORKStatus != value)
                {
                    ReportPropertyChanging("JV_WORKStatus");
                    _JV_WORKStatus = value;
                    ReportPropertyChanged("JV_WORKStatus");
                }
            }
        }
        private string _JV_WORKStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JV_SortOrder
        {
            get { return _JV_SortOrder; }
            set
            {
                if (_JV_SortOrder != value)
                {
                    ReportPropertyChanging("JV_SortOrder");
                    _JV_SortOrder = value;
                    ReportPropertyChanged("JV_SortOrder");
                }
            }
        }
        private int? _JV_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JV_SysData
        {
            get { return _JV_SysData; }
            set
            {
                if (_JV_SysData != value)
                {
                    ReportPropertyChanging("JV_SysData");
                    _JV_SysData = value;
                    ReportPropertyChanged("JV_SysData");
                }
            }
        }
        private decimal? _JV_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JV_Deleted
        {
            get { return _JV_Deleted; }
            set
            {
                if (_JV_Deleted != value)
                {
                    ReportPropertyChanging("JV_Deleted");
                    _JV_Deleted = value;
                    ReportPropertyChanged("JV_Deleted");
                }
            }
        }
        private DateTime? _JV_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JV_TimeStamp
        {
            get { return _JV_TimeStamp; }
            set
            {
                if (_JV_TimeStamp != value)
                {
                    ReportPropertyChanging("JV_TimeStamp");
                    _JV_TimeStamp = value;
                    ReportPropertyChanged("JV_TimeStamp");
                }
            }
        }
        private DateTime? _JV_TimeStamp;

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_JOBVAR_JOB", "JOB")]
        public JOB JOB
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB").Value = value; }
        }

        public EntityReference<JOB> JOBReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBVAR_JOB", "JOB", value);
                }
            }
        }
    }
}
