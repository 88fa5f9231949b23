// Generated from the PARTICIPANT table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PARTICIPANT row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PARTICIPANT")]
    [Serializable]
    public partial class PARTICIPANT : TrackedEntity
    {
        /// <summary>
        /// P_PK is the only property marked EntityKeyProperty = true, so it alone is the key of the
        /// PARTICIPANT entity type, and IsNullable = false matches its Guid type. As everywhere in
        /// this class, the setter passes a literal equal to the property name to SetValue, so a
        /// rename has to change that string as well.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid P_PK { get => _P_PK; set => SetValue(ref _P_PK, value, "P_PK"); }
        /// <summary>
        /// Backing field of the key. The class is [Serializable], so serialization stores fields
        /// like this one, and writing the field directly bypasses the SetValue call in the setter.
        /// </summary>
        private Guid _P_PK;

        /// <summary>
        /// A nullable Guid of the same type as P_PK. Null is allowed here, so code reading it must
        /// check HasValue before using Value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_Participant_REF { get => _P_Participant_REF; set => SetValue(ref _P_Participant_REF, value, "P_Participant_REF"); }
        private Guid? _P_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Key { get => _P_Key; set => SetValue(ref _P_Key, value, "P_Key"); }
        private string _P_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Type { get => _P_Type; set => SetValue(ref _P_Type, value, "P_Type"); }
        private string _P_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_AddressType { get => _P_AddressType; set => SetValue(ref _P_AddressType, value, "P_AddressType"); }
        private string _P_AddressType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Language { get => _P_Language; set => SetValue(ref _P_Language, value, "P_Language"); }
        private string _P_Language;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Display { get => _P_Display; set => SetValue(ref _P_Display, value, "P_Display"); }
        private string _P_Display;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Title { get => _P_Title; set => SetValue(ref _P_Title, value, "P_Title"); }
        private string _P_Title;

        /// <summary>
        /// The four name lines and the four address lines below are separate nullable strings. The
        /// class builds no combined name or address from them and does not require them to be
        /// filled in order.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Name1 { get => _P_Name1; set => SetValue(ref _P_Name1, value, "P_Name1"); }
        private string _P_Name1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Name2 { get => _P_Name2; set => SetValue(ref _P_Name2, value, "P_Name2"); }
        private string _P_Name2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Name3 { get => _P_Name3; set => SetValue(ref _P_Name3, value, "P_Name3"); }
        private string _P_Name3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Name4 { get => _P_Name4; set => SetValue(ref _P_Name4, value, "P_Name4"); }
        private string _P_Name4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Address1 { get => _P_Address1; set => SetValue(ref _P_Address1, value, "P_Address1"); }
        private string _P_Address1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Address2 { get => _P_Address2; set => SetValue(ref _P_Address2, value, "P_Address2"); }
        private string _P_Address2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Address3 { get => _P_Address3; set => SetValue(ref _P_Address3, value, "P_Address3"); }
        private string _P_Address3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Address4 { get => _P_Address4; set => SetValue(ref _P_Address4, value, "P_Address4"); }
        private string _P_Address4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_POBox { get => _P_POBox; set => SetValue(ref _P_POBox, value, "P_POBox"); }
        private string _P_POBox;

        /// <summary>
        /// The postcode is a string, so leading zeros survive. Under ordinal comparison "10115"
        /// sorts before "9020", because the text is compared character by character.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_ZipCode { get => _P_ZipCode; set => SetValue(ref _P_ZipCode, value, "P_ZipCode"); }
        private string _P_ZipCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_City { get => _P_City; set => SetValue(ref _P_City, value, "P_City"); }
        private string _P_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Country { get => _P_Country; set => SetValue(ref _P_Country, value, "P_Country"); }
        private string _P_Country;

        /// <summary>
        /// A nullable int, in which null and 0 are different values. The property accepts any int
        /// and checks no bits.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? P_MailMask { get => _P_MailMask; set => SetValue(ref _P_MailMask, value, "P_MailMask"); }
        private int? _P_MailMask;

        /// <summary>
        /// Stored as a string, so values that look numeric compare as text. For example, "10" sorts
        /// before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_AddressNo { get => _P_AddressNo; set => SetValue(ref _P_AddressNo, value, "P_AddressNo"); }
        private string _P_AddressNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Salutation { get => _P_Salutation; set => SetValue(ref _P_Salutation, value, "P_Salutation"); }
        private string _P_Salutation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Reference { get => _P_Reference; set => SetValue(ref _P_Reference, value, "P_Reference"); }
        private string _P_Reference;

        /// <summary>
        /// P_Responsible is free text, while P_Responsible1_REF and P_Responsible2_REF below are
        /// nullable Guids. Nothing in this class links the text to either Guid or keeps them
        /// consistent.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Responsible { get => _P_Responsible; set => SetValue(ref _P_Responsible, value, "P_Responsible"); }
        private string _P_Responsible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_Responsible1_REF { get => _P_Responsible1_REF; set => SetValue(ref _P_Responsible1_REF, value, "P_Responsible1_REF"); }
        private Guid? _P_Responsible1_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_Responsible2_REF { get => _P_Responsible2_REF; set => SetValue(ref _P_Responsible2_REF, value, "P_Responsible2_REF"); }
        private Guid? _P_Responsible2_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_MemoExt { get => _P_MemoExt; set => SetValue(ref _P_MemoExt, value, "P_MemoExt"); }
        private string _P_MemoExt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_MemoInt { get => _P_MemoInt; set => SetValue(ref _P_MemoInt, value, "P_MemoInt"); }
        private string _P_MemoInt;

        /// <summary>
        /// P_LogoFile holds only a file name or path string. The property does not check that the
        /// file exists, and the header, footer, promo and letter texts that follow are stored as
        /// given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_LogoFile { get => _P_LogoFile; set => SetValue(ref _P_LogoFile, value, "P_LogoFile"); }
        private string _P_LogoFile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_HeaderText { get => _P_HeaderText; set => SetValue(ref _P_HeaderText, value, "P_HeaderText"); }
        private string _P_HeaderText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_FooterText { get => _P_FooterText; set => SetValue(ref _P_FooterText, value, "P_FooterText"); }
        private string _P_FooterText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_PromoText { get => _P_PromoText; set => SetValue(ref _P_PromoText, value, "P_PromoText"); }
        private string _P_PromoText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_LetterTitle { get => _P_LetterTitle; set => SetValue(ref _P_LetterTitle, value, "P_LetterTitle"); }
        private string _P_LetterTitle;

        /// <summary>
        /// A nullable decimal. The property checks no range, so negative values or values above 100
        /// are accepted as they are.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? P_Discount { get => _P_Discount; set => SetValue(ref _P_Discount, value, "P_Discount"); }
        private decimal? _P_Discount;

        /// <summary>
        /// These bool? columns have three states, and null is not the same as false.
        /// P_OrderRequired == true treats null as not set, whereas P_OrderRequired.Value throws
        /// InvalidOperationException when the column is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_OrderRequired { get => _P_OrderRequired; set => SetValue(ref _P_OrderRequired, value, "P_OrderRequired"); }
        private bool? _P_OrderRequired;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_PartialInvoice { get => _P_PartialInvoice; set => SetValue(ref _P_PartialInvoice, value, "P_PartialInvoice"); }
        private bool? _P_PartialInvoice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_Prepayment { get => _P_Prepayment; set => SetValue(ref _P_Prepayment, value, "P_Prepayment"); }
        private bool? _P_Prepayment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? P_CustomerLevel { get => _P_CustomerLevel; set => SetValue(ref _P_CustomerLevel, value, "P_CustomerLevel"); }
        private int? _P_CustomerLevel;

        /// <summary>
        /// A nullable Guid that may be left null. The property does not check that it points to an
        /// existing row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_TermsOfPayment_REF { get => _P_TermsOfPayment_REF; set => SetValue(ref _P_TermsOfPayment_REF, value, "P_TermsOfPayment_REF"); }
        private Guid? _P_TermsOfPayment_REF;

        /// <summary>
        /// A nullable int in which null and 0 differ. The setter stores any value without
        /// validating it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? P_FunctionMask { get => _P_FunctionMask; set => SetValue(ref _P_FunctionMask, value, "P_FunctionMask"); }
        private int? _P_FunctionMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_Secured { get => _P_Secured; set => SetValue(ref _P_Secured, value, "P_Secured"); }
        private bool? _P_Secured;

        /// <summary>
        /// P_IsClient, P_IsContractor, P_IsManager, P_IsMandator and P_IsDefault are independent
        /// bool? flags. The class lets several of them be true at once, and it does not keep
        /// P_IsDefault true on a single row only.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsClient { get => _P_IsClient; set => SetValue(ref _P_IsClient, value, "P_IsClient"); }
        private bool? _P_IsClient;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsContractor { get => _P_IsContractor; set => SetValue(ref _P_IsContractor, value, "P_IsContractor"); }
        private bool? _P_IsContractor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsManager { get => _P_IsManager; set => SetValue(ref _P_IsManager, value, "P_IsManager"); }
        private bool? _P_IsManager;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsMandator { get => _P_IsMandator; set => SetValue(ref _P_IsMandator, value, "P_IsMandator"); }
        private bool? _P_IsMandator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? P_IsDefault { get => _P_IsDefault; set => SetValue(ref _P_IsDefault, value, "P_IsDefault"); }
        private bool? _P_IsDefault;

        /// <summary>
        /// The phone, fax, mobile, e-mail and web-link columns are free strings, and the properties
        /// apply no format check to them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Phone { get => _P_Phone; set => SetValue(ref _P_Phone, value, "P_Phone"); }
        private string _P_Phone;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Fax { get => _P_Fax; set => SetValue(ref _P_Fax, value, "P_Fax"); }
        private string _P_Fax;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Mobile { get => _P_Mobile; set => SetValue(ref _P_Mobile, value, "P_Mobile"); }
        private string _P_Mobile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Email { get => _P_Email; set => SetValue(ref _P_Email, value, "P_Email"); }
        private string _P_Email;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_WebLink { get => _P_WebLink; set => SetValue(ref _P_WebLink, value, "P_WebLink"); }
        private string _P_WebLink;

        /// <summary>
        /// A nullable Guid, named without the _REF suffix that the other Guid? columns in this
        /// class carry.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? P_UserGroup { get => _P_UserGroup; set => SetValue(ref _P_UserGroup, value, "P_UserGroup"); }
        private Guid? _P_UserGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_UserName { get => _P_UserName; set => SetValue(ref _P_UserName, value, "P_UserName"); }
        private string _P_UserName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Password { get => _P_Password; set => SetValue(ref _P_Password, value, "P_Password"); }
        private string _P_Password;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_LanID { get => _P_LanID; set => SetValue(ref _P_LanID, value, "P_LanID"); }
        private string _P_LanID;

        /// <summary>
        /// Despite the _REF suffix this column is a string, unlike the Guid? columns such as
        /// P_Participant_REF. It cannot be compared with a Guid key without converting it first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string P_Foreign_REF { get => _P_Foreign_REF; set => SetValue(ref _P_Foreign_REF, value, "P_Foreign_REF"); }
        private string _P_Foreign_REF;

        /// <summary>
        /// A plain nullable int. Ordering by it must decide where rows with null go, because the
        /// property supplies no default.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? P_SortOrder { get => _P_SortOrder; set => SetValue(ref _P_SortOrder, value, "P_SortOrder"); }
        private int? _P_SortOrder;

        /// <summary>
        /// A nullable decimal that the class stores and returns without any interpretation.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? P_SysData { get => _P_SysData; set => SetValue(ref _P_SysData, value, "P_SysData"); }
        private decimal? _P_SysData;

        /// <summary>
        /// UpdateDeletedTime locates this column by reflection, as the first public property ending
        /// in "_Deleted" whose type is DateTime?. P_Deleted is the only one on PARTICIPANT, so
        /// renaming it or changing its type would make that call set nothing, without an error.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? P_Deleted { get => _P_Deleted; set => SetValue(ref _P_Deleted, value, "P_Deleted"); }
        /// <summary>
        /// UpdateDeletedTime writes this field through the setter, because PropertyInfo.SetValue
        /// calls the property setter rather than the field.
        /// </summary>
        private DateTime? _P_Deleted;

        /// <summary>
        /// A nullable DateTime column. Within this class only its own setter assigns it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? P_TimeStamp { get => _P_TimeStamp; set => SetValue(ref _P_TimeStamp, value, "P_TimeStamp"); }
        private DateTime? _P_TimeStamp;
    }
}
