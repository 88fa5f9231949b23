// Generated from the CONTACT table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>CONTACT row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "CONTACT")]
    [Serializable]
    public partial class CONTACT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid C_PK
        {
            get { return _C_PK; }
            set
            {
                if (_C_PK != value)
                {
                    ReportPropertyChanging("C_PK");
                    _C_PK = value;
                    ReportPropertyChanged("C_PK");
                }
            }
        }
        private Guid _C_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? C_Participant_FK
        {
            get { return _C_Participant_FK; }
            set
            {
                if (_C_Participant_FK != value)
                {
                    ReportPropertyChanging("C_Participant_FK");
                    _C_Participant_FK = value;
                    ReportPropertyChanged("C_Participant_FK");
                }
            }
        }
        private Guid? _C_Participant_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Type
        {
            get { return _C_Type; }
            set
            {
                if (_C_Type != value)
                {
                    ReportPropertyChanging("C_Type");
                    _C_Type = value;
                    ReportPropertyChanged("C_Type");
                }
            }
        }
        private string _C_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Name1
        {
            get { return _C_Name1; }
            set
            {
                if (_C_Name1 != value)
                {
                    ReportPropertyChanging("C_Name1");
                    _C_Name1 = value;
                    ReportPropertyChanged("C_Name1");
                }
            }
        }
        private string _C_Name1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Name2
        {
            get { return _C_Name2; }
            set
            {
                if (_C_Name2 != value)
                {
                    ReportPropertyChanging("C_Name2");
                    _C_Name2 = value;
                    ReportPropertyChanged("C_Name2");
                }
            }
        }
        private string _C_Name2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Function
        {
            get { return _C_Function; }
            set
            {
                if (_C_Function != value)
                {
                    ReportPropertyChanging("C_Function");
                    _C_Function = value;
                    ReportPropertyChanged("C_Function");
                }
            }
        }
        private string _C_Function;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Address
        {
            get { return _C_Address; }
            set
            {
                if (_C_Address != value)
                {
                    ReportPropertyChanging("C_Address");
                    _C_Address = value;
                    ReportPropertyChanged("C_Address");
                }
            }
        }
        private string _C_Address;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Phone
        {
            get { return _C_Phone; }
            set
            {
                if (_C_Phone != value)
                {
                    ReportPropertyChanging("C_Phone");
                    _C_Phone = value;
                    ReportPropertyChanged("C_Phone");
                }
            }
        }
        private string _C_Phone;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Fax
        {
            get { return _C_Fax; }
            set
            {
                if (_C_Fax != value)
                {
                    ReportPropertyChanging("C_Fax");
                    _C_Fax = value;
                    ReportPropertyChanged("C_Fax");
                }
            }
        }
        private string _C_Fax;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Mobile
        {
            get { return _C_Mobile; }
            set
            {
                if (_C_Mobile != value)
                {
                    ReportPropertyChanging("C_Mobile");
                    _C_Mobile = value;
                    ReportPropertyChanged("C_Mobile");
                }
            }
        }
        private string _C_Mobile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_Email
        {
            get { return _C_Email; }
            set
            {
                if (_C_Email != value)
                {
                    ReportPropertyChanging("C_Email");
                    _C_Email = value;
                    ReportPropertyChanged("C_Email");
                }
            }
        }
        private string _C_Email;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string C_WebLink
        {
            get { return _C_WebLink; }
            set
            {
                if (_C_WebLink != value)
                {
                    ReportPropertyChanging("C_WebLink");
                    _C_WebLink = value;
                    ReportPropertyChanged("C_WebLink");
                }
            }
        }
        private string _C_WebLink;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? C_Selected
        {
            get { return _C_Selected; }
            set
            {
                if (_C_Selected != value)
                {
                    ReportPropertyChanging("C_Selected");
                    _C_Selected = value;
                    ReportPropertyChanged("C_Selected");
                }
            }
        }
        private bool? _C_Selected;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? C_SortOrder
        {
            get { return _C_SortOrder; }
            set
            {
                if (_C_SortOrder != value)
                {
                    ReportPropertyChanging("C_SortOrder");
                    _C_SortOrder = value;
                    ReportPropertyChanged("C_SortOrder");
                }
            }
        }
        private int? _C_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? C_SysData
        {
            get { return _C_SysData; }
            set
            {
                if (_C_SysData != value)
                {
                    ReportPropertyChanging("C_SysData");
                    _C_SysData = value;
                    ReportPropertyChanged("C_SysData");
                }
            }
        }
        private decimal? _C_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? C_Deleted
        {
            get { return _C_Deleted; }
            set
            {
                if (_C_Deleted != value)
                {
                    ReportPropertyChanging("C_Deleted");
                    _C_Deleted = value;
                    ReportPropertyChanged("C_Deleted");
                }
            }
        }
        private DateTime? _C_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? C_TimeStamp
        {
            get { return _C_TimeStamp; }
            set
            {
                if (_C_TimeStamp != value)
                {
                    ReportPropertyChanging("C_TimeStamp");
                    _C_TimeStamp = value;
                    ReportPropertyChanged("C_TimeStamp");
                }
            }
        }
        private DateTime? _C_TimeStamp;
    }
}
