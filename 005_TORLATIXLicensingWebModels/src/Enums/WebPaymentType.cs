/*
 * Web payment method: PayPal is 0 and credit card is 1.
 */
namespace TORLATIX.Licensing.WebModels.Enums
{
    public enum WebPaymentType
    {
        PayPal = 0,
        CreditCard = 1
    }
}
