/*
 * Pairs an invoice number with the invoice's raw content, held as a list of bytes.
 */
using System.Collections.Generic;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseOrderInvoiceBindingModel
    {
        public string InvoiceNumber { get; set; }
        public List<byte> Data { get; set; }
    }
}
