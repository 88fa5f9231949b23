// Generated from the JOBGPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBGPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBGPX")]
    [Serializable]
    public partial class JOBGPX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JGPX_PK
        {
            get { return _JGPX_PK; }
            set
            {
                if (_JGPX_PK != value)
                {
                    ReportPropertyChanging("JGPX_PK");
                    _JGPX_PK = value;
                    ReportPropertyChanged("JGPX_PK");
                }
            }
        }
        private Guid _JGPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JGPX_Job_FK
        {
            get { return _JGPX_Job_FK; }
            set
            {
                if (_JGPX_Job_FK != value)
                {
                    ReportPropertyChanging("JGPX_Job_FK");
                    _JGPX_Job_FK = value;
                    ReportPropertyChanged("JGPX_Job_FK");
                }
            }
        }
        private Guid _JGPX_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_WorkGroup
        {
            get { return _JGPX_WorkGroup; }
            set
            {
                if (_JGPX_WorkGroup != value)
                {
                    ReportPropertyChanging("JGPX_WorkGroup");
                    _JGPX_WorkGroup = value;
                    ReportPropertyChanged("JGPX_WorkGroup");
                }
            }
        }
        private string _JGPX_WorkGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_WorkProc
        {
            get { return _JGPX_WorkProc; }
            set
            {
                if (_JGPX_WorkProc != value)
                {
                    ReportPropertyChanging("JGPX_WorkProc");
                    _JGPX_WorkProc = value;
                    ReportPropertyChanged("JGPX_WorkProc");
                }
            }
        }
        private string _JGPX_WorkProc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_Login
        {
            get { return _JGPX_Login; }
            set
            {
                if (_JGPX_Login != value)
                {
                    ReportPropertyChanging("JGPX_Login");
                    _JGPX_Login = value;
                    ReportPropertyChanged("JGPX_Login");
                }
            }
        }
        private string _JGPX_Login;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JGPX_WorkGroup_REF
        {
            get { return _JGPX_WorkGroup_REF; }
            set
            {
                if (_JGPX_WorkGroup_REF != value)
                {
                    ReportPropertyChanging("JGPX_WorkGroup_REF");
                    _JGPX_WorkGroup_REF = value;
                    ReportPropertyChanged("JGPX_WorkGroup_REF");
                }
            }
        }
        private Guid? _JGPX_WorkGroup_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JGPX_WorkProc_REF
        {
            get { return _JGPX_WorkProc_REF; }
            set
            {
                if (_JGPX_WorkProc_REF != value)
                {
                    ReportPropertyChanging("JGPX_WorkProc_REF");
                    _JGPX_WorkProc_REF = value;
                    ReportPropertyChanged("JGPX_WorkProc_REF");
                }
            }
        }
        private Guid? _JGPX_WorkProc_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JGPX_Position_REF
        {
            get { return _JGPX_Position_REF; }
            set
            {
                if (_JGPX_Position_REF != value)
                {
                    ReportPropertyChanging("JGPX_Position_REF");
                    _JGPX_Position_REF = value;
                    ReportPropertyChanged("JGPX_Position_REF");
                }
            }
        }
        private Guid? _JGPX_Position_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JGPX_Report_REF
        {
            get { return _JGPX_Report_REF; }
            set
            {
                if (_JGPX_Report_REF != value)
                {
                    ReportPropertyChanging("JGPX_Report_REF");
                    _JGPX_Report_REF = value;
                    ReportPropertyChanged("JGPX_Report_REF");
                }
            }
        }
        private Guid? _JGPX_Report_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportType
        {
            get { return _JGPX_ExportType; }
            set
            {
                if (_JGPX_ExportType != value)
                {
                    ReportPropertyChanging("JGPX_ExportType");
                    _JGPX_ExportType = value;
                    ReportPropertyChanged("JGPX_ExportType");
                }
            }
        }
        private string _JGPX_ExportType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportHost
        {
            get { return _JGPX_ExportHost; }
            set
            {
                if (_JGPX_ExportHost != value)
                {
                    ReportPropertyChanging("JGPX_ExportHost");
                    _JGPX_ExportHost = value;
                    ReportPropertyChanged("JGPX_ExportHost");
                }
            }
        }
        private string _JGPX_ExportHost;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportFolder
        {
            get { return _JGPX_ExportFolder; }
            set
            {
                if (_JGPX_ExportFolder != value)
                {
                    ReportPropertyChanging("JGPX_ExportFolder");
                    _JGPX_ExportFolder = value;
                    ReportPropertyChanged("JGPX_ExportFolder");
                }
            }
        }
        private string _JGPX_ExportFolder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportUser
        {
            get { return _JGPX_ExportUser; }
            set
            {
                if (_JGPX_ExportUser != value)
                {
                    ReportPropertyChanging("JGPX_ExportUser");
                    _JGPX_ExportUser = value;
                    ReportPropertyChanged("JGPX_ExportUser");
                }
            }
        }
        private string _JGPX_ExportUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportPassword
        {
            get { return _JGPX_ExportPassword; }
            set
            {
                if (_JGPX_ExportPassword != value)
                {
                    ReportPropertyChanging("JGPX_ExportPassword");
                    _JGPX_ExportPassword = value;
                    ReportPropertyChanged("JGPX_ExportPassword");
                }
            }
        }
        private string _JGPX_ExportPassword;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_MessageType
        {
            get { return _JGPX_MessageType; }
            set
            {
                if (_JGPX_MessageType != value)
                {
                    ReportPropertyChanging("JGPX_MessageType");
                    _JGPX_MessageType = value;
                    ReportPropertyChanged("JGPX_MessageType");
                }
            }
        }
        private string _JGPX_MessageType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_MessageReceiver
        {
            get { return _JGPX_MessageReceiver; }
            set
            {
                if (_JGPX_MessageReceiver != value)
                {
                    ReportPropertyChanging("JGPX_MessageReceiver");
                    _JGPX_MessageReceiver = value;
                    ReportPropertyChanged("JGPX_MessageReceiver");
                }
            }
        }
        private string _JGPX_MessageReceiver;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_PlanName
        {
            get { return _JGPX_PlanName; }
            set
            {
                if (_JGPX_PlanName != value)
                {
                    ReportPropertyChanging("JGPX_PlanName");
                    _JGPX_PlanName = value;
                    ReportPropertyChanged("JGPX_PlanName");
                }
            }
        }
        private string _JGPX_PlanName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JGPX_SortOrder
        {
            get { return _JGPX_SortOrder; }
            set
            {
                if (_JGPX_SortOrder != value)
                {
                    ReportPropertyChanging("JGPX_SortOrder");
                    _JGPX_SortOrder = value;
                    ReportPropertyChanged("JGPX_SortOrder");
                }
            }
        }
        private int? _JGPX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JGPX_SysData
        {
            get { return _JGPX_SysData; }
            set
            {
                if (_JGPX_SysData != value)
                {
                    ReportPropertyChanging("JGPX_SysData");
                    _JGPX_SysData = value;
                    ReportPropertyChanged("JGPX_SysData");
                }
            }
        }
        private decimal? _JGPX_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JGPX_Deleted
        {
            get { return _JGPX_Deleted; }
            set
            {
                if (_JGPX_Deleted != value)
                {
                    ReportPropertyChanging("JGPX_Deleted");
                    _JGPX_Deleted = value;
                    ReportPropertyChanged("JGPX_Deleted");
                }
            }
        }
        private DateTime? _JGPX_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JGPX_TimeStamp
        {
            get { return _JGPX_TimeStamp; }
            set
            {
                if (_JGPX_TimeStamp != value)
                {
                    ReportPropertyChanging("JGPX_TimeStamp");
                    _JGPX_TimeStamp = value;
                    ReportPropertyChanged("JGPX_TimeStamp");
                }
            }
        }
        private DateTime? _JGPX_TimeStamp;
    }
}
