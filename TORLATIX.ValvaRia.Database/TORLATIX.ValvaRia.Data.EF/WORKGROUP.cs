// Generated from the WORKGROUP table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WORKGROUP row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WORKGROUP")]
    [Serializable]
    public partial class WORKGROUP : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WG_PK
        {
            get { return _WG_PK; }
            set
            {
                if (_WG_PK != value)
                {
                    ReportPropertyChanging("WG_PK");
                    _WG_PK = value;
                    ReportPropertyChanged("WG_PK");
                }
            }
        }
        private Guid _WG_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Key
        {
            get { return _WG_Key; }
            set
            {
                if (_WG_Key != value)
                {
                    ReportPropertyChanging("WG_Key");
                    _WG_Key = value;
                    ReportPropertyChanged("WG_Key");
                }
            }
        }
        private string _WG_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Type
        {
            get { return _WG_Type; }
            set
            {
                if (_WG_Type != value)
                {
                    ReportPropertyChanging("WG_Type");
                    _WG_Type = value;
                    ReportPropertyChanged("WG_Type");
                }
            }
        }
        private string _WG_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Number
        {
            get { return _WG_Number; }
            set
            {
                if (_WG_Number != value)
                {
                    ReportPropertyChanging("WG_Number");
                    _WG_Number = value;
                    ReportPropertyChanged("WG_Number");
                }
            }
        }
        private string _WG_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Responsibe
        {
            get { return _WG_Responsibe; }
            set
            {
                if (_WG_Responsibe != value)
                {
                    ReportPropertyChanging("WG_Responsibe");
                    _WG_Responsibe = value;
                    ReportPropertyChanged("WG_Responsibe");
                }
            }
        }
        private string _WG_Responsibe;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Description
        {
            get { return _WG_Description; }
            set
            {
                if (_WG_Description != value)
                {
                    ReportPropertyChanging("WG_Description");
                    _WG_Description = value;
                    ReportPropertyChanged("WG_Description");
                }
            }
        }
        private string _WG_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WG_NoOfOperators
        {
            get { return _WG_NoOfOperators; }
            set
            {
                if (_WG_NoOfOperators != value)
                {
                    ReportPropertyChanging("WG_NoOfOperators");
                    _WG_NoOfOperators = value;
                    ReportPropertyChanged("WG_NoOfOperators");
                }
            }
        }
        private int? _WG_NoOfOperators;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WG_NoOfEquipments
        {
            get { return _WG_NoOfEquipments; }
            set
            {
                if (_WG_NoOfEquipments != value)
                {
                    ReportPropertyChanging("WG_NoOfEquipments");
                    _WG_NoOfEquipments = value;
                    ReportPropertyChanged("WG_NoOfEquipments");
                }
            }
        }
        private int? _WG_NoOfEquipments;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WG_Equipment_REF
        {
            get { return _WG_Equipment_REF; }
            set
            {
                if (_WG_Equipment_REF != value)
                {
                    ReportPropertyChanging("WG_Equipment_REF");
                    _WG_Equipment_REF = value;
                    ReportPropertyChanged("WG_Equipment_REF");
                }
            }
        }
        private Guid? _WG_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WG_Operator_REF
        {
            get { return _WG_Operator_REF; }
            set
            {
                if (_WG_Operator_REF != value)
                {
                    ReportPropertyChanging("WG_Operator_REF");
                    _WG_Operator_REF = value;
                    ReportPropertyChanged("WG_Operator_REF");
                }
            }
        }
        private Guid? _WG_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportType
        {
            get { return _WG_ExportType; }
            set
            {
                if (_WG_ExportType != value)
                {
                    ReportPropertyChanging("WG_ExportType");
                    _WG_ExportType = value;
                    ReportPropertyChanged("WG_ExportType");
                }
            }
        }
        private string _WG_ExportType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportHost
        {
            get { return _WG_ExportHost; }
            set
            {
                if (_WG_ExportHost != value)
                {
                    ReportPropertyChanging("WG_ExportHost");
                    _WG_ExportHost = value;
                    ReportPropertyChanged("WG_ExportHost");
                }
            }
        }
        private string _WG_ExportHost;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportFolder
        {
            get { return _WG_ExportFolder; }
            set
            {
                if (_WG_ExportFolder != value)
                {
                    ReportPropertyChanging("WG_ExportFolder");
                    _WG_ExportFolder = value;
                    ReportPropertyChanged("WG_ExportFolder");
                }
            }
        }
        private string _WG_ExportFolder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportUser
        {
            get { return _WG_ExportUser; }
            set
            {
                if (_WG_ExportUser != value)
                {
                    ReportPropertyChanging("WG_ExportUser");
                    _WG_ExportUser = value;
                    ReportPropertyChanged("WG_ExportUser");
                }
            }
        }
        private string _WG_ExportUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportPassword
        {
            get { return _WG_ExportPassword; }
            set
            {
                if (_WG_ExportPassword != value)
                {
                    ReportPropertyChanging("WG_ExportPassword");
                    _WG_ExportPassword = value;
                    ReportPropertyChanged("WG_ExportPassword");
                }
            }
        }
        private string _WG_ExportPassword;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_MessageType
        {
            get { return _WG_MessageType; }
            set
            {
                if (_WG_MessageType != value)
                {
                    ReportPropertyChanging("WG_MessageType");
                    _WG_MessageType = value;
                    ReportPropertyChanged("WG_MessageType");
                }
            }
        }
        private string _WG_MessageType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_MessageReceiver
        {
            get { return _WG_MessageReceiver; }
            set
            {
                if (_WG_MessageReceiver != value)
                {
                    ReportPropertyChanging("WG_MessageReceiver");
                    _WG_MessageReceiver = value;
                    ReportPropertyChanged("WG_MessageReceiver");
                }
            }
        }
        private string _WG_MessageReceiver;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_PlanName
        {
            get { return _WG_PlanName; }
            set
            {
                if (_WG_PlanName != value)
                {
                    ReportPropertyChanging("WG_PlanName");
                    _WG_PlanName = value;
                    ReportPropertyChanged("WG_PlanName");
                }
            }
        }
        private string _WG_PlanName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WG_SortOrder
        {
            get { return _WG_SortOrder; }
            set
            {
                if (_WG_SortOrder != value)
                {
                    ReportPropertyChanging("WG_SortOrder");
                    _WG_SortOrder = value;
                    ReportPropertyChanged("WG_SortOrder");
                }
            }
        }
        private int? _WG_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? WG_SysData
        {
            get { return _WG_SysData; }
            set
            {
                if (_WG_SysData != value)
                {
                    ReportPropertyChanging("WG_SysData");
                    _WG_SysData = value;
                    ReportPropertyChanged("WG_SysData");
                }
            }
        }
        private decimal? _WG_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WG_Deleted
        {
            get { return _WG_Deleted; }
            set
            {
                if (_WG_Deleted != value)
                {
                    ReportPropertyChanging("WG_Deleted");
                    _WG_Deleted = value;
                    ReportPropertyChanged("WG_Deleted");
                }
            }
        }
        private DateTime? _WG_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WG_TimeStamp
        {
            get { return _WG_TimeStamp; }
            set
            {
                if (_WG_TimeStamp != value)
                {
                    ReportPropertyChanging("WG_TimeStamp");
                    _WG_TimeStamp = value;
                    ReportPropertyChanged("WG_TimeStamp");
                }
            }
        }
        private DateTime? _WG_TimeStamp;
    }
}
