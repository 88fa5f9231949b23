namespace TORLATIX.Licensing.WebModels.Enums
{
    /// <summary>
    /// The unit in which UsedSpaceUnit has been recorded.
    /// </summary>
    /// <remarks>This is a Mirror of LiceneService.UsedSpaceUnit</remarks>
    public enum UsedSpaceUnit
    {
        /// <summary>
        /// The implicit values run from 0 to 3, and None is the default. Reordering these members
        /// would break the mirror with LicenseService.
        /// </summary>
        None,
        MegaBytes,
        GigaBytes,
        TeraBytes
    }
}
