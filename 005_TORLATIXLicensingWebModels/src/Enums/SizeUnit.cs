/*
 * Byte counts for each size unit, stored as long values.
 */
namespace TORLATIX.Licensing.WebModels.Enums
{
    public enum SizeUnit : long
    {
        Byte = 1L,
        /// <summary>
        /// 2^30 bytes; Terabyte is 2^40.
        /// </summary>
        Gigabyte = 1073741824L,
        Terabyte = 1099511627776L,
    }
}
