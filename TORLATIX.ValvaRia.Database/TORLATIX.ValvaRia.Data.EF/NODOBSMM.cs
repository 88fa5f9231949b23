// Generated from the NODOBSMM table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODOBSMM row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODOBSMM")]
    [Serializable]
    public partial class NODOBSMM : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OMM_PK
        {
            get { return _OMM_PK; }
            set
            {
                if (_OMM_PK != value)
                {
                    ReportPropertyChanging("OMM_PK");
                    _OMM_PK = value;
                    ReportPropertyChanged("OMM_PK");
                }
            }
        }
        private Guid _OMM_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OMM_Observation_FK
        {
            get { return _OMM_Observation_FK; }
            set
            {
                if (_OMM_Observation_FK != value)
                {
                    ReportPropertyChanging("OMM_Observation_FK");
                    _OMM_Observation_FK = value;
                    ReportPropertyChanged("OMM_Observation_FK");
                }
            }
        }
        private Guid _OMM_Observation_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_Type
        {
            get { return _OMM_Type; }
            set
            {
                if (_OMM_Type != value)
                {
                    ReportPropertyChanging("OMM_Type");
                    _OMM_Type = value;
                    ReportPropertyChanged("OMM_Type");
                }
            }
        }
        private string _OMM_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_Key
        {
            get { return _OMM_Key; }
            set
            {
                if (_OMM_Key != value)
                {
                    ReportPropertyChanging("OMM_Key");
                    _OMM_Key = value;
                    ReportPropertyChanged("OMM_Key");
                }
            }
        }
        private string _OMM_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OMM_FileNo
        {
            get { return _OMM_FileNo; }
            set
            {
                if (_OMM_FileNo != value)
                {
                    ReportPropertyChanging("OMM_FileNo");
                    _OMM_FileNo = value;
                    ReportPropertyChanged("OMM_FileNo");
                }
            }
        }
        private int? _OMM_FileNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OMM_HostDir_REF
        {
            get { return _OMM_HostDir_REF; }
            set
            {
                if (_OMM_HostDir_REF != value)
                {
                    ReportPropertyChanging("OMM_HostDir_REF");
                    _OMM_HostDir_REF = value;
                    ReportPropertyChanged("OMM_HostDir_REF");
                }
            }
        }
        private Guid? _OMM_HostDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_Player
        {
            get { return _OMM_Player; }
            set
            {
                if (_OMM_Player != value)
                {
                    ReportPropertyChanging("OMM_Player");
                    _OMM_Player = value;
                    ReportPropertyChanged("OMM_Player");
                }
            }
        }
        private string _OMM_Player;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_FilePath
        {
            get { return _OMM_FilePath; }
            set
            {
                if (_OMM_FilePath != value)
                {
                    ReportPropertyChanging("OMM_FilePath");
                    _OMM_FilePath = value;
                    ReportPropertyChanged("OMM_FilePath");
                }
            }
        }
        private string _OMM_FilePath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_FileName
        {
            get { return _OMM_FileName; }
            set
            {
                if (_OMM_FileName != value)
                {
                    ReportPropertyChanging("OMM_FileName");
                    _OMM_FileName = value;
                    ReportPropertyChanged("OMM_FileName");
                }
            }
        }
        private string _OMM_FileName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_FileType
        {
            get { return _OMM_FileType; }
            set
            {
                if (_OMM_FileType != value)
                {
                    ReportPropertyChanging("OMM_FileType");
                    _OMM_FileType = value;
                    ReportPropertyChanged("OMM_FileType");
                }
            }
        }
        private string _OMM_FileType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OMM_CreationDate
        {
            get { return _OMM_CreationDate; }
            set
            {
                if (_OMM_CreationDate != value)
                {
                    ReportPropertyChanging("OMM_CreationDate");
                    _OMM_CreationDate = value;
                    ReportPropertyChanged("OMM_CreationDate");
                }
            }
        }
        private DateTime? _OMM_CreationDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_TargetDisk
        {
            get { return _OMM_TargetDisk; }
            set
            {
                if (_OMM_TargetDisk != value)
                {
                    ReportPropertyChanging("OMM_TargetDisk");
                    _OMM_TargetDisk = value;
                    ReportPropertyChanged("OMM_TargetDisk");
                }
            }
        }
        private string _OMM_TargetDisk;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_TargetName
        {
            get { return _OMM_TargetName; }
            set
            {
                if (_OMM_TargetName != value)
                {
                    ReportPropertyChanging("OMM_TargetName");
                    _OMM_TargetName = value;
                    ReportPropertyChanged("OMM_TargetName");
                }
            }
        }
        private string _OMM_TargetName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_ID
        {
            get { return _OMM_ID; }
            set
            {
                if (_OMM_ID != value)
                {
                    ReportPropertyChanging("OMM_ID");
                    _OMM_ID = value;
                    ReportPropertyChanged("OMM_ID");
                }
            }
        }
        private string _OMM_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OMM_SortOrder
        {
            get { return _OMM_SortOrder; }
            set
            {
                if (_OMM_SortOrder != value)
                {
                    ReportPropertyChanging("OMM_SortOrder");
                    _OMM_SortOrder = value;
                    ReportPropertyChanged("OMM_SortOrder");
                }
            }
        }
        private int? _OMM_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OMM_SysData
        {
            get { return _OMM_SysData; }
            set
            {
                if (_OMM_SysData != value)
                {
                    ReportPropertyChanging("OMM_SysData");
                    _OMM_SysData = value;
                    ReportPropertyChanged("OMM_SysData");
                }
            }
        }
        private decimal? _OMM_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OMM_Deleted
        {
            get { return _OMM_Deleted; }
            set
            {
                if (_OMM_Deleted != value)
                {
                    ReportPropertyChanging("OMM_Deleted");
                    _OMM_Deleted = value;
                    ReportPropertyChanged("OMM_Deleted");
                }
            }
        }
        private DateTime? _OMM_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OMM_TimeStamp
        {
            get { return _OMM_TimeStamp; }
            set
            {
                if (_OMM_TimeStamp != value)
                {
                    ReportPropertyChanging("OMM_TimeStamp");
                    _OMM_TimeStamp = value;
                    ReportPropertyChanged("OMM_TimeStamp");
                }
            }
        }
        private DateTime? _OMM_TimeStamp;

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODOBSMM_NODOBS", "NODOBS")]
        public NODOBS NODOBS
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODOBS>("WCUSERModel.FK_NODOBSMM_NODOBS", "NODOBS").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODOBS>("WCUSERModel.FK_NODOBSMM_NODOBS", "NODOBS").Value = value; }
        }

        public EntityReference<NODOBS> NODOBSReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODOBS>("WCUSERModel.FK_NODOBSMM_NODOBS", "NODOBS"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODOBS>("WCUSERModel.FK_NODOBSMM_NODOBS", "NODOBS", value);
                }
            }
        }
    }
}
