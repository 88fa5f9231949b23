// Generated from the OPERATOR table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>OPERATOR row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "OPERATOR")]
    [Serializable]
    public partial class OPERATOR : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OP_PK
        {
            get { return _OP_PK; }
            set
            {
                if (_OP_PK != value)
                {
                    ReportPropertyChanging("OP_PK");
                    _OP_PK = value;
                    ReportPropertyChanged("OP_PK");
                }
            }
        }
        private Guid _OP_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OP_Operator_REF
        {
            get { return _OP_Operator_REF; }
            set
            {
                if (_OP_Operator_REF != value)
                {
                    ReportPropertyChanging("OP_Operator_REF");
                    _OP_Operator_REF = value;
                    ReportPropertyChanged("OP_Operator_REF");
                }
            }
        }
        private Guid? _OP_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Key
        {
            get { return _OP_Key; }
            set
            {
                if (_OP_Key != value)
                {
                    ReportPropertyChanging("OP_Key");
                    _OP_Key = value;
                    ReportPropertyChanged("OP_Key");
                }
            }
        }
        private string _OP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Type
        {
            get { return _OP_Type; }
            set
            {
                if (_OP_Type != value)
                {
                    ReportPropertyChanging("OP_Type");
                    _OP_Type = value;
                    ReportPropertyChanged("OP_Type");
                }
            }
        }
        private string _OP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Language
        {
            get { return _OP_Language; }
            set
            {
                if (_OP_Language != value)
                {
                    ReportPropertyChanging("OP_Language");
                    _OP_Language = value;
                    ReportPropertyChanged("OP_Language");
                }
            }
        }
        private string _OP_Language;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Title
        {
            get { return _OP_Title; }
            set
            {
                if (_OP_Title != value)
                {
                    ReportPropertyChanging("OP_Title");
                    _OP_Title = value;
                    ReportPropertyChanged("OP_Title");
                }
            }
        }
        private string _OP_Title;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Display
        {
            get { return _OP_Display; }
            set
            {
                if (_OP_Display != value)
                {
                    ReportPropertyChanging("OP_Display");
                    _OP_Display = value;
                    ReportPropertyChanged("OP_Display");
                }
            }
        }
        private string _OP_Display;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_CallSign
        {
            get { return _OP_CallSign; }
            set
            {
                if (_OP_CallSign != value)
                {
                    ReportPropertyChanging("OP_CallSign");
                    _OP_CallSign = value;
                    ReportPropertyChanged("OP_CallSign");
                }
            }
        }
        private string _OP_CallSign;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Name1
        {
            get { return _OP_Name1; }
            set
            {
                if (_OP_Name1 != value)
                {
                    ReportPropertyChanging("OP_Name1");
                    _OP_Name1 = value;
                    ReportPropertyChanged("OP_Name1");
                }
            }
        }
        private string _OP_Name1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Name2
        {
            get { return _OP_Name2; }
            set
            {
                if (_OP_Name2 != value)
                {
                    ReportPropertyChanging("OP_Name2");
                    _OP_Name2 = value;
                    ReportPropertyChanged("OP_Name2");
                }
            }
        }
        private string _OP_Name2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Address1
        {
            get { return _OP_Address1; }
            set
            {
                if (_OP_Address1 != value)
                {
                    ReportPropertyChanging("OP_Address1");
                    _OP_Address1 = value;
                    ReportPropertyChanged("OP_Address1");
                }
            }
        }
        private string _OP_Address1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Address2
        {
            get { return _OP_Address2; }
            set
            {
                if (_OP_Address2 != value)
                {
                    ReportPropertyChanging("OP_Address2");
                    _OP_Address2 = value;
                    ReportPropertyChanged("OP_Address2");
                }
            }
        }
        private string _OP_Address2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_ZipCode
        {
            get { return _OP_ZipCode; }
            set
            {
                if (_OP_ZipCode != value)
                {
                    ReportPropertyChanging("OP_ZipCode");
                    _OP_ZipCode = value;
                    ReportPropertyChanged("OP_ZipCode");
                }
            }
        }
        private string _OP_ZipCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_City
        {
            get { return _OP_City; }
            set
            {
                if (_OP_City != value)
                {
                    ReportPropertyChanging("OP_City");
                    _OP_City = value;
                    ReportPropertyChanged("OP_City");
                }
            }
        }
        private string _OP_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Country
        {
            get { return _OP_Country; }
            set
            {
                if (_OP_Country != value)
                {
                    ReportPropertyChanging("OP_Country");
                    _OP_Country = value;
                    ReportPropertyChanged("OP_Country");
                }
            }
        }
        private string _OP_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Disposability
        {
            get { return _OP_Disposability; }
            set
            {
                if (_OP_Disposability != value)
                {
                    ReportPropertyChanging("OP_Disposability");
                    _OP_Disposability = value;
                    ReportPropertyChanged("OP_Disposability");
                }
            }
        }
        private string _OP_Disposability;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_OperatingState
        {
            get { return _OP_OperatingState; }
            set
            {
                if (_OP_OperatingState != value)
                {
                    ReportPropertyChanging("OP_OperatingState");
                    _OP_OperatingState = value;
                    ReportPropertyChanged("OP_OperatingState");
                }
            }
        }
        private string _OP_OperatingState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OP_ServiceTime
        {
            get { return _OP_ServiceTime; }
            set
            {
                if (_OP_ServiceTime != value)
                {
                    ReportPropertyChanging("OP_ServiceTime");
                    _OP_ServiceTime = value;
                    ReportPropertyChanged("OP_ServiceTime");
                }
            }
        }
        private decimal? _OP_ServiceTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_CertificateNo
        {
            get { return _OP_CertificateNo; }
            set
            {
                if (_OP_CertificateNo != value)
                {
                    ReportPropertyChanging("OP_CertificateNo");
                    _OP_CertificateNo = value;
                    ReportPropertyChanged("OP_CertificateNo");
                }
            }
        }
        private string _OP_CertificateNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Internal
        {
            get { return _OP_Internal; }
            set
            {
                if (_OP_Internal != value)
                {
                    ReportPropertyChanging("OP_Internal");
                    _OP_Internal = value;
                    ReportPropertyChanged("OP_Internal");
                }
            }
        }
        private string _OP_Internal;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_InternalMail
        {
            get { return _OP_InternalMail; }
            set
            {
                if (_OP_InternalMail != value)
                {
                    ReportPropertyChanging("OP_InternalMail");
                    _OP_InternalMail = value;
                    ReportPropertyChanged("OP_InternalMail");
                }
            }
        }
        private string _OP_InternalMail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Home
        {
            get { return _OP_Home; }
            set
            {
                if (_OP_Home != value)
                {
                    ReportPropertyChanging("OP_Home");
                    _OP_Home = value;
                    ReportPropertyChanged("OP_Home");
                }
            }
        }
        private string _OP_Home;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_HomeMail
        {
            get { return _OP_HomeMail; }
            set
            {
                if (_OP_HomeMail != value)
                {
                    ReportPropertyChanging("OP_HomeMail");
                    _OP_HomeMail = value;
                    ReportPropertyChanged("OP_HomeMail");
                }
            }
        }
        private string _OP_HomeMail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Mobile
        {
            get { return _OP_Mobile; }
            set
            {
                if (_OP_Mobile != value)
                {
                    ReportPropertyChanging("OP_Mobile");
                    _OP_Mobile = value;
                    ReportPropertyChanged("OP_Mobile");
                }
            }
        }
        private string _OP_Mobile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_MobileMail
        {
            get { return _OP_MobileMail; }
            set
            {
                if (_OP_MobileMail != value)
                {
                    ReportPropertyChanging("OP_MobileMail");
                    _OP_MobileMail = value;
                    ReportPropertyChanged("OP_MobileMail");
                }
            }
        }
        private string _OP_MobileMail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Memo
        {
            get { return _OP_Memo; }
            set
            {
                if (_OP_Memo != value)
                {
                    ReportPropertyChanging("OP_Memo");
                    _OP_Memo = value;
                    ReportPropertyChanged("OP_Memo");
                }
            }
        }
        private string _OP_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OP_FunctionMask
        {
            get { return _OP_FunctionMask; }
            set
            {
                if (_OP_FunctionMask != value)
                {
                    ReportPropertyChanging("OP_FunctionMask");
                    _OP_FunctionMask = value;
                    ReportPropertyChanged("OP_FunctionMask");
                }
            }
        }
        private int? _OP_FunctionMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_PersonnelNo
        {
            get { return _OP_PersonnelNo; }
            set
            {
                if (_OP_PersonnelNo != value)
                {
                    ReportPropertyChanging("OP_PersonnelNo");
                    _OP_PersonnelNo = value;
                    ReportPropertyChanged("OP_PersonnelNo");
                }
            }
        }
        private string _OP_PersonnelNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OP_Age
        {
            get { return _OP_Age; }
            set
            {
                if (_OP_Age != value)
                {
                    ReportPropertyChanging("OP_Age");
                    _OP_Age = value;
                    ReportPropertyChanged("OP_Age");
                }
            }
        }
        private int? _OP_Age;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OP_Birthday
        {
            get { return _OP_Birthday; }
            set
            {
                if (_OP_Birthday != value)
                {
                    ReportPropertyChanging("OP_Birthday");
                    _OP_Birthday = value;
                    ReportPropertyChanged("OP_Birthday");
                }
            }
        }
        private DateTime? _OP_Birthday;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Function
        {
            get { return _OP_Function; }
            set
            {
                if (_OP_Function != value)
                {
                    ReportPropertyChanging("OP_Function");
                    _OP_Function = value;
                    ReportPropertyChanged("OP_Function");
                }
            }
        }
        private string _OP_Function;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Profession
        {
            get { return _OP_Profession; }
            set
            {
                if (_OP_Profession != value)
                {
                    ReportPropertyChanging("OP_Profession");
                    _OP_Profession = value;
                    ReportPropertyChanged("OP_Profession");
                }
            }
        }
        private string _OP_Profession;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_PictureFile
        {
            get { return _OP_PictureFile; }
            set
            {
                if (_OP_PictureFile != value)
                {
                    ReportPropertyChanging("OP_PictureFile");
                    _OP_PictureFile = value;
                    ReportPropertyChanged("OP_PictureFile");
                }
            }
        }
        private string _OP_PictureFile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_SocialSecurityNo
        {
            get { return _OP_SocialSecurityNo; }
            set
            {
                if (_OP_SocialSecurityNo != value)
                {
                    ReportPropertyChanging("OP_SocialSecurityNo");
                    _OP_SocialSecurityNo = value;
                    ReportPropertyChanged("OP_SocialSecurityNo");
                }
            }
        }
        private string _OP_SocialSecurityNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_PayrollAccount
        {
            get { return _OP_PayrollAccount; }
            set
            {
                if (_OP_PayrollAccount != value)
                {
                    ReportPropertyChanging("OP_PayrollAccount");
                    _OP_PayrollAccount = value;
                    ReportPropertyChanged("OP_PayrollAccount");
                }
            }
        }
        private string _OP_PayrollAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_CostCenterNo
        {
            get { return _OP_CostCenterNo; }
            set
            {
                if (_OP_CostCenterNo != value)
                {
                    ReportPropertyChanging("OP_CostCenterNo");
                    _OP_CostCenterNo = value;
                    ReportPropertyChanged("OP_CostCenterNo");
                }
            }
        }
        private string _OP_CostCenterNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OP_HourlyRate1
        {
            get { return _OP_HourlyRate1; }
            set
            {
                if (_OP_HourlyRate1 != value)
                {
                    ReportPropertyChanging("OP_HourlyRate1");
                    _OP_HourlyRate1 = value;
                    ReportPropertyChanged("OP_HourlyRate1");
                }
            }
        }
        private decimal? _OP_HourlyRate1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OP_HourlyRate2
        {
            get { return _OP_HourlyRate2; }
            set
            {
                if (_OP_HourlyRate2 != value)
                {
                    ReportPropertyChanging("OP_HourlyRate2");
                    _OP_HourlyRate2 = value;
                    ReportPropertyChanged("OP_HourlyRate2");
                }
            }
        }
        private decimal? _OP_HourlyRate2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Foreign_REF
        {
            get { return _OP_Foreign_REF; }
            set
            {
                if (_OP_Foreign_REF != value)
                {
                    ReportPropertyChanging("OP_Foreign_REF");
                    _OP_Foreign_REF = value;
                    ReportPropertyChanged("OP_Foreign_REF");
                }
            }
        }
        private string _OP_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OP_SortOrder
        {
            get { return _OP_SortOrder; }
            set
            {
                if (_OP_SortOrder != value)
                {
                    ReportPropertyChanging("OP_SortOrder");
                    _OP_SortOrder = value;
                    ReportPropertyChanged("OP_SortOrder");
                }
            }
        }
        private int? _OP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OP_SysData
        {
            get { return _OP_SysData; }
            set
            {
                if (_OP_SysData != value)
                {
                    ReportPropertyChanging("OP_SysData");
                    _OP_SysData = value;
                    ReportPropertyChanged("OP_SysData");
                }
            }
        }
        private decimal? _OP_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OP_Deleted
        {
            get { return _OP_Deleted; }
            set
            {
                if (_OP_Deleted != value)
                {
                    ReportPropertyChanging("OP_Deleted");
                    _OP_Deleted = value;
                    ReportPropertyChanged("OP_Deleted");
                }
            }
        }
        private DateTime? _OP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OP_TimeStamp
        {
            get { return _OP_TimeStamp; }
            set
            {
                if (_OP_TimeStamp != value)
                {
                    ReportPropertyChanging("OP_TimeStamp");
                    _OP_TimeStamp = value;
                    ReportPropertyChanged("OP_TimeStamp");
                }
            }
        }
        private DateTime? _OP_TimeStamp;
    }
}
