// Generated from the JOBINVOICE table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBINVOICE row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBINVOICE")]
    [Serializable]
    public partial class JOBINVOICE : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JI_PK
        {
            get { return _JI_PK; }
            set
            {
                if (_JI_PK != value)
                {
                    ReportPropertyChanging("JI_PK");
                    _JI_PK = value;
                    ReportPropertyChanged("JI_PK");
                }
            }
        }
        private Guid _JI_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JI_Job_FK
        {
            get { return _JI_Job_FK; }
            set
            {
                if (_JI_Job_FK != value)
                {
                    ReportPropertyChanging("JI_Job_FK");
                    _JI_Job_FK = value;
                    ReportPropertyChanged("JI_Job_FK");
                }
            }
        }
        private Guid _JI_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JI_JobVariant_REF
        {
            get { return _JI_JobVariant_REF; }
            set
            {
                if (_JI_JobVariant_REF != value)
                {
                    ReportPropertyChanging("JI_JobVariant_REF");
                    _JI_JobVariant_REF = value;
                    ReportPropertyChanged("JI_JobVariant_REF");
                }
            }
        }
        private Guid? _JI_JobVariant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JI_InvoiceTo_REF
        {
            get { return _JI_InvoiceTo_REF; }
            set
            {
                if (_JI_InvoiceTo_REF != value)
                {
                    ReportPropertyChanging("JI_InvoiceTo_REF");
                    _JI_InvoiceTo_REF = value;
                    ReportPropertyChanged("JI_InvoiceTo_REF");
                }
            }
        }
        private Guid _JI_InvoiceTo_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JI_CopyTo1_REF
        {
            get { return _JI_CopyTo1_REF; }
            set
            {
                if (_JI_CopyTo1_REF != value)
                {
                    ReportPropertyChanging("JI_CopyTo1_REF");
                    _JI_CopyTo1_REF = value;
                    ReportPropertyChanged("JI_CopyTo1_REF");
                }
            }
        }
        private Guid? _JI_CopyTo1_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JI_CopyTo2_REF
        {
            get { return _JI_CopyTo2_REF; }
            set
            {
                if (_JI_CopyTo2_REF != value)
                {
                    ReportPropertyChanging("JI_CopyTo2_REF");
                    _JI_CopyTo2_REF = value;
                    ReportPropertyChanged("JI_CopyTo2_REF");
                }
            }
        }
        private Guid? _JI_CopyTo2_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JI_Clerk_REF
        {
            get { return _JI_Clerk_REF; }
            set
            {
                if (_JI_Clerk_REF != value)
                {
                    ReportPropertyChanging("JI_Clerk_REF");
                    _JI_Clerk_REF = value;
                    ReportPropertyChanged("JI_Clerk_REF");
                }
            }
        }
        private Guid? _JI_Clerk_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Key
        {
            get { return _JI_Key; }
            set
            {
                if (_JI_Key != value)
                {
                    ReportPropertyChanging("JI_Key");
                    _JI_Key = value;
                    ReportPropertyChanged("JI_Key");
                }
            }
        }
        private string _JI_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Type
        {
            get { return _JI_Type; }
            set
            {
                if (_JI_Type != value)
                {
                    ReportPropertyChanging("JI_Type");
                    _JI_Type = value;
                    ReportPropertyChanged("JI_Type");
                }
            }
        }
        private string _JI_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Number
        {
            get { return _JI_Number; }
            set
            {
                if (_JI_Number != value)
                {
                    ReportPropertyChanging("JI_Number");
                    _JI_Number = value;
                    ReportPropertyChanged("JI_Number");
                }
            }
        }
        private string _JI_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Description
        {
            get { return _JI_Description; }
            set
            {
                if (_JI_Description != value)
                {
                    ReportPropertyChanging("JI_Description");
                    _JI_Description = value;
                    ReportPropertyChanged("JI_Description");
                }
            }
        }
        private string _JI_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_Date
        {
            get { return _JI_Date; }
            set
            {
                if (_JI_Date != value)
                {
                    ReportPropertyChanging("JI_Date");
                    _JI_Date = value;
                    ReportPropertyChanged("JI_Date");
                }
            }
        }
        private DateTime? _JI_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Revision
        {
            get { return _JI_Revision; }
            set
            {
                if (_JI_Revision != value)
                {
                    ReportPropertyChanging("JI_Revision");
                    _JI_Revision = value;
                    ReportPropertyChanged("JI_Revision");
                }
            }
        }
        private string _JI_Revision;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_RevisionDate
        {
            get { return _JI_RevisionDate; }
            set
            {
                if (_JI_RevisionDate != value)
                {
                    ReportPropertyChanging("JI_RevisionDate");
                    _JI_RevisionDate = value;
                    ReportPropertyChanged("JI_RevisionDate");
                }
            }
        }
        private DateTime? _JI_RevisionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_ExecutionDate
        {
            get { return _JI_ExecutionDate; }
            set
            {
                if (_JI_ExecutionDate != value)
                {
                    ReportPropertyChanging("JI_ExecutionDate");
                    _JI_ExecutionDate = value;
                    ReportPropertyChanged("JI_ExecutionDate");
                }
            }
        }
        private DateTime? _JI_ExecutionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Status
        {
            get { return _JI_Status; }
            set
            {
                if (_JI_Status != value)
                {
                    ReportPropertyChanging("JI_Status");
                    _JI_Status = value;
                    ReportPropertyChanged("JI_Status");
                }
            }
        }
        private string _JI_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JI_Condition
        {
            get { return _JI_Condition; }
            set
            {
                if (_JI_Condition != value)
                {
                    ReportPropertyChanging("JI_Condition");
                    _JI_Condition = value;
                    ReportPropertyChanged("JI_Condition");
                }
            }
        }
        private long? _JI_Condition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_EnteredBy
        {
            get { return _JI_EnteredBy; }
            set
            {
                if (_JI_EnteredBy != value)
                {
                    ReportPropertyChanging("JI_EnteredBy");
                    _JI_EnteredBy = value;
                    ReportPropertyChanged("JI_EnteredBy");
                }
            }
        }
        private string _JI_EnteredBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_GrossAmount
        {
            get { return _JI_GrossAmount; }
            set
            {
                if (_JI_GrossAmount != value)
                {
                    ReportPropertyChanging("JI_GrossAmount");
                    _JI_GrossAmount = value;
                    ReportPropertyChanged("JI_GrossAmount");
                }
            }
        }
        private decimal? _JI_GrossAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount1Text
        {
            get { return _JI_Discount1Text; }
            set
            {
                if (_JI_Discount1Text != value)
                {
                    ReportPropertyChanging("JI_Discount1Text");
                    _JI_Discount1Text = value;
                    ReportPropertyChanged("JI_Discount1Text");
                }
            }
        }
        private string _JI_Discount1Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount1Code
        {
            get { return _JI_Discount1Code; }
            set
            {
                if (_JI_Discount1Code != value)
                {
                    ReportPropertyChanging("JI_Discount1Code");
                    _JI_Discount1Code = value;
                    ReportPropertyChanged("JI_Discount1Code");
                }
            }
        }
        private string _JI_Discount1Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount1Ref
        {
            get { return _JI_Discount1Ref; }
            set
            {
                if (_JI_Discount1Ref != value)
                {
                    ReportPropertyChanging("JI_Discount1Ref");
                    _JI_Discount1Ref = value;
                    ReportPropertyChanged("JI_Discount1Ref");
                }
            }
        }
        private decimal? _JI_Discount1Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount1Rate
        {
            get { return _JI_Discount1Rate; }
            set
            {
                if (_JI_Discount1Rate != value)
                {
                    ReportPropertyChanging("JI_Discount1Rate");
                    _JI_Discount1Rate = value;
                    ReportPropertyChanged("JI_Discount1Rate");
                }
            }
        }
        private decimal? _JI_Discount1Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount1Amount
        {
            get { return _JI_Discount1Amount; }
            set
            {
                if (_JI_Discount1Amount != value)
                {
                    ReportPropertyChanging("JI_Discount1Amount");
                    _JI_Discount1Amount = value;
                    ReportPropertyChanged("JI_Discount1Amount");
                }
            }
        }
        private decimal? _JI_Discount1Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount2Text
        {
            get { return _JI_Discount2Text; }
            set
            {
                if (_JI_Discount2Text != value)
                {
                    ReportPropertyChanging("JI_Discount2Text");
                    _JI_Discount2Text = value;
                    ReportPropertyChanged("JI_Discount2Text");
                }
            }
        }
        private string _JI_Discount2Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount2Code
        {
            get { return _JI_Discount2Code; }
            set
            {
                if (_JI_Discount2Code != value)
                {
                    ReportPropertyChanging("JI_Discount2Code");
                    _JI_Discount2Code = value;
                    ReportPropertyChanged("JI_Discount2Code");
                }
            }
        }
        private string _JI_Discount2Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount2Ref
        {
            get { return _JI_Discount2Ref; }
            set
            {
                if (_JI_Discount2Ref != value)
                {
                    ReportPropertyChanging("JI_Discount2Ref");
                    _JI_Discount2Ref = value;
                    ReportPropertyChanged("JI_Discount2Ref");
                }
            }
        }
        private decimal? _JI_Discount2Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount2Rate
        {
            get { return _JI_Discount2Rate; }
            set
            {
                if (_JI_Discount2Rate != value)
                {
                    ReportPropertyChanging("JI_Discount2Rate");
                    _JI_Discount2Rate = value;
                    ReportPropertyChanged("JI_Discount2Rate");
                }
            }
        }
        private decimal? _JI_Discount2Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount2Amount
        {
            get { return _JI_Discount2Amount; }
            set
            {
                if (_JI_Discount2Amount != value)
                {
                    ReportPropertyChanging("JI_Discount2Amount");
                    _JI_Discount2Amount = value;
                    ReportPropertyChanged("JI_Discount2Amount");
                }
            }
        }
        private decimal? _JI_Discount2Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount3Text
        {
            get { return _JI_Discount3Text; }
            set
            {
                if (_JI_Discount3Text != value)
                {
                    ReportPropertyChanging("JI_Discount3Text");
                    _JI_Discount3Text = value;
                    ReportPropertyChanged("JI_Discount3Text");
                }
            }
        }
        private string _JI_Discount3Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Discount3Code
        {
            get { return _JI_Discount3Code; }
            set
            {
                if (_JI_Discount3Code != value)
                {
                    ReportPropertyChanging("JI_Discount3Code");
                    _JI_Discount3Code = value;
                    ReportPropertyChanged("JI_Discount3Code");
                }
            }
        }
        private string _JI_Discount3Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount3Ref
        {
            get { return _JI_Discount3Ref; }
            set
            {
                if (_JI_Discount3Ref != value)
                {
                    ReportPropertyChanging("JI_Discount3Ref");
                    _JI_Discount3Ref = value;
                    ReportPropertyChanged("JI_Discount3Ref");
                }
            }
        }
        private decimal? _JI_Discount3Ref;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount3Rate
        {
            get { return _JI_Discount3Rate; }
            set
            {
                if (_JI_Discount3Rate != value)
                {
                    ReportPropertyChanging("JI_Discount3Rate");
                    _JI_Discount3Rate = value;
                    ReportPropertyChanged("JI_Discount3Rate");
                }
            }
        }
        private decimal? _JI_Discount3Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_Discount3Amount
        {
            get { return _JI_Discount3Amount; }
            set
            {
                if (_JI_Discount3Amount != value)
                {
                    ReportPropertyChanging("JI_Discount3Amount");
                    _JI_Discount3Amount = value;
                    ReportPropertyChanged("JI_Discount3Amount");
                }
            }
        }
        private decimal? _JI_Discount3Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JI_VATIncluded
        {
            get { return _JI_VATIncluded; }
            set
            {
                if (_JI_VATIncluded != value)
                {
                    ReportPropertyChanging("JI_VATIncluded");
                    _JI_VATIncluded = value;
                    ReportPropertyChanged("JI_VATIncluded");
                }
            }
        }
        private bool? _JI_VATIncluded;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_VATRate
        {
            get { return _JI_VATRate; }
            set
            {
                if (_JI_VATRate != value)
                {
                    ReportPropertyChanging("JI_VATRate");
                    _JI_VATRate = value;
                    ReportPropertyChanged("JI_VATRate");
                }
            }
        }
        private decimal? _JI_VATRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_VATAmount
        {
            get { return _JI_VATAmount; }
            set
            {
                if (_JI_VATAmount != value)
                {
                    ReportPropertyChanging("JI_VATAmount");
                    _JI_VATAmount = value;
                    ReportPropertyChanged("JI_VATAmount");
                }
            }
        }
        private decimal? _JI_VATAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_NetAmount
        {
            get { return _JI_NetAmount; }
            set
            {
                if (_JI_NetAmount != value)
                {
                    ReportPropertyChanging("JI_NetAmount");
                    _JI_NetAmount = value;
                    ReportPropertyChanged("JI_NetAmount");
                }
            }
        }
        private decimal? _JI_NetAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_IncomeAccount
        {
            get { return _JI_IncomeAccount; }
            set
            {
                if (_JI_IncomeAccount != value)
                {
                    ReportPropertyChanging("JI_IncomeAccount");
                    _JI_IncomeAccount = value;
                    ReportPropertyChanged("JI_IncomeAccount");
                }
            }
        }
        private string _JI_IncomeAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_CostUnit
        {
            get { return _JI_CostUnit; }
            set
            {
                if (_JI_CostUnit != value)
                {
                    ReportPropertyChanging("JI_CostUnit");
                    _JI_CostUnit = value;
                    ReportPropertyChanged("JI_CostUnit");
                }
            }
        }
        private string _JI_CostUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_OldGrossAmount
        {
            get { return _JI_OldGrossAmount; }
            set
            {
                if (_JI_OldGrossAmount != value)
                {
                    ReportPropertyChanging("JI_OldGrossAmount");
                    _JI_OldGrossAmount = value;
                    ReportPropertyChanged("JI_OldGrossAmount");
                }
            }
        }
        private decimal? _JI_OldGrossAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_OldNetAmount
        {
            get { return _JI_OldNetAmount; }
            set
            {
                if (_JI_OldNetAmount != value)
                {
                    ReportPropertyChanging("JI_OldNetAmount");
                    _JI_OldNetAmount = value;
                    ReportPropertyChanged("JI_OldNetAmount");
                }
            }
        }
        private decimal? _JI_OldNetAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_OldVATAmount
        {
            get { return _JI_OldVATAmount; }
            set
            {
                if (_JI_OldVATAmount != value)
                {
                    ReportPropertyChanging("JI_OldVATAmount");
                    _JI_OldVATAmount = value;
                    ReportPropertyChanged("JI_OldVATAmount");
                }
            }
        }
        private decimal? _JI_OldVATAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment1Text
        {
            get { return _JI_TermsOfPayment1Text; }
            set
            {
                if (_JI_TermsOfPayment1Text != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment1Text");
                    _JI_TermsOfPayment1Text = value;
                    ReportPropertyChanged("JI_TermsOfPayment1Text");
                }
            }
        }
        private string _JI_TermsOfPayment1Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment1Days
        {
            get { return _JI_TermsOfPayment1Days; }
            set
            {
                if (_JI_TermsOfPayment1Days != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment1Days");
                    _JI_TermsOfPayment1Days = value;
                    ReportPropertyChanged("JI_TermsOfPayment1Days");
                }
            }
        }
        private string _JI_TermsOfPayment1Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment1Rate
        {
            get { return _JI_TermsOfPayment1Rate; }
            set
            {
                if (_JI_TermsOfPayment1Rate != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment1Rate");
                    _JI_TermsOfPayment1Rate = value;
                    ReportPropertyChanged("JI_TermsOfPayment1Rate");
                }
            }
        }
        private decimal? _JI_TermsOfPayment1Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment1Amount
        {
            get { return _JI_TermsOfPayment1Amount; }
            set
            {
                if (_JI_TermsOfPayment1Amount != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment1Amount");
                    _JI_TermsOfPayment1Amount = value;
                    ReportPropertyChanged("JI_TermsOfPayment1Amount");
                }
            }
        }
        private decimal? _JI_TermsOfPayment1Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment2Text
        {
            get { return _JI_TermsOfPayment2Text; }
            set
            {
                if (_JI_TermsOfPayment2Text != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment2Text");
                    _JI_TermsOfPayment2Text = value;
                    ReportPropertyChanged("JI_TermsOfPayment2Text");
                }
            }
        }
        private string _JI_TermsOfPayment2Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment2Days
        {
            get { return _JI_TermsOfPayment2Days; }
            set
            {
                if (_JI_TermsOfPayment2Days != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment2Days");
                    _JI_TermsOfPayment2Days = value;
                    ReportPropertyChanged("JI_TermsOfPayment2Days");
                }
            }
        }
        private string _JI_TermsOfPayment2Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment2Rate
        {
            get { return _JI_TermsOfPayment2Rate; }
            set
            {
                if (_JI_TermsOfPayment2Rate != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment2Rate");
                    _JI_TermsOfPayment2Rate = value;
                    ReportPropertyChanged("JI_TermsOfPayment2Rate");
                }
            }
        }
        private decimal? _JI_TermsOfPayment2Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment2Amount
        {
            get { return _JI_TermsOfPayment2Amount; }
            set
            {
                if (_JI_TermsOfPayment2Amount != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment2Amount");
                    _JI_TermsOfPayment2Amount = value;
                    ReportPropertyChanged("JI_TermsOfPayment2Amount");
                }
            }
        }
        private decimal? _JI_TermsOfPayment2Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment3Text
        {
            get { return _JI_TermsOfPayment3Text; }
            set
            {
                if (_JI_TermsOfPayment3Text != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment3Text");
                    _JI_TermsOfPayment3Text = value;
                    ReportPropertyChanged("JI_TermsOfPayment3Text");
                }
            }
        }
        private string _JI_TermsOfPayment3Text;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_TermsOfPayment3Days
        {
            get { return _JI_TermsOfPayment3Days; }
            set
            {
                if (_JI_TermsOfPayment3Days != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment3Days");
                    _JI_TermsOfPayment3Days = value;
                    ReportPropertyChanged("JI_TermsOfPayment3Days");
                }
            }
        }
        private string _JI_TermsOfPayment3Days;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment3Rate
        {
            get { return _JI_TermsOfPayment3Rate; }
            set
            {
                if (_JI_TermsOfPayment3Rate != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment3Rate");
                    _JI_TermsOfPayment3Rate = value;
                    ReportPropertyChanged("JI_TermsOfPayment3Rate");
                }
            }
        }
        private decimal? _JI_TermsOfPayment3Rate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_TermsOfPayment3Amount
        {
            get { return _JI_TermsOfPayment3Amount; }
            set
            {
                if (_JI_TermsOfPayment3Amount != value)
                {
                    ReportPropertyChanging("JI_TermsOfPayment3Amount");
                    _JI_TermsOfPayment3Amount = value;
                    ReportPropertyChanged("JI_TermsOfPayment3Amount");
                }
            }
        }
        private decimal? _JI_TermsOfPayment3Amount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_AmountPaid
        {
            get { return _JI_AmountPaid; }
            set
            {
                if (_JI_AmountPaid != value)
                {
                    ReportPropertyChanging("JI_AmountPaid");
                    _JI_AmountPaid = value;
                    ReportPropertyChanged("JI_AmountPaid");
                }
            }
        }
        private decimal? _JI_AmountPaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_DatePaid
        {
            get { return _JI_DatePaid; }
            set
            {
                if (_JI_DatePaid != value)
                {
                    ReportPropertyChanging("JI_DatePaid");
                    _JI_DatePaid = value;
                    ReportPropertyChanged("JI_DatePaid");
                }
            }
        }
        private DateTime? _JI_DatePaid;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_Memo
        {
            get { return _JI_Memo; }
            set
            {
                if (_JI_Memo != value)
                {
                    ReportPropertyChanging("JI_Memo");
                    _JI_Memo = value;
                    ReportPropertyChanged("JI_Memo");
                }
            }
        }
        private string _JI_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_HeaderAdvert
        {
            get { return _JI_HeaderAdvert; }
            set
            {
                if (_JI_HeaderAdvert != value)
                {
                    ReportPropertyChanging("JI_HeaderAdvert");
                    _JI_HeaderAdvert = value;
                    ReportPropertyChanged("JI_HeaderAdvert");
                }
            }
        }
        private string _JI_HeaderAdvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JI_FooterAdvert
        {
            get { return _JI_FooterAdvert; }
            set
            {
                if (_JI_FooterAdvert != value)
                {
                    ReportPropertyChanging("JI_FooterAdvert");
                    _JI_FooterAdvert = value;
                    ReportPropertyChanged("JI_FooterAdvert");
                }
            }
        }
        private string _JI_FooterAdvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JI_SortOrder
        {
            get { return _JI_SortOrder; }
            set
            {
                if (_JI_SortOrder != value)
                {
                    ReportPropertyChanging("JI_SortOrder");
                    _JI_SortOrder = value;
                    ReportPropertyChanged("JI_SortOrder");
                }
            }
        }
        private int? _JI_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JI_SysData
        {
            get { return _JI_SysData; }
            set
            {
                if (_JI_SysData != value)
                {
                    ReportPropertyChanging("JI_SysData");
                    _JI_SysData = value;
                    ReportPropertyChanged("JI_SysData");
                }
            }
        }
        private decimal? _JI_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_Deleted
        {
            get { return _JI_Deleted; }
            set
            {
                if (_JI_Deleted != value)
                {
                    ReportPropertyChanging("JI_Deleted");
                    _JI_Deleted = value;
                    ReportPropertyChanged("JI_Deleted");
                }
            }
        }
        private DateTime? _JI_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JI_TimeStamp
        {
            get { return _JI_TimeStamp; }
            set
            {
                if (_JI_TimeStamp != value)
                {
                    ReportPropertyChanging("JI_TimeStamp");
                    _JI_TimeStamp = value;
                    ReportPropertyChanged("JI_TimeStamp");
                }
            }
        }
        private DateTime? _JI_TimeStamp;
    }
}
