// Generated from the OPERATOR table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>OPERATOR row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "OPERATOR")]
    [Serializable]
    public partial class OPERATOR : TrackedEntity
    {
        /// <summary>
        /// OP_PK is the only property marked EntityKeyProperty = true, so it alone forms the entity
        /// key of the WCMETAModel OPERATOR type named on the class. Its IsNullable = false matches
        /// the non-nullable Guid. The setter passes the backing field by ref, together with the
        /// literal "OP_PK", to the inherited SetValue, and every property here follows that
        /// pattern. That literal always equals the property name, but the compiler does not tie the
        /// two together, so a rename must update the string as well.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OP_PK { get => _OP_PK; set => SetValue(ref _OP_PK, value, "OP_PK"); }
        /// <summary>
        /// Backing field of the key. Because the class is [Serializable], fields such as this one
        /// are what serialization stores. Assigning the field directly skips the SetValue call that
        /// the setter makes.
        /// </summary>
        private Guid _OP_PK;

        /// <summary>
        /// A nullable Guid column. Unlike OP_PK it may hold null, so code that reads it has to
        /// check HasValue before using Value, which throws on null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OP_Operator_REF { get => _OP_Operator_REF; set => SetValue(ref _OP_Operator_REF, value, "OP_Operator_REF"); }
        private Guid? _OP_Operator_REF;

        /// <summary>
        /// Most of the columns from here on are nullable strings. On a string, IsNullable = true
        /// only says the column may hold null. The property adds no trimming, length check or
        /// default of its own and returns exactly what its field holds.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Key { get => _OP_Key; set => SetValue(ref _OP_Key, value, "OP_Key"); }
        private string _OP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Type { get => _OP_Type; set => SetValue(ref _OP_Type, value, "OP_Type"); }
        private string _OP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Language { get => _OP_Language; set => SetValue(ref _OP_Language, value, "OP_Language"); }
        private string _OP_Language;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Title { get => _OP_Title; set => SetValue(ref _OP_Title, value, "OP_Title"); }
        private string _OP_Title;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Display { get => _OP_Display; set => SetValue(ref _OP_Display, value, "OP_Display"); }
        private string _OP_Display;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_CallSign { get => _OP_CallSign; set => SetValue(ref _OP_CallSign, value, "OP_CallSign"); }
        private string _OP_CallSign;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Name1 { get => _OP_Name1; set => SetValue(ref _OP_Name1, value, "OP_Name1"); }
        private string _OP_Name1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Name2 { get => _OP_Name2; set => SetValue(ref _OP_Name2, value, "OP_Name2"); }
        private string _OP_Name2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Address1 { get => _OP_Address1; set => SetValue(ref _OP_Address1, value, "OP_Address1"); }
        private string _OP_Address1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Address2 { get => _OP_Address2; set => SetValue(ref _OP_Address2, value, "OP_Address2"); }
        private string _OP_Address2;

        /// <summary>
        /// The postcode is kept as a string, not a number, so leading zeros survive. Ordinal
        /// comparison treats it as text, so "10115" sorts before "9020".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_ZipCode { get => _OP_ZipCode; set => SetValue(ref _OP_ZipCode, value, "OP_ZipCode"); }
        private string _OP_ZipCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_City { get => _OP_City; set => SetValue(ref _OP_City, value, "OP_City"); }
        private string _OP_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Country { get => _OP_Country; set => SetValue(ref _OP_Country, value, "OP_Country"); }
        private string _OP_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Disposability { get => _OP_Disposability; set => SetValue(ref _OP_Disposability, value, "OP_Disposability"); }
        private string _OP_Disposability;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_OperatingState { get => _OP_OperatingState; set => SetValue(ref _OP_OperatingState, value, "OP_OperatingState"); }
        private string _OP_OperatingState;

        /// <summary>
        /// Kept as decimal? so a missing value stays null rather than turning into 0. The getter
        /// returns the field unchanged, with no rounding or unit conversion.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OP_ServiceTime { get => _OP_ServiceTime; set => SetValue(ref _OP_ServiceTime, value, "OP_ServiceTime"); }
        private decimal? _OP_ServiceTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_CertificateNo { get => _OP_CertificateNo; set => SetValue(ref _OP_CertificateNo, value, "OP_CertificateNo"); }
        private string _OP_CertificateNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Internal { get => _OP_Internal; set => SetValue(ref _OP_Internal, value, "OP_Internal"); }
        private string _OP_Internal;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_InternalMail { get => _OP_InternalMail; set => SetValue(ref _OP_InternalMail, value, "OP_InternalMail"); }
        private string _OP_InternalMail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Home { get => _OP_Home; set => SetValue(ref _OP_Home, value, "OP_Home"); }
        private string _OP_Home;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_HomeMail { get => _OP_HomeMail; set => SetValue(ref _OP_HomeMail, value, "OP_HomeMail"); }
        private string _OP_HomeMail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Mobile { get => _OP_Mobile; set => SetValue(ref _OP_Mobile, value, "OP_Mobile"); }
        private string _OP_Mobile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_MobileMail { get => _OP_MobileMail; set => SetValue(ref _OP_MobileMail, value, "OP_MobileMail"); }
        private string _OP_MobileMail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Memo { get => _OP_Memo; set => SetValue(ref _OP_Memo, value, "OP_Memo"); }
        private string _OP_Memo;

        /// <summary>
        /// A nullable int, in which null and 0 are different values. The property accepts any int
        /// without checking which bits are set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OP_FunctionMask { get => _OP_FunctionMask; set => SetValue(ref _OP_FunctionMask, value, "OP_FunctionMask"); }
        private int? _OP_FunctionMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_PersonnelNo { get => _OP_PersonnelNo; set => SetValue(ref _OP_PersonnelNo, value, "OP_PersonnelNo"); }
        private string _OP_PersonnelNo;

        /// <summary>
        /// OP_Age and OP_Birthday below are separate columns. Neither setter reads or updates the
        /// other, so nothing in this class keeps them consistent.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OP_Age { get => _OP_Age; set => SetValue(ref _OP_Age, value, "OP_Age"); }
        private int? _OP_Age;

        /// <summary>
        /// A DateTime? column. The property itself does not strip a time-of-day part or convert
        /// between time zones.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OP_Birthday { get => _OP_Birthday; set => SetValue(ref _OP_Birthday, value, "OP_Birthday"); }
        private DateTime? _OP_Birthday;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Function { get => _OP_Function; set => SetValue(ref _OP_Function, value, "OP_Function"); }
        private string _OP_Function;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Profession { get => _OP_Profession; set => SetValue(ref _OP_Profession, value, "OP_Profession"); }
        private string _OP_Profession;

        /// <summary>
        /// Only a file name or path string is stored here. The property neither checks that the
        /// file exists nor resolves a relative path.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_PictureFile { get => _OP_PictureFile; set => SetValue(ref _OP_PictureFile, value, "OP_PictureFile"); }
        private string _OP_PictureFile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_SocialSecurityNo { get => _OP_SocialSecurityNo; set => SetValue(ref _OP_SocialSecurityNo, value, "OP_SocialSecurityNo"); }
        private string _OP_SocialSecurityNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_PayrollAccount { get => _OP_PayrollAccount; set => SetValue(ref _OP_PayrollAccount, value, "OP_PayrollAccount"); }
        private string _OP_PayrollAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_CostCenterNo { get => _OP_CostCenterNo; set => SetValue(ref _OP_CostCenterNo, value, "OP_CostCenterNo"); }
        private string _OP_CostCenterNo;

        /// <summary>
        /// OP_HourlyRate1 and OP_HourlyRate2 are independent nullable decimals. No relation between
        /// them, such as one being at least the other, is enforced here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OP_HourlyRate1 { get => _OP_HourlyRate1; set => SetValue(ref _OP_HourlyRate1, value, "OP_HourlyRate1"); }
        private decimal? _OP_HourlyRate1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OP_HourlyRate2 { get => _OP_HourlyRate2; set => SetValue(ref _OP_HourlyRate2, value, "OP_HourlyRate2"); }
        private decimal? _OP_HourlyRate2;

        /// <summary>
        /// Despite its _REF suffix this column is a string, not a Guid? like OP_Operator_REF. It
        /// therefore cannot be compared with the Guid keys without a conversion.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OP_Foreign_REF { get => _OP_Foreign_REF; set => SetValue(ref _OP_Foreign_REF, value, "OP_Foreign_REF"); }
        private string _OP_Foreign_REF;

        /// <summary>
        /// A plain nullable int. Any ordering that uses it must decide where rows with null go,
        /// because the property supplies no default.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OP_SortOrder { get => _OP_SortOrder; set => SetValue(ref _OP_SortOrder, value, "OP_SortOrder"); }
        private int? _OP_SortOrder;

        /// <summary>
        /// A nullable decimal that this class stores and returns without interpreting it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OP_SysData { get => _OP_SysData; set => SetValue(ref _OP_SysData, value, "OP_SysData"); }
        private decimal? _OP_SysData;

        /// <summary>
        /// The extension UpdateDeletedTime uses reflection to find the first public property whose
        /// name ends with "_Deleted" and whose type is DateTime?, and then sets it. OP_Deleted is
        /// the only such property on OPERATOR. Renaming it or changing its type would make that
        /// call do nothing, without an error, because it uses property?.SetValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OP_Deleted { get => _OP_Deleted; set => SetValue(ref _OP_Deleted, value, "OP_Deleted"); }
        /// <summary>
        /// UpdateDeletedTime reaches this field only through the setter, because
        /// PropertyInfo.SetValue invokes the property setter. A deletion time written that way
        /// therefore also goes through SetValue.
        /// </summary>
        private DateTime? _OP_Deleted;

        /// <summary>
        /// A nullable DateTime column. The only thing in this class that assigns it is its own
        /// setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OP_TimeStamp { get => _OP_TimeStamp; set => SetValue(ref _OP_TimeStamp, value, "OP_TimeStamp"); }
        private DateTime? _OP_TimeStamp;
    }
}
