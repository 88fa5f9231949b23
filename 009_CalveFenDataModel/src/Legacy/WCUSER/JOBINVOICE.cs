/*
 * Defines a record type whose properties are thin typed accessors over storage kept by
 * DataModelBase. Each getter asks GetPropertyValue<T>() for a value of the property's own declared
 * type, and each setter passes the incoming value to SetPropertyValue. No property name is passed,
 * no value is validated and nothing is calculated here. Amounts, discounts, VAT and payment terms
 * are therefore stored side by side without being reconciled. Only JI_PK, JI_Job_FK and
 * JI_InvoiceTo_REF are non-nullable Guids; every other member is a string or a nullable type and
 * can hold null.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class JOBINVOICE: DataModelBase
	{
		/// <summary>
		/// Non-nullable Guid, so reading it always yields a Guid value and never null, unlike the
		/// Guid? members further down.
		/// </summary>
		public Guid JI_PK
		{ 
			// The type argument is written by hand and must be kept equal to the property's
			// declared type. The compiler still accepts an argument that converts implicitly, such
			// as Guid into Guid?, so a mismatch can slip through when a property's type is edited.
			get { return GetPropertyValue<Guid>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid JI_Job_FK
		{ 
			get { return GetPropertyValue<Guid>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Nullable, so null is available as the 'no value' state; readers must handle HasValue
		/// being false.
		/// </summary>
		public Guid? JI_JobVariant_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid JI_InvoiceTo_REF
		{ 
			get { return GetPropertyValue<Guid>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? JI_CopyTo1_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? JI_CopyTo2_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? JI_Clerk_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Key
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Type
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Number
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Description
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// The dates are DateTime? with no Kind or time-of-day normalisation here, so comparing
		/// JI_Date, JI_RevisionDate and JI_ExecutionDate depends on how callers set them.
		/// </summary>
		public DateTime? JI_Date
		{ 
			get { return GetPropertyValue<DateTime?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Revision
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public DateTime? JI_RevisionDate
		{ 
			get { return GetPropertyValue<DateTime?>(); }
			set { SetPropertyValue(value); } 
		}

		public DateTime? JI_ExecutionDate
		{ 
			get { return GetPropertyValue<DateTime?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Status
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Held as long? rather than an enum; the class defines no named values, so its meaning
		/// lies wholly in the code that reads and writes it.
		/// </summary>
		public long? JI_Condition
		{ 
			get { return GetPropertyValue<long?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_EnteredBy
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Gross, discount amounts, VAT and net are independent decimal? values, and setting a rate
		/// updates no amount. A gross of 100 with JI_Discount1Rate set to 10 still reads back
		/// whatever JI_NetAmount was last assigned, so callers compute and set each figure
		/// themselves.
		/// </summary>
		public decimal? JI_GrossAmount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Discounts come as three fixed groups of text, code, ref, rate and amount rather than a
		/// collection, so a fourth would need five new properties plus handling wherever the three
		/// are read.
		/// </summary>
		public string JI_Discount1Text
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Discount1Code
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Typed decimal?, not Guid? like the *_REF members, so it holds a number rather than a
		/// record reference.
		/// </summary>
		public decimal? JI_Discount1Ref
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_Discount1Rate
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_Discount1Amount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Discount2Text
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Discount2Code
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_Discount2Ref
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_Discount2Rate
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_Discount2Amount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Discount3Text
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Discount3Code
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_Discount3Ref
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_Discount3Rate
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_Discount3Amount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// A bool? has three states, so JI_VATIncluded == true treats null like false, while
		/// JI_VATIncluded != false treats null like true.
		/// </summary>
		public bool? JI_VATIncluded
		{ 
			get { return GetPropertyValue<bool?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_VATRate
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_VATAmount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_NetAmount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_IncomeAccount
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_CostUnit
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_OldGrossAmount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_OldNetAmount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_OldVATAmount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_TermsOfPayment1Text
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Days is a string, so any calculation from it needs a parse step that can fail on empty
		/// or non-numeric text; groups 2 and 3 behave the same way.
		/// </summary>
		public string JI_TermsOfPayment1Days
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_TermsOfPayment1Rate
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_TermsOfPayment1Amount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_TermsOfPayment2Text
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_TermsOfPayment2Days
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_TermsOfPayment2Rate
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_TermsOfPayment2Amount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_TermsOfPayment3Text
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_TermsOfPayment3Days
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_TermsOfPayment3Rate
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_TermsOfPayment3Amount
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Amount and date paid are set independently, so either can be null while the other has a
		/// value, and nothing compares the amount with JI_NetAmount.
		/// </summary>
		public decimal? JI_AmountPaid
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public DateTime? JI_DatePaid
		{ 
			get { return GetPropertyValue<DateTime?>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_Memo
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_HeaderAdvert
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string JI_FooterAdvert
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// With LINQ OrderBy on an int? key, records whose JI_SortOrder is null sort before every
		/// numbered one.
		/// </summary>
		public int? JI_SortOrder
		{ 
			get { return GetPropertyValue<int?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? JI_SysData
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// A DateTime? rather than a bool, so it can carry a moment as well as set or unset; this
		/// class does not filter out instances where it is set.
		/// </summary>
		public DateTime? JI_Deleted
		{ 
			get { return GetPropertyValue<DateTime?>(); }
			set { SetPropertyValue(value); } 
		}

		public DateTime? JI_TimeStamp
		{ 
			get { return GetPropertyValue<DateTime?>(); }
			set { SetPropertyValue(value); } 
		}

	}
}
