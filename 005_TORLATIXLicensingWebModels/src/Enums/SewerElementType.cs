namespace TORLATIX.Licensing.WebModels.Enums
{
    /// <summary>
    /// Mirror of VX Sewer element types
    /// </summary>
    public enum SewerElementType
    {
        /// <summary>
        /// The values must match the VX numbering that this enum mirrors.
        /// </summary>
        SEC = 0,
        LAT = 1,
        NOD = 2
    }
}
