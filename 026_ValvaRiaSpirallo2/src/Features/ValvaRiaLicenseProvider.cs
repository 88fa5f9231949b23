/*
 * Decides at startup whether the application runs licensed or in viewer mode, using a license
 * loader. Initialize must be called first. A load exception, a license with no features, or the
 * absence of either required feature module each set viewer mode.
 */
using Microsoft.Extensions.Logging;
using System;

namespace ValvaRia.Spirallo2.Features
{
    public class ValvaRiaLicenseProvider : IValvaRiaLicenseProvider
    {
        private readonly ILogger<ValvaRiaLicenseProvider> _logger;
        private readonly IValvaRiaLicenseLoader _loaderInstance;
        private bool _isInitialized = false;
        private bool _isViewerMode = false;

        public bool IsViewerMode => _isViewerMode;

        public ValvaRiaLicenseProvider(
            ILogger<ValvaRiaLicenseProvider> logger,
            IValvaRiaLicenseLoader loaderInstance)
        {
            _logger = logger;
            _loaderInstance = loaderInstance;
        }

        public void Initialize(string productVersion)
        {
            try
            {
                _loaderInstance.LoadLicense(productVersion);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Cannot get ValvaRia License details — starting in Viewer Mode");
                _isViewerMode = true;
                return;
            }

            // Set only after a successful load, so after an exception every CheckFeature call
            // returns false.
            _isInitialized = true;

            if (!_loaderInstance.HasAnyFeature)
            {
                _logger.LogInformation("No ValvaRia license found — starting in Viewer Mode");
                _isViewerMode = true;
                return;
            }

            if (!HasSpiralloLicense())
            {
                _logger.LogInformation("Spirallo license not found — starting in Viewer Mode");
                _isViewerMode = true;
            }
        }

        public bool HasSpiralloLicense()
        {
            // Both modules must be unlocked; either one missing counts as no Spirallo license.
            return CheckFeature(1416) && CheckFeature(1516);
        }

        public bool CheckFeature(int module)
        {
            return _isInitialized && _loaderInstance.CheckFeature(module);
        }
    }
}
