/*
 * Exposes two configuration stores through I3dConfiguration, with application settings read from
 * _app and laser, calibration and view settings from _video. Each member reads its setting afresh
 * on every access, except the laser scan type string, which the constructor computes once and
 * passes to every new ScanPropertiesAdapter along with _video.
 */
using TORLATIX.Core;
using LaserScan.Reporting.Engine;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>
    /// Adapts clsConfiguration to I3dConfiguration.
    /// [laserScanType] is resolved from the integer [application LaserType] setting.
    /// </summary>
    public class ExportConfigurationAdapter : I3dConfiguration
    {
        /// <summary>
        /// Application settings store, which is also where the showGrid setter writes.
        /// </summary>
        private readonly clsConfiguration _app;
        private readonly clsConfiguration _video;
        private readonly string _laserScanType;

        public ExportConfigurationAdapter(clsConfiguration app, clsConfiguration video)
        {
            _app = app;
            // This must be assigned before the switch below, because Application_LaserType reads
            // _video.
            _video = video;

            // Resolve enum to display string once at construction time.
            _laserScanType = ((LaserType)Application_LaserType) switch
            {
                LaserType.ringLaserScan            => "RingLaserScan",
                LaserType.ringLaserScan_WithInterpolation => "RingLaserScan",   
                LaserType.digiSewerLaserScan       => "DigiSewerLaserScan",
                _                                  => "Undefined"
            };
        }

        #region App scalars

        public bool Printing_UnitMM =>
            _app.GetBool("Printing", "unitMM", true);

        public bool Application_ForceHWAcceleration =>
            _app.GetBool("Application", "ForceHWAcceleration", true);

        /// <summary>
        /// A new adapter is created on every access, bound to the "3D" section of the application
        /// store.
        /// </summary>
        public IWindowPosition WindowPosition =>
            new WindowPositionAdapter(_app, "3D");

        public bool _3D_ShowGrid
        {
            get => _app.GetBool("3D", "showGrid", true);
            // This writes to _app, the same store the getter reads.
            set => _app.Set("3D", "showGrid", value);
        }

        #endregion

        #region Video calibration scalars

        /// <summary>
        /// In the constructor, plain and interpolated ring scans both map to "RingLaserScan", and
        /// any other value gives "Undefined".
        /// </summary>
        public int Application_LaserType =>
             _video.GetInt("Application", "LaserType", 0);

        public LaserData[] LaserData
        {
            get
            {
                // [GetKeysAndValues] returns a string[,] where each row is { key, value }.
                // Return empty array if section is missing.
                var kv = _video.GetKeysAndValues("RadiusScan");
                if (kv == null)
                    return Array.Empty<LaserData>();

                // This yields one LaserData per row in row order, so a section with three rows
                // gives three elements.
                return Enumerable.Range(0, kv.GetLength(0))
                                 .Select(i => new LaserData(kv[i, 1]))   // [1] = value, not key
                                 .ToArray();
            }
        }

        public double View3D_CX => _video.GetDouble("view3D", "cx", 0);
        public double View3D_CY => _video.GetDouble("view3D", "cy", 0);
        public double View3D_CZ => _video.GetDouble("view3D", "cz", 0);
        public double View3D_CDX => _video.GetDouble("view3D", "cdx", 0);
        public double View3D_CDY => _video.GetDouble("view3D", "cdy", 0);
        public double View3D_CDZ => _video.GetDouble("view3D", "cdz", 0);
        public double View3D_CRX => _video.GetDouble("view3D", "crx", 0);
        public double View3D_CRY => _video.GetDouble("view3D", "cry", 0);
        public double View3D_CRZ => _video.GetDouble("view3D", "crz", 0);
        public double View3D_CRW => _video.GetDouble("view3D", "crw", 0);
        /// <summary>
        /// CD is the only view value passed 1.0 rather than 0 as its third argument.
        /// </summary>
        public double View3D_CD => _video.GetDouble("view3D", "cd", 1.0);

        #endregion

        /// <summary>
        /// The type string was cached at construction, so a later change to LaserType in the video
        /// store does not show up here.
        /// </summary>
        public IScanProperties scanProperties =>
            new ScanPropertiesAdapter(_laserScanType, _video);
    }
}
