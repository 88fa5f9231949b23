namespace TORLATIX.Licensing.WebModels.Enums
{
    /// <summary>
    /// None (0) is the default and means no other state matched.
    /// </summary>
    public enum WebPaymentStatus
    {
        // None of those states matched
        None = 0,

        #region WebPortal 

        /// <summary>
        /// Neither internal order, nor LicenseApi order created.
        /// </summary>
        Created = 1,

        /// <summary>
        /// Internal Order created, no payment created.
        /// Payment taken from customer.<br />
        /// This is the default value or FIRST status for all payment methods
        /// </summary>
        Approved = 2,// This is the default value or FIRST status for all payment methods

        /// <summary>
        /// Payment cancelled by customer.
        /// </summary>
        Canceled = 3,
        /// <summary>
        /// Failed and Completed are portal-side states, while Active comes from the license side.
        /// </summary>
        Failed = 4,
        Completed = 5,

        #endregion

        #region LicenseApi / LicenseClient / VX

        /// <summary>
        /// License in VX - Status Active
        /// </summary>
        Active = 6

        #endregion

    }
}
