/*
 * Result data for a confirmed payment: its id, payment type, VAT treatment, currency and three
 * decimal amounts; nothing here checks that Total equals Subtotal plus VatTotal.
 */
using System;
using TORLATIX.Licensing.WebModels.Enums;

namespace TORLATIX.Licensing.WebModels
{
    public class LicensePaymentConfirmedBindingModel
    {
        public Guid PaymentId { get; set; }
        public WebPaymentType PaymentType { get; set; }
        public VatTreatmentType VatTreatment { get; set; }
        public string Currency { get; set; }

        public decimal Subtotal { get; set; }
        public decimal VatTotal { get; set; }
        public decimal Total { get; set; }
    }
}
