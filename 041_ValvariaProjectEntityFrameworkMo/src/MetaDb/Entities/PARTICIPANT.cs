/*
 * Keeps one record as a flat set of public auto-properties with no behaviour, so each setter
 * accepts any value and nothing keeps related columns in step. Apart from the Guid key, every
 * column is either a nullable value type or a string that the disabled nullable context lets
 * remain null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy PARTICIPANT table: one property a column.</summary>
public class PARTICIPANT
{
    public Guid P_PK { get; set; }
    /// <summary>
    /// Nothing here stops this reference from equalling P_PK of the same row.
    /// </summary>
    public Guid? P_Participant_REF { get; set; }
    public string P_Key { get; set; }
    public string P_Type { get; set; }
    public string P_AddressType { get; set; }
    public string P_Language { get; set; }
    public string P_Display { get; set; }
    public string P_Title { get; set; }
    public string P_Name1 { get; set; }
    public string P_Name2 { get; set; }
    public string P_Name3 { get; set; }
    public string P_Name4 { get; set; }
    public string P_Address1 { get; set; }
    public string P_Address2 { get; set; }
    public string P_Address3 { get; set; }
    public string P_Address4 { get; set; }
    public string P_POBox { get; set; }
    public string P_ZipCode { get; set; }
    public string P_City { get; set; }
    public string P_Country { get; set; }
    public int? P_MailMask { get; set; }
    public string P_AddressNo { get; set; }
    public string P_Salutation { get; set; }
    public string P_Reference { get; set; }
    public string P_Responsible { get; set; }
    public Guid? P_Responsible1_REF { get; set; }
    public Guid? P_Responsible2_REF { get; set; }
    public string P_MemoExt { get; set; }
    public string P_MemoInt { get; set; }
    public string P_LogoFile { get; set; }
    public string P_HeaderText { get; set; }
    public string P_FooterText { get; set; }
    public string P_PromoText { get; set; }
    public string P_LetterTitle { get; set; }
    /// <summary>
    /// There is no range check here, so negative values are accepted as readily as positive ones.
    /// </summary>
    public decimal? P_Discount { get; set; }
    /// <summary>
    /// Each of these bool? flags has three states, so the caller must decide what a null means.
    /// Comparing with == true treats null as false.
    /// </summary>
    public bool? P_OrderRequired { get; set; }
    public bool? P_PartialInvoice { get; set; }
    public bool? P_Prepayment { get; set; }
    public int? P_CustomerLevel { get; set; }
    public Guid? P_TermsOfPayment_REF { get; set; }
    public int? P_FunctionMask { get; set; }
    public bool? P_Secured { get; set; }
    /// <summary>
    /// The five Is flags are separate columns. Nothing forces them to be mutually exclusive, so a
    /// row may hold true in several at once.
    /// </summary>
    public bool? P_IsClient { get; set; }
    public bool? P_IsContractor { get; set; }
    public bool? P_IsManager { get; set; }
    public bool? P_IsMandator { get; set; }
    public bool? P_IsDefault { get; set; }
    public string P_Phone { get; set; }
    public string P_Fax { get; set; }
    public string P_Mobile { get; set; }
    public string P_Email { get; set; }
    public string P_WebLink { get; set; }
    public Guid? P_UserGroup { get; set; }
    public string P_UserName { get; set; }
    public string P_Password { get; set; }
    public string P_LanID { get; set; }
    public string P_Foreign_REF { get; set; }
    public int? P_SortOrder { get; set; }
    public decimal? P_SysData { get; set; }
    public DateTime? P_Deleted { get; set; }
    public DateTime? P_TimeStamp { get; set; }
}
