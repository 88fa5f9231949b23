/*
 * Holds one constant string named as the license service secret.
 */
namespace TORLATIX.Licensing.WebModels
{
    public static class LicenseServiceSecurityCommon
    {
        public const string SECRET = "YOUR_LICENSE_SERVICE_SECRET";
   }
}
