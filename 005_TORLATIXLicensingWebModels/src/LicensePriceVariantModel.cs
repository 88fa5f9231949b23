/*
 * One price option: a VAT treatment and a currency, with the subtotal, VAT total and total held as
 * decimals so the amounts avoid binary rounding.
 */
using TORLATIX.Licensing.WebModels.Enums;

namespace TORLATIX.Licensing.WebModels
{
    public class LicensePriceVariantModel
    {
        public VatTreatmentType VatTreatment { get; set; }
        public string Currency { get; set; }

        public decimal Subtotal { get; set; }
        public decimal VatTotal { get; set; }
        public decimal Total { get; set; }
    }
}
