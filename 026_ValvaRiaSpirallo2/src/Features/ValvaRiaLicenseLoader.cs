/*
 * Loads a node-locked license for a product version and answers feature checks against it.
 * CheckFeature returns false until LoadLicense completes, since the flag is set only after the
 * license is created and checked.
 */
using TORLATIX.Core;
using TORLATIX.Net;

namespace ValvaRia.Spirallo2.Features
{
    public class ValvaRiaLicenseLoader : IValvaRiaLicenseLoader
    {
        private bool _isInitialized;

        public Net License { get; private set; }

        public bool HasAnyFeature => License?.FeatureList?.Count > 0;

        public void LoadLicense(string productVersion)
        {
            Net.DocumentsRootPath = VXRootPathsProvider.DocumentsRootPath;
            Net license = new Net(useNodeLock: true, productVersion);
            license.CheckKey("");
            License = license;
            _isInitialized = true;
        }

        public bool CheckFeature(int module)
        {
            return _isInitialized && License.CheckFeature(module).Value == TORLATIX.Net.Enums.LicResult.Unlocked;
        }
    }
}
