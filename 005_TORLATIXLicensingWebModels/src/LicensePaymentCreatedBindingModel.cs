/*
 * Result of creating a payment: the same id, type, VAT treatment, currency and amounts as the
 * confirmed-payment result, plus an ApprovalUrl string.
 */
using System;
using TORLATIX.Licensing.WebModels.Enums;

namespace TORLATIX.Licensing.WebModels
{
    public class LicensePaymentCreatedBindingModel
    {
        public Guid PaymentId { get; set; }
        public WebPaymentType PaymentType { get; set; }
        public VatTreatmentType VatTreatment { get; set; }
        public string Currency { get; set; }

        public decimal Subtotal { get; set; }
        public decimal VatTotal { get; set; }
        public decimal Total { get; set; }
        public string ApprovalUrl { get; set; }
    }
}
