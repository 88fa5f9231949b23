/*
 * Result data for a confirmed subscription: its id, the company and license names, license type,
 * optional period in months, start date, payment and VAT details, amounts and agreement status. It
 * matches the created-subscription result except that it has no approval URL.
 */
using System;
using TORLATIX.Licensing.WebModels.Enums;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseSubscriptionConfirmedBindingModel
    {
        public Guid SubscriptionId { get; set; }
        public string CompanyName { get; set; }
        public LicenseType LicenseType { get; set; }
        public string LicenseName { get; set; }
        public int? PeriodInMonths { get; set; }
        public DateTime StartDate { get; set; }
        public WebPaymentType PaymentType { get; set; }
        public VatTreatmentType VatTreatment { get; set; }
        public string Currency { get; set; }
        public decimal Subtotal { get; set; }
        public decimal VatTotal { get; set; }
        public decimal Total { get; set; }
        public LicenseSubscriptionAgreementStatus AgreementStatus { get; set; }
    }
}
