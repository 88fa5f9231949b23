/*
 * Data for an order created under a subscription: the invoice number, company and license details,
 * creation and payment dates, payment and VAT details, amounts, and an optional error that stays
 * null unless it is set.
 */
using System;
using TORLATIX.Licensing.WebModels.Enums;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseSubscriptionOrderCreatedBindingModel
    {
        /// <summary>
        /// Get-only, so it can be set only through the constructor; the class has no parameterless
        /// constructor, so creating or deserializing an instance always needs a company id.
        /// </summary>
        public Guid CompanyId { get; }
        public string InvoiceNumber { get; set; }
        public string CompanyName { get; set; }
        public LicenseType LicenseType { get; set; }
        public string LicenseName { get; set; }
        public int? PeriodInMonths { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime PaymentDate { get; set; }
        public WebPaymentType PaymentType { get; set; }
        public VatTreatmentType VatTreatment { get; set; }
        public string Currency { get; set; }
        public decimal Subtotal { get; set; }
        public decimal VatTotal { get; set; }
        public decimal Total { get; set; }
        public LicenseSubscriptionOrderError? Error { get; set; }

        public LicenseSubscriptionOrderCreatedBindingModel(Guid companyId)
        {
            CompanyId = companyId;
        }
    }
}
