/*
 * Exposes forty-four values of one record as typed properties, each forwarding to DataModelBase
 * through GetPropertyValue<T> on read and SetPropertyValue<T> on write. The property name serves
 * as the key string and the property type as T. No field or logic is declared, so related values
 * such as OP_Age and OP_Birthday, or OP_Name1 and OP_Name2, are stored and returned independently,
 * and none is computed from another. Most members are strings; the rest are Guid, Guid?, int?,
 * decimal?, DateTime? and one byte[].
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class OPERATOR : DataModelBase
    {
        /// <summary>
        /// OP_PK is a non-nullable Guid, so it always yields a Guid value and null cannot be
        /// written to it.
        /// </summary>
        public System.Guid OP_PK
        {
            get { return GetPropertyValue<System.Guid>("OP_PK"); }
            set { SetPropertyValue<System.Guid>(value, "OP_PK"); }
        }
        /// <summary>
        /// OP_Operator_REF has the same Guid type as OP_PK but is nullable, and no check ties the
        /// two together.
        /// </summary>
        public System.Guid? OP_Operator_REF
        {
            get { return GetPropertyValue<System.Guid?>("OP_Operator_REF"); }
            set { SetPropertyValue<System.Guid?>(value, "OP_Operator_REF"); }
        }
        public string OP_Key
        {
            get { return GetPropertyValue<string>("OP_Key"); }
            set { SetPropertyValue<string>(value, "OP_Key"); }
        }
        public string OP_Type
        {
            get { return GetPropertyValue<string>("OP_Type"); }
            set { SetPropertyValue<string>(value, "OP_Type"); }
        }
        /// <summary>
        /// OP_Language is free text; no culture lookup or validation happens when it is set.
        /// </summary>
        public string OP_Language
        {
            get { return GetPropertyValue<string>("OP_Language"); }
            set { SetPropertyValue<string>(value, "OP_Language"); }
        }
        public string OP_Title
        {
            get { return GetPropertyValue<string>("OP_Title"); }
            set { SetPropertyValue<string>(value, "OP_Title"); }
        }
        /// <summary>
        /// OP_Display is its own stored string and is not built from OP_Title, OP_Name1 or
        /// OP_Name2.
        /// </summary>
        public string OP_Display
        {
            get { return GetPropertyValue<string>("OP_Display"); }
            set { SetPropertyValue<string>(value, "OP_Display"); }
        }
        /// <summary>
        /// OP_CallSign is stored separately from OP_Key, and nothing in this class requires either
        /// to be unique.
        /// </summary>
        public string OP_CallSign
        {
            get { return GetPropertyValue<string>("OP_CallSign"); }
            set { SetPropertyValue<string>(value, "OP_CallSign"); }
        }
        public string OP_Name1
        {
            get { return GetPropertyValue<string>("OP_Name1"); }
            set { SetPropertyValue<string>(value, "OP_Name1"); }
        }
        public string OP_Name2
        {
            get { return GetPropertyValue<string>("OP_Name2"); }
            set { SetPropertyValue<string>(value, "OP_Name2"); }
        }
        public string OP_Address1
        {
            get { return GetPropertyValue<string>("OP_Address1"); }
            set { SetPropertyValue<string>(value, "OP_Address1"); }
        }
        public string OP_Address2
        {
            get { return GetPropertyValue<string>("OP_Address2"); }
            set { SetPropertyValue<string>(value, "OP_Address2"); }
        }
        /// <summary>
        /// OP_ZipCode is a string, so leading zeros and letters survive, and it is not checked
        /// against OP_City or OP_Country.
        /// </summary>
        public string OP_ZipCode
        {
            get { return GetPropertyValue<string>("OP_ZipCode"); }
            set { SetPropertyValue<string>(value, "OP_ZipCode"); }
        }
        public string OP_City
        {
            get { return GetPropertyValue<string>("OP_City"); }
            set { SetPropertyValue<string>(value, "OP_City"); }
        }
        public string OP_Country
        {
            get { return GetPropertyValue<string>("OP_Country"); }
            set { SetPropertyValue<string>(value, "OP_Country"); }
        }
        public string OP_Disposability
        {
            get { return GetPropertyValue<string>("OP_Disposability"); }
            set { SetPropertyValue<string>(value, "OP_Disposability"); }
        }
        public string OP_OperatingState
        {
            get { return GetPropertyValue<string>("OP_OperatingState"); }
            set { SetPropertyValue<string>(value, "OP_OperatingState"); }
        }
        /// <summary>
        /// OP_ServiceTime is decimal? with no unit fixed here, so fractional values are kept
        /// exactly.
        /// </summary>
        public decimal? OP_ServiceTime
        {
            get { return GetPropertyValue<decimal?>("OP_ServiceTime"); }
            set { SetPropertyValue<decimal?>(value, "OP_ServiceTime"); }
        }
        public string OP_CertificateNo
        {
            get { return GetPropertyValue<string>("OP_CertificateNo"); }
            set { SetPropertyValue<string>(value, "OP_CertificateNo"); }
        }
        public string OP_Internal
        {
            get { return GetPropertyValue<string>("OP_Internal"); }
            set { SetPropertyValue<string>(value, "OP_Internal"); }
        }
        /// <summary>
        /// Internal, Home and Mobile each have a separate ...Mail partner under its own key, so
        /// either half of a pair can be set or cleared without the other.
        /// </summary>
        public string OP_InternalMail
        {
            get { return GetPropertyValue<string>("OP_InternalMail"); }
            set { SetPropertyValue<string>(value, "OP_InternalMail"); }
        }
        public string OP_Home
        {
            get { return GetPropertyValue<string>("OP_Home"); }
            set { SetPropertyValue<string>(value, "OP_Home"); }
        }
        public string OP_HomeMail
        {
            get { return GetPropertyValue<string>("OP_HomeMail"); }
            set { SetPropertyValue<string>(value, "OP_HomeMail"); }
        }
        public string OP_Mobile
        {
            get { return GetPropertyValue<string>("OP_Mobile"); }
            set { SetPropertyValue<string>(value, "OP_Mobile"); }
        }
        public string OP_MobileMail
        {
            get { return GetPropertyValue<string>("OP_MobileMail"); }
            set { SetPropertyValue<string>(value, "OP_MobileMail"); }
        }
        public string OP_Memo
        {
            get { return GetPropertyValue<string>("OP_Memo"); }
            set { SetPropertyValue<string>(value, "OP_Memo"); }
        }
        /// <summary>
        /// OP_FunctionMask is an int? kept as is; the class defines no bit meanings and does not
        /// keep it in step with OP_Function.
        /// </summary>
        public int? OP_FunctionMask
        {
            get { return GetPropertyValue<int?>("OP_FunctionMask"); }
            set { SetPropertyValue<int?>(value, "OP_FunctionMask"); }
        }
        public string OP_PersonnelNo
        {
            get { return GetPropertyValue<string>("OP_PersonnelNo"); }
            set { SetPropertyValue<string>(value, "OP_PersonnelNo"); }
        }
        /// <summary>
        /// OP_Age is stored rather than derived from OP_Birthday, so the two can disagree unless
        /// callers update both.
        /// </summary>
        public int? OP_Age
        {
            get { return GetPropertyValue<int?>("OP_Age"); }
            set { SetPropertyValue<int?>(value, "OP_Age"); }
        }
        public System.DateTime? OP_Birthday
        {
            get { return GetPropertyValue<System.DateTime?>("OP_Birthday"); }
            set { SetPropertyValue<System.DateTime?>(value, "OP_Birthday"); }
        }
        public string OP_Function
        {
            get { return GetPropertyValue<string>("OP_Function"); }
            set { SetPropertyValue<string>(value, "OP_Function"); }
        }
        public string OP_Profession
        {
            get { return GetPropertyValue<string>("OP_Profession"); }
            set { SetPropertyValue<string>(value, "OP_Profession"); }
        }
        /// <summary>
        /// OP_PictureFile and OP_PictureImage are independent: setting the file name does not load
        /// the bytes, and setting the bytes does not change the name.
        /// </summary>
        public string OP_PictureFile
        {
            get { return GetPropertyValue<string>("OP_PictureFile"); }
            set { SetPropertyValue<string>(value, "OP_PictureFile"); }
        }
        /// <summary>
        /// byte[] is a reference type, so null is a legal value here even though no ? is written.
        /// </summary>
        public byte[] OP_PictureImage
        {
            get { return GetPropertyValue<byte[]>("OP_PictureImage"); }
            set { SetPropertyValue<byte[]>(value, "OP_PictureImage"); }
        }
        /// <summary>
        /// OP_SocialSecurityNo, OP_PayrollAccount and OP_CostCenterNo are plain strings passed
        /// through without any format check.
        /// </summary>
        public string OP_SocialSecurityNo
        {
            get { return GetPropertyValue<string>("OP_SocialSecurityNo"); }
            set { SetPropertyValue<string>(value, "OP_SocialSecurityNo"); }
        }
        public string OP_PayrollAccount
        {
            get { return GetPropertyValue<string>("OP_PayrollAccount"); }
            set { SetPropertyValue<string>(value, "OP_PayrollAccount"); }
        }
        public string OP_CostCenterNo
        {
            get { return GetPropertyValue<string>("OP_CostCenterNo"); }
            set { SetPropertyValue<string>(value, "OP_CostCenterNo"); }
        }
        /// <summary>
        /// OP_HourlyRate1 and OP_HourlyRate2 are separate decimal? values; no rate is chosen or
        /// combined in this class.
        /// </summary>
        public decimal? OP_HourlyRate1
        {
            get { return GetPropertyValue<decimal?>("OP_HourlyRate1"); }
            set { SetPropertyValue<decimal?>(value, "OP_HourlyRate1"); }
        }
        public decimal? OP_HourlyRate2
        {
            get { return GetPropertyValue<decimal?>("OP_HourlyRate2"); }
            set { SetPropertyValue<decimal?>(value, "OP_HourlyRate2"); }
        }
        /// <summary>
        /// OP_Foreign_REF is a string rather than a Guid, unlike OP_Operator_REF.
        /// </summary>
        public string OP_Foreign_REF
        {
            get { return GetPropertyValue<string>("OP_Foreign_REF"); }
            set { SetPropertyValue<string>(value, "OP_Foreign_REF"); }
        }
        /// <summary>
        /// OP_SortOrder is an int?, so null is allowed and values are limited to the Int32 range.
        /// </summary>
        public int? OP_SortOrder
        {
            get { return GetPropertyValue<int?>("OP_SortOrder"); }
            set { SetPropertyValue<int?>(value, "OP_SortOrder"); }
        }
        public decimal? OP_SysData
        {
            get { return GetPropertyValue<decimal?>("OP_SysData"); }
            set { SetPropertyValue<decimal?>(value, "OP_SysData"); }
        }
        /// <summary>
        /// OP_Deleted is a DateTime? of its own; setting it does not change OP_TimeStamp or any
        /// other member here.
        /// </summary>
        public System.DateTime? OP_Deleted
        {
            get { return GetPropertyValue<System.DateTime?>("OP_Deleted"); }
            set { SetPropertyValue<System.DateTime?>(value, "OP_Deleted"); }
        }
        public System.DateTime? OP_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>("OP_TimeStamp"); }
            set { SetPropertyValue<System.DateTime?>(value, "OP_TimeStamp"); }
        }
    }
}
