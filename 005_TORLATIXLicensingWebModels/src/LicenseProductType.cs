/*
 * Product kinds numbered from 1: storage in bytes, AI distance and ScanEx distance.
 */
namespace TORLATIX.Licensing.WebModels
{
    public enum LicenseProductType
    {
        SpaceInBytes = 1,
        AiDistance = 2,
        ScanExDistance = 3
    }
}
