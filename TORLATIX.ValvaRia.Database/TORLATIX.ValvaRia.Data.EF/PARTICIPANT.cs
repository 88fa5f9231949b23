// Generated from the PARTICIPANT table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PARTICIPANT row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PARTICIPANT")]
    [Serializable]
    public partial class PARTICIPANT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid P_PK
        {
            get { return _P_PK; }
            set
            {
                if (_P_PK != value)
                {
                    ReportPropertyChanging("P_PK");
                    _P_PK = value;
                    ReportPropertyChanged("P_PK");
                }
            }
        }
        private Guid _P_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_Participant_REF
        {
            get { return _P_Participant_REF; }
            set
            {
                if (_P_Participant_REF != value)
                {
                    ReportPropertyChanging("P_Participant_REF");
                    _P_Participant_REF = value;
                    ReportPropertyChanged("P_Participant_REF");
                }
            }
        }
        private Guid? _P_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Key
        {
            get { return _P_Key; }
            set
            {
                if (_P_Key != value)
                {
                    ReportPropertyChanging("P_Key");
                    _P_Key = value;
                    ReportPropertyChanged("P_Key");
                }
            }
        }
        private string _P_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Type
        {
            get { return _P_Type; }
            set
            {
                if (_P_Type != value)
                {
                    ReportPropertyChanging("P_Type");
                    _P_Type = value;
                    ReportPropertyChanged("P_Type");
                }
            }
        }
        private string _P_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_AddressType
        {
            get { return _P_AddressType; }
            set
            {
                if (_P_AddressType != value)
                {
                    ReportPropertyChanging("P_AddressType");
                    _P_AddressType = value;
                    ReportPropertyChanged("P_AddressType");
                }
            }
        }
        private string _P_AddressType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Language
        {
            get { return _P_Language; }
            set
            {
                if (_P_Language != value)
                {
                    ReportPropertyChanging("P_Language");
                    _P_Language = value;
                    ReportPropertyChanged("P_Language");
                }
            }
        }
        private string _P_Language;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Display
        {
            get { return _P_Display; }
            set
            {
                if (_P_Display != value)
                {
                    ReportPropertyChanging("P_Display");
                    _P_Display = value;
                    ReportPropertyChanged("P_Display");
                }
            }
        }
        private string _P_Display;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Title
        {
            get { return _P_Title; }
            set
            {
                if (_P_Title != value)
                {
                    ReportPropertyChanging("P_Title");
                    _P_Title = value;
                    ReportPropertyChanged("P_Title");
                }
            }
        }
        private string _P_Title;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Name1
        {
            get { return _P_Name1; }
            set
            {
                if (_P_Name1 != value)
                {
                    ReportPropertyChanging("P_Name1");
                    _P_Name1 = value;
                    ReportPropertyChanged("P_Name1");
                }
            }
        }
        private string _P_Name1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Name2
        {
            get { return _P_Name2; }
            set
            {
                if (_P_Name2 != value)
                {
                    ReportPropertyChanging("P_Name2");
                    _P_Name2 = value;
                    ReportPropertyChanged("P_Name2");
                }
            }
        }
        private string _P_Name2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Name3
        {
            get { return _P_Name3; }
            set
            {
                if (_P_Name3 != value)
                {
                    ReportPropertyChanging("P_Name3");
                    _P_Name3 = value;
                    ReportPropertyChanged("P_Name3");
                }
            }
        }
        private string _P_Name3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Name4
        {
            get { return _P_Name4; }
            set
            {
                if (_P_Name4 != value)
                {
                    ReportPropertyChanging("P_Name4");
                    _P_Name4 = value;
                    ReportPropertyChanged("P_Name4");
                }
            }
        }
        private string _P_Name4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Address1
        {
            get { return _P_Address1; }
            set
            {
                if (_P_Address1 != value)
                {
                    ReportPropertyChanging("P_Address1");
                    _P_Address1 = value;
                    ReportPropertyChanged("P_Address1");
                }
            }
        }
        private string _P_Address1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Address2
        {
            get { return _P_Address2; }
            set
            {
                if (_P_Address2 != value)
                {
                    ReportPropertyChanging("P_Address2");
                    _P_Address2 = value;
                    ReportPropertyChanged("P_Address2");
                }
            }
        }
        private string _P_Address2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Address3
        {
            get { return _P_Address3; }
            set
            {
                if (_P_Address3 != value)
                {
                    ReportPropertyChanging("P_Address3");
                    _P_Address3 = value;
                    ReportPropertyChanged("P_Address3");
                }
            }
        }
        private string _P_Address3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Address4
        {
            get { return _P_Address4; }
            set
            {
                if (_P_Address4 != value)
                {
                    ReportPropertyChanging("P_Address4");
                    _P_Address4 = value;
                    ReportPropertyChanged("P_Address4");
                }
            }
        }
        private string _P_Address4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_POBox
        {
            get { return _P_POBox; }
            set
            {
                if (_P_POBox != value)
                {
                    ReportPropertyChanging("P_POBox");
                    _P_POBox = value;
                    ReportPropertyChanged("P_POBox");
                }
            }
        }
        private string _P_POBox;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_ZipCode
        {
            get { return _P_ZipCode; }
            set
            {
                if (_P_ZipCode != value)
                {
                    ReportPropertyChanging("P_ZipCode");
                    _P_ZipCode = value;
                    ReportPropertyChanged("P_ZipCode");
                }
            }
        }
        private string _P_ZipCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_City
        {
            get { return _P_City; }
            set
            {
                if (_P_City != value)
                {
                    ReportPropertyChanging("P_City");
                    _P_City = value;
                    ReportPropertyChanged("P_City");
                }
            }
        }
        private string _P_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Country
        {
            get { return _P_Country; }
            set
            {
                if (_P_Country != value)
                {
                    ReportPropertyChanging("P_Country");
                    _P_Country = value;
                    ReportPropertyChanged("P_Country");
                }
            }
        }
        private string _P_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? P_MailMask
        {
            get { return _P_MailMask; }
            set
            {
                if (_P_MailMask != value)
                {
                    ReportPropertyChanging("P_MailMask");
                    _P_MailMask = value;
                    ReportPropertyChanged("P_MailMask");
                }
            }
        }
        private int? _P_MailMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_AddressNo
        {
            get { return _P_AddressNo; }
            set
            {
                if (_P_AddressNo != value)
                {
                    ReportPropertyChanging("P_AddressNo");
                    _P_AddressNo = value;
                    ReportPropertyChanged("P_AddressNo");
                }
            }
        }
        private string _P_AddressNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Salutation
        {
            get { return _P_Salutation; }
            set
            {
                if (_P_Salutation != value)
                {
                    ReportPropertyChanging("P_Salutation");
                    _P_Salutation = value;
                    ReportPropertyChanged("P_Salutation");
                }
            }
        }
        private string _P_Salutation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Reference
        {
            get { return _P_Reference; }
            set
            {
                if (_P_Reference != value)
                {
                    ReportPropertyChanging("P_Reference");
                    _P_Reference = value;
                    ReportPropertyChanged("P_Reference");
                }
            }
        }
        private string _P_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Responsible
        {
            get { return _P_Responsible; }
            set
            {
                if (_P_Responsible != value)
                {
                    ReportPropertyChanging("P_Responsible");
                    _P_Responsible = value;
                    ReportPropertyChanged("P_Responsible");
                }
            }
        }
        private string _P_Responsible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_Responsible1_REF
        {
            get { return _P_Responsible1_REF; }
            set
            {
                if (_P_Responsible1_REF != value)
                {
                    ReportPropertyChanging("P_Responsible1_REF");
                    _P_Responsible1_REF = value;
                    ReportPropertyChanged("P_Responsible1_REF");
                }
            }
        }
        private Guid? _P_Responsible1_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_Responsible2_REF
        {
            get { return _P_Responsible2_REF; }
            set
            {
                if (_P_Responsible2_REF != value)
                {
                    ReportPropertyChanging("P_Responsible2_REF");
                    _P_Responsible2_REF = value;
                    ReportPropertyChanged("P_Responsible2_REF");
                }
            }
        }
        private Guid? _P_Responsible2_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_MemoExt
        {
            get { return _P_MemoExt; }
            set
            {
                if (_P_MemoExt != value)
                {
                    ReportPropertyChanging("P_MemoExt");
                    _P_MemoExt = value;
                    ReportPropertyChanged("P_MemoExt");
                }
            }
        }
        private string _P_MemoExt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_MemoInt
        {
            get { return _P_MemoInt; }
            set
            {
                if (_P_MemoInt != value)
                {
                    ReportPropertyChanging("P_MemoInt");
                    _P_MemoInt = value;
                    ReportPropertyChanged("P_MemoInt");
                }
            }
        }
        private string _P_MemoInt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_LogoFile
        {
            get { return _P_LogoFile; }
            set
            {
                if (_P_LogoFile != value)
                {
                    ReportPropertyChanging("P_LogoFile");
                    _P_LogoFile = value;
                    ReportPropertyChanged("P_LogoFile");
                }
            }
        }
        private string _P_LogoFile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_HeaderText
        {
            get { return _P_HeaderText; }
            set
            {
                if (_P_HeaderText != value)
                {
                    ReportPropertyChanging("P_HeaderText");
                    _P_HeaderText = value;
                    ReportPropertyChanged("P_HeaderText");
                }
            }
        }
        private string _P_HeaderText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_FooterText
        {
            get { return _P_FooterText; }
            set
            {
                if (_P_FooterText != value)
                {
                    ReportPropertyChanging("P_FooterText");
                    _P_FooterText = value;
                    ReportPropertyChanged("P_FooterText");
                }
            }
        }
        private string _P_FooterText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_PromoText
        {
            get { return _P_PromoText; }
            set
            {
                if (_P_PromoText != value)
                {
                    ReportPropertyChanging("P_PromoText");
                    _P_PromoText = value;
                    ReportPropertyChanged("P_PromoText");
                }
            }
        }
        private string _P_PromoText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_LetterTitle
        {
            get { return _P_LetterTitle; }
            set
            {
                if (_P_LetterTitle != value)
                {
                    ReportPropertyChanging("P_LetterTitle");
                    _P_LetterTitle = value;
                    ReportPropertyChanged("P_LetterTitle");
                }
            }
        }
        private string _P_LetterTitle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? P_Discount
        {
            get { return _P_Discount; }
            set
            {
                if (_P_Discount != value)
                {
                    ReportPropertyChanging("P_Discount");
                    _P_Discount = value;
                    ReportPropertyChanged("P_Discount");
                }
            }
        }
        private decimal? _P_Discount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_OrderRequired
        {
            get { return _P_OrderRequired; }
            set
            {
                if (_P_OrderRequired != value)
                {
                    ReportPropertyChanging("P_OrderRequired");
                    _P_OrderRequired = value;
                    ReportPropertyChanged("P_OrderRequired");
                }
            }
        }
        private bool? _P_OrderRequired;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_PartialInvoice
        {
            get { return _P_PartialInvoice; }
            set
            {
                if (_P_PartialInvoice != value)
                {
                    ReportPropertyChanging("P_PartialInvoice");
                    _P_PartialInvoice = value;
                    ReportPropertyChanged("P_PartialInvoice");
                }
            }
        }
        private bool? _P_PartialInvoice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_Prepayment
        {
            get { return _P_Prepayment; }
            set
            {
                if (_P_Prepayment != value)
                {
                    ReportPropertyChanging("P_Prepayment");
                    _P_Prepayment = value;
                    ReportPropertyChanged("P_Prepayment");
                }
            }
        }
        private bool? _P_Prepayment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? P_CustomerLevel
        {
            get { return _P_CustomerLevel; }
            set
            {
                if (_P_CustomerLevel != value)
                {
                    ReportPropertyChanging("P_CustomerLevel");
                    _P_CustomerLevel = value;
                    ReportPropertyChanged("P_CustomerLevel");
                }
            }
        }
        private int? _P_CustomerLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_TermsOfPayment_REF
        {
            get { return _P_TermsOfPayment_REF; }
            set
            {
                if (_P_TermsOfPayment_REF != value)
                {
                    ReportPropertyChanging("P_TermsOfPayment_REF");
                    _P_TermsOfPayment_REF = value;
                    ReportPropertyChanged("P_TermsOfPayment_REF");
                }
            }
        }
        private Guid? _P_TermsOfPayment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? P_FunctionMask
        {
            get { return _P_FunctionMask; }
            set
            {
                if (_P_FunctionMask != value)
                {
                    ReportPropertyChanging("P_FunctionMask");
                    _P_FunctionMask = value;
                    ReportPropertyChanged("P_FunctionMask");
                }
            }
        }
        private int? _P_FunctionMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_Secured
        {
            get { return _P_Secured; }
            set
            {
                if (_P_Secured != value)
                {
                    ReportPropertyChanging("P_Secured");
                    _P_Secured = value;
                    ReportPropertyChanged("P_Secured");
                }
            }
        }
        private bool? _P_Secured;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsClient
        {
            get { return _P_IsClient; }
            set
            {
                if (_P_IsClient != value)
                {
                    ReportPropertyChanging("P_IsClient");
                    _P_IsClient = value;
                    ReportPropertyChanged("P_IsClient");
                }
            }
        }
        private bool? _P_IsClient;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsContractor
        {
            get { return _P_IsContractor; }
            set
            {
                if (_P_IsContractor != value)
                {
                    ReportPropertyChanging("P_IsContractor");
                    _P_IsContractor = value;
                    ReportPropertyChanged("P_IsContractor");
                }
            }
        }
        private bool? _P_IsContractor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsManager
        {
            get { return _P_IsManager; }
            set
            {
                if (_P_IsManager != value)
                {
                    ReportPropertyChanging("P_IsManager");
                    _P_IsManager = value;
                    ReportPropertyChanged("P_IsManager");
                }
            }
        }
        private bool? _P_IsManager;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsMandator
        {
            get { return _P_IsMandator; }
            set
            {
                if (_P_IsMandator != value)
                {
                    ReportPropertyChanging("P_IsMandator");
                    _P_IsMandator = value;
                    ReportPropertyChanged("P_IsMandator");
                }
            }
        }
        private bool? _P_IsMandator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsDefault
        {
            get { return _P_IsDefault; }
            set
            {
                if (_P_IsDefault != value)
                {
                    ReportPropertyChanging("P_IsDefault");
                    _P_IsDefault = value;
                    ReportPropertyChanged("P_IsDefault");
                }
            }
        }
        private bool? _P_IsDefault;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Phone
        {
            get { return _P_Phone; }
            set
            {
                if (_P_Phone != value)
                {
                    ReportPropertyChanging("P_Phone");
                    _P_Phone = value;
                    ReportPropertyChanged("P_Phone");
                }
            }
        }
        private string _P_Phone;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Fax
        {
            get { return _P_Fax; }
            set
            {
                if (_P_Fax != value)
                {
                    ReportPropertyChanging("P_Fax");
                    _P_Fax = value;
                    ReportPropertyChanged("P_Fax");
                }
            }
        }
        private string _P_Fax;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Mobile
        {
            get { return _P_Mobile; }
            set
            {
                if (_P_Mobile != value)
                {
                    ReportPropertyChanging("P_Mobile");
                    _P_Mobile = value;
                    ReportPropertyChanged("P_Mobile");
                }
            }
        }
        private string _P_Mobile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Email
        {
            get { return _P_Email; }
            set
            {
                if (_P_Email != value)
                {
                    ReportPropertyChanging("P_Email");
                    _P_Email = value;
                    ReportPropertyChanged("P_Email");
                }
            }
        }
        private string _P_Email;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_WebLink
        {
            get { return _P_WebLink; }
            set
            {
                if (_P_WebLink != value)
                {
                    ReportPropertyChanging("P_WebLink");
                    _P_WebLink = value;
                    ReportPropertyChanged("P_WebLink");
                }
            }
        }
        private string _P_WebLink;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_UserGroup
        {
            get { return _P_UserGroup; }
            set
            {
                if (_P_UserGroup != value)
                {
                    ReportPropertyChanging("P_UserGroup");
                    _P_UserGroup = value;
                    ReportPropertyChanged("P_UserGroup");
                }
            }
        }
        private Guid? _P_UserGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_UserName
        {
            get { return _P_UserName; }
            set
            {
                if (_P_UserName != value)
                {
                    ReportPropertyChanging("P_UserName");
                    _P_UserName = value;
                    ReportPropertyChanged("P_UserName");
                }
            }
        }
        private string _P_UserName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Password
        {
            get { return _P_Password; }
            set
            {
                if (_P_Password != value)
                {
                    ReportPropertyChanging("P_Password");
                    _P_Password = value;
                    ReportPropertyChanged("P_Password");
                }
            }
        }
        private string _P_Password;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_LanID
        {
            get { return _P_LanID; }
            set
            {
                if (_P_LanID != value)
                {
                    ReportPropertyChanging("P_LanID");
                    _P_LanID = value;
                    ReportPropertyChanged("P_LanID");
                }
            }
        }
        private string _P_LanID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Foreign_REF
        {
            get { return _P_Foreign_REF; }
            set
            {
                if (_P_Foreign_REF != value)
                {
                    ReportPropertyChanging("P_Foreign_REF");
                    _P_Foreign_REF = value;
                    ReportPropertyChanged("P_Foreign_REF");
                }
            }
        }
        private string _P_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? P_SortOrder
        {
            get { return _P_SortOrder; }
            set
            {
                if (_P_SortOrder != value)
                {
                    ReportPropertyChanging("P_SortOrder");
                    _P_SortOrder = value;
                    ReportPropertyChanged("P_SortOrder");
                }
            }
        }
        private int? _P_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? P_SysData
        {
            get { return _P_SysData; }
            set
            {
                if (_P_SysData != value)
                {
                    ReportPropertyChanging("P_SysData");
                    _P_SysData = value;
                    ReportPropertyChanged("P_SysData");
                }
            }
        }
        private decimal? _P_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? P_Deleted
        {
            get { return _P_Deleted; }
            set
            {
                if (_P_Deleted != value)
                {
                    ReportPropertyChanging("P_Deleted");
                    _P_Deleted = value;
                    ReportPropertyChanged("P_Deleted");
                }
            }
        }
        private DateTime? _P_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? P_TimeStamp
        {
            get { return _P_TimeStamp; }
            set
            {
                if (_P_TimeStamp != value)
                {
                    ReportPropertyChanging("P_TimeStamp");
                    _P_TimeStamp = value;
                    ReportPropertyChanged("P_TimeStamp");
                }
            }
        }
        private DateTime? _P_TimeStamp;
    }
}
