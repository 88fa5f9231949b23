// Generated from the WGWPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WGWPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WGWPX")]
    [Serializable]
    public partial class WGWPX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WWX_PK
        {
            get { return _WWX_PK; }
            set
            {
                if (_WWX_PK != value)
                {
                    ReportPropertyChanging("WWX_PK");
                    _WWX_PK = value;
                    ReportPropertyChanged("WWX_PK");
                }
            }
        }
        private Guid _WWX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_WorkGroup
        {
            get { return _WWX_WorkGroup; }
            set
            {
                if (_WWX_WorkGroup != value)
                {
                    ReportPropertyChanging("WWX_WorkGroup");
                    _WWX_WorkGroup = value;
                    ReportPropertyChanged("WWX_WorkGroup");
                }
            }
        }
        private string _WWX_WorkGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_WorkProc
        {
            get { return _WWX_WorkProc; }
            set
            {
                if (_WWX_WorkProc != value)
                {
                    ReportPropertyChanging("WWX_WorkProc");
                    _WWX_WorkProc = value;
                    ReportPropertyChanged("WWX_WorkProc");
                }
            }
        }
        private string _WWX_WorkProc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_Login
        {
            get { return _WWX_Login; }
            set
            {
                if (_WWX_Login != value)
                {
                    ReportPropertyChanging("WWX_Login");
                    _WWX_Login = value;
                    ReportPropertyChanged("WWX_Login");
                }
            }
        }
        private string _WWX_Login;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WWX_WorkGroup_REF
        {
            get { return _WWX_WorkGroup_REF; }
            set
            {
                if (_WWX_WorkGroup_REF != value)
                {
                    ReportPropertyChanging("WWX_WorkGroup_REF");
                    _WWX_WorkGroup_REF = value;
                    ReportPropertyChanged("WWX_WorkGroup_REF");
                }
            }
        }
        private Guid? _WWX_WorkGroup_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WWX_WorkProc_REF
        {
            get { return _WWX_WorkProc_REF; }
            set
            {
                if (_WWX_WorkProc_REF != value)
                {
                    ReportPropertyChanging("WWX_WorkProc_REF");
                    _WWX_WorkProc_REF = value;
                    ReportPropertyChanged("WWX_WorkProc_REF");
                }
            }
        }
        private Guid? _WWX_WorkProc_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportType
        {
            get { return _WWX_ExportType; }
            set
            {
                if (_WWX_ExportType != value)
                {
                    ReportPropertyChanging("WWX_ExportType");
                    _WWX_ExportType = value;
                    ReportPropertyChanged("WWX_ExportType");
                }
            }
        }
        private string _WWX_ExportType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportHost
        {
            get { return _WWX_ExportHost; }
            set
            {
                if (_WWX_ExportHost != value)
                {
                    ReportPropertyChanging("WWX_ExportHost");
                    _WWX_ExportHost = value;
                    ReportPropertyChanged("WWX_ExportHost");
                }
            }
        }
        private string _WWX_ExportHost;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportFolder
        {
            get { return _WWX_ExportFolder; }
            set
            {
                if (_WWX_ExportFolder != value)
                {
                    ReportPropertyChanging("WWX_ExportFolder");
                    _WWX_ExportFolder = value;
                    ReportPropertyChanged("WWX_ExportFolder");
                }
            }
        }
        private string _WWX_ExportFolder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportUser
        {
            get { return _WWX_ExportUser; }
            set
            {
                if (_WWX_ExportUser != value)
                {
                    ReportPropertyChanging("WWX_ExportUser");
                    _WWX_ExportUser = value;
                    ReportPropertyChanged("WWX_ExportUser");
                }
            }
        }
        private string _WWX_ExportUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportPassword
        {
            get { return _WWX_ExportPassword; }
            set
            {
                if (_WWX_ExportPassword != value)
                {
                    ReportPropertyChanging("WWX_ExportPassword");
                    _WWX_ExportPassword = value;
                    ReportPropertyChanged("WWX_ExportPassword");
                }
            }
        }
        private string _WWX_ExportPassword;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_MessageType
        {
            get { return _WWX_MessageType; }
            set
            {
                if (_WWX_MessageType != value)
                {
                    ReportPropertyChanging("WWX_MessageType");
                    _WWX_MessageType = value;
                    ReportPropertyChanged("WWX_MessageType");
                }
            }
        }
        private string _WWX_MessageType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_MessageReceiver
        {
            get { return _WWX_MessageReceiver; }
            set
            {
                if (_WWX_MessageReceiver != value)
                {
                    ReportPropertyChanging("WWX_MessageReceiver");
                    _WWX_MessageReceiver = value;
                    ReportPropertyChanged("WWX_MessageReceiver");
                }
            }
        }
        private string _WWX_MessageReceiver;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_PlanName
        {
            get { return _WWX_PlanName; }
            set
            {
                if (_WWX_PlanName != value)
                {
                    ReportPropertyChanging("WWX_PlanName");
                    _WWX_PlanName = value;
                    ReportPropertyChanged("WWX_PlanName");
                }
            }
        }
        private string _WWX_PlanName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WWX_SortOrder
        {
            get { return _WWX_SortOrder; }
            set
            {
                if (_WWX_SortOrder != value)
                {
                    ReportPropertyChanging("WWX_SortOrder");
                    _WWX_SortOrder = value;
                    ReportPropertyChanged("WWX_SortOrder");
                }
            }
        }
        private int? _WWX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? WWX_SysData
        {
            get { return _WWX_SysData; }
            set
            {
                if (_WWX_SysData != value)
                {
                    ReportPropertyChanging("WWX_SysData");
                    _WWX_SysData = value;
                    ReportPropertyChanged("WWX_SysData");
                }
            }
        }
        private decimal? _WWX_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WWX_Deleted
        {
            get { return _WWX_Deleted; }
            set
            {
                if (_WWX_Deleted != value)
                {
                    ReportPropertyChanging("WWX_Deleted");
                    _WWX_Deleted = value;
                    ReportPropertyChanged("WWX_Deleted");
                }
            }
        }
        private DateTime? _WWX_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WWX_TimeStamp
        {
            get { return _WWX_TimeStamp; }
            set
            {
                if (_WWX_TimeStamp != value)
                {
                    ReportPropertyChanging("WWX_TimeStamp");
                    _WWX_TimeStamp = value;
                    ReportPropertyChanged("WWX_TimeStamp");
                }
            }
        }
        private DateTime? _WWX_TimeStamp;
    }
}
