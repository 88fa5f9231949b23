// Generated from the JOBINVOICE table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBINVOICE row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBINVOICE")]
    [Serializable]
    public partial class JOBINVOICE : TrackedEntity
    {
        /// <summary>
        /// JI_PK is the only EntityKeyProperty in JOBINVOICE. As elsewhere, its setter's literal
        /// "JI_PK" must keep matching the property name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JI_PK { get => _JI_PK; set => SetValue(ref _JI_PK, value, "JI_PK"); }
        private Guid _JI_PK;

        /// <summary>
        /// JI_Job_FK is a non-nullable Guid in both the attribute and the CLR type, so every
        /// invoice row carries a value here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JI_Job_FK { get => _JI_Job_FK; set => SetValue(ref _JI_Job_FK, value, "JI_Job_FK"); }
        private Guid _JI_Job_FK;

        /// <summary>
        /// JI_JobVariant_REF is nullable, so an invoice can exist with no variant set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JI_JobVariant_REF { get => _JI_JobVariant_REF; set => SetValue(ref _JI_JobVariant_REF, value, "JI_JobVariant_REF"); }
        private Guid? _JI_JobVariant_REF;

        /// <summary>
        /// JI_InvoiceTo_REF is the only member ending in _REF, across the four classes here, that
        /// is declared IsNullable = false with a plain Guid type. Code must assign it and cannot
        /// clear it to null the way it can the other _REF links.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JI_InvoiceTo_REF { get => _JI_InvoiceTo_REF; set => SetValue(ref _JI_InvoiceTo_REF, value, "JI_InvoiceTo_REF"); }
        private Guid _JI_InvoiceTo_REF;

        /// <summary>
        /// JI_CopyTo1_REF and JI_CopyTo2_REF are two independent nullable Guids. Setting the second
        /// does not require the first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JI_CopyTo1_REF { get => _JI_CopyTo1_REF; set => SetValue(ref _JI_CopyTo1_REF, value, "JI_CopyTo1_REF"); }
        private Guid? _JI_CopyTo1_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JI_CopyTo2_REF { get => _JI_CopyTo2_REF; set => SetValue(ref _JI_CopyTo2_REF, value, "JI_CopyTo2_REF"); }
        private Guid? _JI_CopyTo2_REF;

        /// <summary>
        /// JI_Clerk_REF is a nullable Guid link, while JI_EnteredBy further down is a plain string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JI_Clerk_REF { get => _JI_Clerk_REF; set => SetValue(ref _JI_Clerk_REF, value, "JI_Clerk_REF"); }
        private Guid? _JI_Clerk_REF;

        /// <summary>
        /// JI_Key, JI_Type and JI_Number are strings. An invoice number ordered as text puts "100"
        /// before "99", so numeric ordering needs parsing.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Key { get => _JI_Key; set => SetValue(ref _JI_Key, value, "JI_Key"); }
        private string _JI_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Type { get => _JI_Type; set => SetValue(ref _JI_Type, value, "JI_Type"); }
        private string _JI_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Number { get => _JI_Number; set => SetValue(ref _JI_Number, value, "JI_Number"); }
        private string _JI_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Description { get => _JI_Description; set => SetValue(ref _JI_Description, value, "JI_Description"); }
        private string _JI_Description;

        /// <summary>
        /// JI_Date, JI_RevisionDate and JI_ExecutionDate are separate DateTime? columns with no
        /// ordering between them enforced here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_Date { get => _JI_Date; set => SetValue(ref _JI_Date, value, "JI_Date"); }
        private DateTime? _JI_Date;

        /// <summary>
        /// JI_Revision is a string, not an integer, so a revision value like "2" compares as text
        /// against "10".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Revision { get => _JI_Revision; set => SetValue(ref _JI_Revision, value, "JI_Revision"); }
        private string _JI_Revision;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_RevisionDate { get => _JI_RevisionDate; set => SetValue(ref _JI_RevisionDate, value, "JI_RevisionDate"); }
        private DateTime? _JI_RevisionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_ExecutionDate { get => _JI_ExecutionDate; set => SetValue(ref _JI_ExecutionDate, value, "JI_ExecutionDate"); }
        private DateTime? _JI_ExecutionDate;

        /// <summary>
        /// JI_Status is a free string; the class enforces no set of allowed values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Status { get => _JI_Status; set => SetValue(ref _JI_Status, value, "JI_Status"); }
        private string _JI_Status;

        /// <summary>
        /// JI_Condition is the only long? in these classes, a 64-bit nullable integer. Narrowing it
        /// into an int can overflow.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JI_Condition { get => _JI_Condition; set => SetValue(ref _JI_Condition, value, "JI_Condition"); }
        private long? _JI_Condition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_EnteredBy { get => _JI_EnteredBy; set => SetValue(ref _JI_EnteredBy, value, "JI_EnteredBy"); }
        private string _JI_EnteredBy;

        /// <summary>
        /// JI_GrossAmount and the other amount columns are stored values. Each setter passes only
        /// its own field to SetValue, so this class does not recompute totals when a rate or
        /// discount changes.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_GrossAmount { get => _JI_GrossAmount; set => SetValue(ref _JI_GrossAmount, value, "JI_GrossAmount"); }
        private decimal? _JI_GrossAmount;

        /// <summary>
        /// Discount slot 1 has five columns (Text, Code, Ref, Rate, Amount), and slots 2 and 3
        /// repeat the same shape and types. Code touching one slot usually has to address all
        /// three.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount1Text { get => _JI_Discount1Text; set => SetValue(ref _JI_Discount1Text, value, "JI_Discount1Text"); }
        private string _JI_Discount1Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount1Code { get => _JI_Discount1Code; set => SetValue(ref _JI_Discount1Code, value, "JI_Discount1Code"); }
        private string _JI_Discount1Code;

        /// <summary>
        /// JI_Discount1Ref is a decimal?, not a Guid like the _REF links, so it stores a number
        /// rather than a row reference.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount1Ref { get => _JI_Discount1Ref; set => SetValue(ref _JI_Discount1Ref, value, "JI_Discount1Ref"); }
        private decimal? _JI_Discount1Ref;

        /// <summary>
        /// JI_Discount1Rate and JI_Discount1Amount are kept side by side and not derived from each
        /// other here. With lifted operators, a rate of 3 times a null reference amount yields
        /// null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount1Rate { get => _JI_Discount1Rate; set => SetValue(ref _JI_Discount1Rate, value, "JI_Discount1Rate"); }
        private decimal? _JI_Discount1Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount1Amount { get => _JI_Discount1Amount; set => SetValue(ref _JI_Discount1Amount, value, "JI_Discount1Amount"); }
        private decimal? _JI_Discount1Amount;

        /// <summary>
        /// Discount slot 2 mirrors slot 1 column for column: Text and Code as strings, Ref, Rate
        /// and Amount as decimal?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount2Text { get => _JI_Discount2Text; set => SetValue(ref _JI_Discount2Text, value, "JI_Discount2Text"); }
        private string _JI_Discount2Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount2Code { get => _JI_Discount2Code; set => SetValue(ref _JI_Discount2Code, value, "JI_Discount2Code"); }
        private string _JI_Discount2Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount2Ref { get => _JI_Discount2Ref; set => SetValue(ref _JI_Discount2Ref, value, "JI_Discount2Ref"); }
        private decimal? _JI_Discount2Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount2Rate { get => _JI_Discount2Rate; set => SetValue(ref _JI_Discount2Rate, value, "JI_Discount2Rate"); }
        private decimal? _JI_Discount2Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount2Amount { get => _JI_Discount2Amount; set => SetValue(ref _JI_Discount2Amount, value, "JI_Discount2Amount"); }
        private decimal? _JI_Discount2Amount;

        /// <summary>
        /// Discount slot 3 has the same five-column shape, so a loop over slots 1 to 3 can treat
        /// them alike.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount3Text { get => _JI_Discount3Text; set => SetValue(ref _JI_Discount3Text, value, "JI_Discount3Text"); }
        private string _JI_Discount3Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount3Code { get => _JI_Discount3Code; set => SetValue(ref _JI_Discount3Code, value, "JI_Discount3Code"); }
        private string _JI_Discount3Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount3Ref { get => _JI_Discount3Ref; set => SetValue(ref _JI_Discount3Ref, value, "JI_Discount3Ref"); }
        private decimal? _JI_Discount3Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount3Rate { get => _JI_Discount3Rate; set => SetValue(ref _JI_Discount3Rate, value, "JI_Discount3Rate"); }
        private decimal? _JI_Discount3Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount3Amount { get => _JI_Discount3Amount; set => SetValue(ref _JI_Discount3Amount, value, "JI_Discount3Amount"); }
        private decimal? _JI_Discount3Amount;

        /// <summary>
        /// JI_VATIncluded is a three-state bool?. A test like JI_VATIncluded == true treats a null
        /// value as not included.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JI_VATIncluded { get => _JI_VATIncluded; set => SetValue(ref _JI_VATIncluded, value, "JI_VATIncluded"); }
        private bool? _JI_VATIncluded;

        /// <summary>
        /// JI_VATRate, JI_VATAmount and JI_NetAmount are independent decimal? columns. Adding them
        /// with C# lifted operators, for example 100 + null, gives null rather than 100.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_VATRate { get => _JI_VATRate; set => SetValue(ref _JI_VATRate, value, "JI_VATRate"); }
        private decimal? _JI_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_VATAmount { get => _JI_VATAmount; set => SetValue(ref _JI_VATAmount, value, "JI_VATAmount"); }
        private decimal? _JI_VATAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_NetAmount { get => _JI_NetAmount; set => SetValue(ref _JI_NetAmount, value, "JI_NetAmount"); }
        private decimal? _JI_NetAmount;

        /// <summary>
        /// JI_IncomeAccount and JI_CostUnit are strings, so account and cost-unit codes are handled
        /// as text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_IncomeAccount { get => _JI_IncomeAccount; set => SetValue(ref _JI_IncomeAccount, value, "JI_IncomeAccount"); }
        private string _JI_IncomeAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_CostUnit { get => _JI_CostUnit; set => SetValue(ref _JI_CostUnit, value, "JI_CostUnit"); }
        private string _JI_CostUnit;

        /// <summary>
        /// JI_OldGrossAmount, JI_OldNetAmount and JI_OldVATAmount are separate columns beside the
        /// current amounts. The current amounts' setters do not write them, so any copy into the
        /// Old columns happens outside these setters.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_OldGrossAmount { get => _JI_OldGrossAmount; set => SetValue(ref _JI_OldGrossAmount, value, "JI_OldGrossAmount"); }
        private decimal? _JI_OldGrossAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_OldNetAmount { get => _JI_OldNetAmount; set => SetValue(ref _JI_OldNetAmount, value, "JI_OldNetAmount"); }
        private decimal? _JI_OldNetAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_OldVATAmount { get => _JI_OldVATAmount; set => SetValue(ref _JI_OldVATAmount, value, "JI_OldVATAmount"); }
        private decimal? _JI_OldVATAmount;

        /// <summary>
        /// Payment term 1 is a four-column group (Text, Days, Rate, Amount), repeated for terms 2
        /// and 3 with identical types.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment1Text { get => _JI_TermsOfPayment1Text; set => SetValue(ref _JI_TermsOfPayment1Text, value, "JI_TermsOfPayment1Text"); }
        private string _JI_TermsOfPayment1Text;

        /// <summary>
        /// JI_TermsOfPayment1Days is declared as a string. A value such as "30" must be parsed, for
        /// example with int.TryParse, before it can be added to JI_Date through AddDays.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment1Days { get => _JI_TermsOfPayment1Days; set => SetValue(ref _JI_TermsOfPayment1Days, value, "JI_TermsOfPayment1Days"); }
        private string _JI_TermsOfPayment1Days;

        /// <summary>
        /// JI_TermsOfPayment1Rate and JI_TermsOfPayment1Amount are stored separately; neither is
        /// computed from JI_GrossAmount in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment1Rate { get => _JI_TermsOfPayment1Rate; set => SetValue(ref _JI_TermsOfPayment1Rate, value, "JI_TermsOfPayment1Rate"); }
        private decimal? _JI_TermsOfPayment1Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment1Amount { get => _JI_TermsOfPayment1Amount; set => SetValue(ref _JI_TermsOfPayment1Amount, value, "JI_TermsOfPayment1Amount"); }
        private decimal? _JI_TermsOfPayment1Amount;

        /// <summary>
        /// Payment term 2 mirrors term 1, including the string-typed Days column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment2Text { get => _JI_TermsOfPayment2Text; set => SetValue(ref _JI_TermsOfPayment2Text, value, "JI_TermsOfPayment2Text"); }
        private string _JI_TermsOfPayment2Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment2Days { get => _JI_TermsOfPayment2Days; set => SetValue(ref _JI_TermsOfPayment2Days, value, "JI_TermsOfPayment2Days"); }
        private string _JI_TermsOfPayment2Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment2Rate { get => _JI_TermsOfPayment2Rate; set => SetValue(ref _JI_TermsOfPayment2Rate, value, "JI_TermsOfPayment2Rate"); }
        private decimal? _JI_TermsOfPayment2Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment2Amount { get => _JI_TermsOfPayment2Amount; set => SetValue(ref _JI_TermsOfPayment2Amount, value, "JI_TermsOfPayment2Amount"); }
        private decimal? _JI_TermsOfPayment2Amount;

        /// <summary>
        /// Payment term 3 has the same shape, so the three groups can be handled by one routine
        /// indexed 1 to 3.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment3Text { get => _JI_TermsOfPayment3Text; set => SetValue(ref _JI_TermsOfPayment3Text, value, "JI_TermsOfPayment3Text"); }
        private string _JI_TermsOfPayment3Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment3Days { get => _JI_TermsOfPayment3Days; set => SetValue(ref _JI_TermsOfPayment3Days, value, "JI_TermsOfPayment3Days"); }
        private string _JI_TermsOfPayment3Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment3Rate { get => _JI_TermsOfPayment3Rate; set => SetValue(ref _JI_TermsOfPayment3Rate, value, "JI_TermsOfPayment3Rate"); }
        private decimal? _JI_TermsOfPayment3Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment3Amount { get => _JI_TermsOfPayment3Amount; set => SetValue(ref _JI_TermsOfPayment3Amount, value, "JI_TermsOfPayment3Amount"); }
        private decimal? _JI_TermsOfPayment3Amount;

        /// <summary>
        /// JI_AmountPaid and JI_DatePaid are independent and nullable. A payment amount can be
        /// stored without a date, and the reverse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_AmountPaid { get => _JI_AmountPaid; set => SetValue(ref _JI_AmountPaid, value, "JI_AmountPaid"); }
        private decimal? _JI_AmountPaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_DatePaid { get => _JI_DatePaid; set => SetValue(ref _JI_DatePaid, value, "JI_DatePaid"); }
        private DateTime? _JI_DatePaid;

        /// <summary>
        /// JI_Memo, JI_HeaderAdvert and JI_FooterAdvert are nullable strings with no length checks
        /// in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Memo { get => _JI_Memo; set => SetValue(ref _JI_Memo, value, "JI_Memo"); }
        private string _JI_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_HeaderAdvert { get => _JI_HeaderAdvert; set => SetValue(ref _JI_HeaderAdvert, value, "JI_HeaderAdvert"); }
        private string _JI_HeaderAdvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_FooterAdvert { get => _JI_FooterAdvert; set => SetValue(ref _JI_FooterAdvert, value, "JI_FooterAdvert"); }
        private string _JI_FooterAdvert;

        /// <summary>
        /// JI_SortOrder is nullable, so ordering invoices by it has to decide where null values go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JI_SortOrder { get => _JI_SortOrder; set => SetValue(ref _JI_SortOrder, value, "JI_SortOrder"); }
        private int? _JI_SortOrder;

        /// <summary>
        /// JI_SysData follows the decimal? type that every trailing SysData column in this document
        /// shares.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_SysData { get => _JI_SysData; set => SetValue(ref _JI_SysData, value, "JI_SysData"); }
        private decimal? _JI_SysData;

        /// <summary>
        /// JI_Deleted is a DateTime?, so testing it means checking HasValue rather than a bool.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_Deleted { get => _JI_Deleted; set => SetValue(ref _JI_Deleted, value, "JI_Deleted"); }
        private DateTime? _JI_Deleted;

        /// <summary>
        /// JI_TimeStamp holds a nullable DateTime value, not a byte-array row version.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_TimeStamp { get => _JI_TimeStamp; set => SetValue(ref _JI_TimeStamp, value, "JI_TimeStamp"); }
        private DateTime? _JI_TimeStamp;
    }
}
