/*
 * Reports the payment status of one subscription, with the company, license type and name, start
 * date, optional period, VAT treatment, amounts in one currency and an approval URL.
 */
using System;
using TORLATIX.Licensing.WebModels.Enums;

namespace TORLATIX.Licensing.WebModels
{
    public class SubscriptionPaymentStatusBindingModel
    {
        public Guid SubscriptionId { get; set; }
        
        public Guid CompanyId { get; set; }
        
        public String CompanyName { get; set; }
        
        public String CompanyEmail { get; set; }
        
        public LicenseType LicenseType { get; set; }
        
        public WebPaymentStatus PaymentStatus { get; set; }
        
        public String LicenseName { get; set; }
        
        public DateTime StartDate { get; set; }
        
        public Int32? PeriodInMonths { get; set;}
        
        public VatTreatmentType VatTreatment { get; set; }
        
        public String Currency { get; set; }
        
        /// <summary>
        /// Subtotal, VatTotal and Total are stored separately, and nothing here derives one from
        /// the others.
        /// </summary>
        public Decimal Subtotal { get; set; }
        
        public Decimal VatTotal { get; set; }
        
        public Decimal Total { get; set; }
        
        public String ApprovalUrl { get; set; }
    }
}
