// Generated from the USRLOG table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRLOG row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRLOG")]
    [Serializable]
    public partial class USRLOG : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid L_PK
        {
            get { return _L_PK; }
            set
            {
                if (_L_PK != value)
                {
                    ReportPropertyChanging("L_PK");
                    _L_PK = value;
                    ReportPropertyChanged("L_PK");
                }
            }
        }
        private Guid _L_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? L_Database_REF
        {
            get { return _L_Database_REF; }
            set
            {
                if (_L_Database_REF != value)
                {
                    ReportPropertyChanging("L_Database_REF");
                    _L_Database_REF = value;
                    ReportPropertyChanged("L_Database_REF");
                }
            }
        }
        private Guid? _L_Database_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? L_TableDir_REF
        {
            get { return _L_TableDir_REF; }
            set
            {
                if (_L_TableDir_REF != value)
                {
                    ReportPropertyChanging("L_TableDir_REF");
                    _L_TableDir_REF = value;
                    ReportPropertyChanged("L_TableDir_REF");
                }
            }
        }
        private Guid? _L_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? L_Record_REF
        {
            get { return _L_Record_REF; }
            set
            {
                if (_L_Record_REF != value)
                {
                    ReportPropertyChanging("L_Record_REF");
                    _L_Record_REF = value;
                    ReportPropertyChanged("L_Record_REF");
                }
            }
        }
        private Guid? _L_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? L_Reference_REF
        {
            get { return _L_Reference_REF; }
            set
            {
                if (_L_Reference_REF != value)
                {
                    ReportPropertyChanging("L_Reference_REF");
                    _L_Reference_REF = value;
                    ReportPropertyChanged("L_Reference_REF");
                }
            }
        }
        private Guid? _L_Reference_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Key
        {
            get { return _L_Key; }
            set
            {
                if (_L_Key != value)
                {
                    ReportPropertyChanging("L_Key");
                    _L_Key = value;
                    ReportPropertyChanged("L_Key");
                }
            }
        }
        private string _L_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Type
        {
            get { return _L_Type; }
            set
            {
                if (_L_Type != value)
                {
                    ReportPropertyChanging("L_Type");
                    _L_Type = value;
                    ReportPropertyChanged("L_Type");
                }
            }
        }
        private string _L_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Status
        {
            get { return _L_Status; }
            set
            {
                if (_L_Status != value)
                {
                    ReportPropertyChanging("L_Status");
                    _L_Status = value;
                    ReportPropertyChanged("L_Status");
                }
            }
        }
        private string _L_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? L_DateTime
        {
            get { return _L_DateTime; }
            set
            {
                if (_L_DateTime != value)
                {
                    ReportPropertyChanging("L_DateTime");
                    _L_DateTime = value;
                    ReportPropertyChanged("L_DateTime");
                }
            }
        }
        private DateTime? _L_DateTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_User
        {
            get { return _L_User; }
            set
            {
                if (_L_User != value)
                {
                    ReportPropertyChanging("L_User");
                    _L_User = value;
                    ReportPropertyChanged("L_User");
                }
            }
        }
        private string _L_User;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Workstation
        {
            get { return _L_Workstation; }
            set
            {
                if (_L_Workstation != value)
                {
                    ReportPropertyChanging("L_Workstation");
                    _L_Workstation = value;
                    ReportPropertyChanged("L_Workstation");
                }
            }
        }
        private string _L_Workstation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Appendix
        {
            get { return _L_Appendix; }
            set
            {
                if (_L_Appendix != value)
                {
                    ReportPropertyChanging("L_Appendix");
                    _L_Appendix = value;
                    ReportPropertyChanged("L_Appendix");
                }
            }
        }
        private string _L_Appendix;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Version
        {
            get { return _L_Version; }
            set
            {
                if (_L_Version != value)
                {
                    ReportPropertyChanging("L_Version");
                    _L_Version = value;
                    ReportPropertyChanged("L_Version");
                }
            }
        }
        private string _L_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_Count
        {
            get { return _L_Count; }
            set
            {
                if (_L_Count != value)
                {
                    ReportPropertyChanging("L_Count");
                    _L_Count = value;
                    ReportPropertyChanged("L_Count");
                }
            }
        }
        private int? _L_Count;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_Start
        {
            get { return _L_Start; }
            set
            {
                if (_L_Start != value)
                {
                    ReportPropertyChanging("L_Start");
                    _L_Start = value;
                    ReportPropertyChanged("L_Start");
                }
            }
        }
        private int? _L_Start;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_Max
        {
            get { return _L_Max; }
            set
            {
                if (_L_Max != value)
                {
                    ReportPropertyChanging("L_Max");
                    _L_Max = value;
                    ReportPropertyChanged("L_Max");
                }
            }
        }
        private int? _L_Max;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_Step
        {
            get { return _L_Step; }
            set
            {
                if (_L_Step != value)
                {
                    ReportPropertyChanging("L_Step");
                    _L_Step = value;
                    ReportPropertyChanged("L_Step");
                }
            }
        }
        private int? _L_Step;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Result
        {
            get { return _L_Result; }
            set
            {
                if (_L_Result != value)
                {
                    ReportPropertyChanging("L_Result");
                    _L_Result = value;
                    ReportPropertyChanged("L_Result");
                }
            }
        }
        private string _L_Result;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string L_Memo
        {
            get { return _L_Memo; }
            set
            {
                if (_L_Memo != value)
                {
                    ReportPropertyChanging("L_Memo");
                    _L_Memo = value;
                    ReportPropertyChanged("L_Memo");
                }
            }
        }
        private string _L_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? L_SortOrder
        {
            get { return _L_SortOrder; }
            set
            {
                if (_L_SortOrder != value)
                {
                    ReportPropertyChanging("L_SortOrder");
                    _L_SortOrder = value;
                    ReportPropertyChanged("L_SortOrder");
                }
            }
        }
        private int? _L_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? L_SysData
        {
            get { return _L_SysData; }
            set
            {
                if (_L_SysData != value)
                {
                    ReportPropertyChanging("L_SysData");
                    _L_SysData = value;
                    ReportPropertyChanged("L_SysData");
                }
            }
        }
        private decimal? _L_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? L_Deleted
        {
            get { return _L_Deleted; }
            set
            {
                if (_L_Deleted != value)
                {
                    ReportPropertyChanging("L_Deleted");
                    _L_Deleted = value;
                    ReportPropertyChanged("L_Deleted");
                }
            }
        }
        private DateTime? _L_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? L_TimeStamp
        {
            get { return _L_TimeStamp; }
            set
            {
                if (_L_TimeStamp != value)
                {
                    ReportPropertyChanging("L_TimeStamp");
                    _L_TimeStamp = value;
                    ReportPropertyChanged("L_TimeStamp");
                }
            }
        }
        private DateTime? _L_TimeStamp;
    }
}
