namespace TORLATIX.Licensing.WebModels.Enums
{
    /// <summary>
    /// Payment Status of a LicenseOrder in direction of LicenseService.
    /// </summary>
    public enum LicenseOrderPaymentStatus
    {
        /// <summary>
        /// The values are spaced by 10 so that states can be inserted between them without
        /// renumbering.
        /// </summary>
        NeedsApproval = 10, // Initial-Status
        Completed = 20,
        Cancelled = 30
    }
}
