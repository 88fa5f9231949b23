/*
 * Holds one JOBINVOICE row as a plain property bag with no calculation of its own. JI_PK,
 * JI_Job_FK and JI_InvoiceTo_REF are the only non-nullable columns, so every invoice carries a job
 * and an InvoiceTo reference, while both copy-to references and the clerk may be null. Money
 * values are nullable decimals throughout.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy JOBINVOICE table: one property a column.</summary>
public class JOBINVOICE
{
    public Guid JI_PK { get; set; }
    public Guid JI_Job_FK { get; set; }
    public Guid? JI_JobVariant_REF { get; set; }
    /// <summary>
    /// Unlike JI_CopyTo1_REF and JI_CopyTo2_REF below, this reference is non-nullable, so it always
    /// has a value.
    /// </summary>
    public Guid JI_InvoiceTo_REF { get; set; }
    public Guid? JI_CopyTo1_REF { get; set; }
    public Guid? JI_CopyTo2_REF { get; set; }
    public Guid? JI_Clerk_REF { get; set; }
    public string JI_Key { get; set; }
    public string JI_Type { get; set; }
    public string JI_Number { get; set; }
    public string JI_Description { get; set; }
    public DateTime? JI_Date { get; set; }
    public string JI_Revision { get; set; }
    public DateTime? JI_RevisionDate { get; set; }
    public DateTime? JI_ExecutionDate { get; set; }
    public string JI_Status { get; set; }
    public long? JI_Condition { get; set; }
    public string JI_EnteredBy { get; set; }
    public decimal? JI_GrossAmount { get; set; }
    /// <summary>
    /// This is the first of three discount slots with the same five columns: text, code, and
    /// nullable decimal ref, rate and amount; the class does not derive the amount from the rate.
    /// </summary>
    public string JI_Discount1Text { get; set; }
    public string JI_Discount1Code { get; set; }
    public decimal? JI_Discount1Ref { get; set; }
    public decimal? JI_Discount1Rate { get; set; }
    public decimal? JI_Discount1Amount { get; set; }
    public string JI_Discount2Text { get; set; }
    public string JI_Discount2Code { get; set; }
    public decimal? JI_Discount2Ref { get; set; }
    public decimal? JI_Discount2Rate { get; set; }
    public decimal? JI_Discount2Amount { get; set; }
    public string JI_Discount3Text { get; set; }
    public string JI_Discount3Code { get; set; }
    public decimal? JI_Discount3Ref { get; set; }
    public decimal? JI_Discount3Rate { get; set; }
    public decimal? JI_Discount3Amount { get; set; }
    /// <summary>
    /// JI_VATIncluded is bool?, so null is a third state distinct from false.
    /// </summary>
    public bool? JI_VATIncluded { get; set; }
    public decimal? JI_VATRate { get; set; }
    public decimal? JI_VATAmount { get; set; }
    public decimal? JI_NetAmount { get; set; }
    public string JI_IncomeAccount { get; set; }
    public string JI_CostUnit { get; set; }
    /// <summary>
    /// The old gross, net and VAT amounts sit beside the current ones as separate nullable
    /// decimals, and nothing here copies values between them.
    /// </summary>
    public decimal? JI_OldGrossAmount { get; set; }
    public decimal? JI_OldNetAmount { get; set; }
    public decimal? JI_OldVATAmount { get; set; }
    public string JI_TermsOfPayment1Text { get; set; }
    /// <summary>
    /// Days is held as a string in all three terms-of-payment slots, while each slot's rate and
    /// amount are nullable decimals.
    /// </summary>
    public string JI_TermsOfPayment1Days { get; set; }
    public decimal? JI_TermsOfPayment1Rate { get; set; }
    public decimal? JI_TermsOfPayment1Amount { get; set; }
    public string JI_TermsOfPayment2Text { get; set; }
    public string JI_TermsOfPayment2Days { get; set; }
    public decimal? JI_TermsOfPayment2Rate { get; set; }
    public decimal? JI_TermsOfPayment2Amount { get; set; }
    public string JI_TermsOfPayment3Text { get; set; }
    public string JI_TermsOfPayment3Days { get; set; }
    public decimal? JI_TermsOfPayment3Rate { get; set; }
    public decimal? JI_TermsOfPayment3Amount { get; set; }
    public decimal? JI_AmountPaid { get; set; }
    public DateTime? JI_DatePaid { get; set; }
    public string JI_Memo { get; set; }
    public string JI_HeaderAdvert { get; set; }
    public string JI_FooterAdvert { get; set; }
    public int? JI_SortOrder { get; set; }
    public decimal? JI_SysData { get; set; }
    public DateTime? JI_Deleted { get; set; }
    public DateTime? JI_TimeStamp { get; set; }
}
