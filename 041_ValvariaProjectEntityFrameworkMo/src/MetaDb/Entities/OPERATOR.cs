/*
 * Keeps one record as public auto-properties with no behaviour. Every column except the Guid key
 * is either a nullable value type or a string that the disabled nullable context lets stay null.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy OPERATOR table: one property a column.</summary>
public class OPERATOR
{
    public Guid OP_PK { get; set; }
    /// <summary>
    /// Nothing here stops this reference from equalling OP_PK of the same row.
    /// </summary>
    public Guid? OP_Operator_REF { get; set; }
    public string OP_Key { get; set; }
    public string OP_Type { get; set; }
    public string OP_Language { get; set; }
    public string OP_Title { get; set; }
    public string OP_Display { get; set; }
    public string OP_CallSign { get; set; }
    public string OP_Name1 { get; set; }
    public string OP_Name2 { get; set; }
    public string OP_Address1 { get; set; }
    public string OP_Address2 { get; set; }
    public string OP_ZipCode { get; set; }
    public string OP_City { get; set; }
    public string OP_Country { get; set; }
    public string OP_Disposability { get; set; }
    public string OP_OperatingState { get; set; }
    public decimal? OP_ServiceTime { get; set; }
    public string OP_CertificateNo { get; set; }
    public string OP_Internal { get; set; }
    public string OP_InternalMail { get; set; }
    public string OP_Home { get; set; }
    public string OP_HomeMail { get; set; }
    public string OP_Mobile { get; set; }
    public string OP_MobileMail { get; set; }
    public string OP_Memo { get; set; }
    public int? OP_FunctionMask { get; set; }
    public string OP_PersonnelNo { get; set; }
    /// <summary>
    /// Age and birthday are stored side by side and nothing recomputes one from the other, so they
    /// can disagree. For example, a row may hold OP_Age 30 while OP_Birthday is null.
    /// </summary>
    public int? OP_Age { get; set; }
    public DateTime? OP_Birthday { get; set; }
    public string OP_Function { get; set; }
    public string OP_Profession { get; set; }
    public string OP_PictureFile { get; set; }
    public string OP_SocialSecurityNo { get; set; }
    public string OP_PayrollAccount { get; set; }
    public string OP_CostCenterNo { get; set; }
    /// <summary>
    /// These are two independent nullable decimal rates. No rule here orders them or requires the
    /// second when the first is set.
    /// </summary>
    public decimal? OP_HourlyRate1 { get; set; }
    public decimal? OP_HourlyRate2 { get; set; }
    public string OP_Foreign_REF { get; set; }
    public int? OP_SortOrder { get; set; }
    public decimal? OP_SysData { get; set; }
    public DateTime? OP_Deleted { get; set; }
    public DateTime? OP_TimeStamp { get; set; }
}
