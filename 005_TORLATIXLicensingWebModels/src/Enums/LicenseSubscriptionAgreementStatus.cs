namespace TORLATIX.Licensing.WebModels.Enums
{
    /// <summary>
    /// Payment status of LicenseSubscriptionAgreement in direction of LicenseService.
    /// </summary>
    public enum LicenseSubscriptionAgreementStatus
    {
        /// <summary>
        /// This uses the same numbering as LicenseOrderPaymentStatus, but it is a separate type and
        /// needs an explicit cast to convert.
        /// </summary>
        NeedsApproval = 10, // Initial-Status
        Completed = 20,
        Cancelled = 30
    }
}
