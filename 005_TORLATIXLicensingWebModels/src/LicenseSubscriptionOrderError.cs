/*
 * Subscription order failures: license or order missing, order not eligible, payment not taken, or
 * subscription not prolonged.
 */
namespace TORLATIX.Licensing.WebModels
{
    public enum LicenseSubscriptionOrderError
    {
        LicenseNotFound,
        OrderNotFound,
        OrderNotEligible,
        PaymentNotTaken,
        SubscriptionNotProlonged
    }
}
