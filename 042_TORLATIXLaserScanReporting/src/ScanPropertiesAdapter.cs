/*
 * Reads scan properties from one section of a configuration store on every access, with the
 * section name fixed at construction. When a key is missing, the scale bounds default to 1, start
 * depth to 2 and the rest to 0.
 */
using TORLATIX.Core;
using System;

namespace TORLATIX.LaserScan.Reporting
{
    public class ScanPropertiesAdapter : IScanProperties
    {
        private readonly clsConfiguration _video;
        string _laserScanType;
        public ScanPropertiesAdapter(string laserScanType, clsConfiguration video)
        {
            // A null store fails here, not on the first property read. The section name is not
            // checked.
            _video = video ?? throw new ArgumentNullException(nameof(video));
            this._laserScanType = laserScanType;
        }
        public float StartAngleDEG => _video.GetFloat(_laserScanType, "startAngleDEG", 0);
        public float MinRadiusScaleMM => _video.GetFloat(_laserScanType, "minRadiusScaleMM", 1);
        public float MaxRadiusScaleMM => _video.GetFloat(_laserScanType, "maxRadiusScaleMM", 1);
        public float StartDepthM => _video.GetFloat(_laserScanType, "startDepthM", 2);
        public float AvgInclPC => _video.GetFloat(_laserScanType, "avgInclPC", 0);
        public float MinRadiusMM => _video.GetFloat(_laserScanType, "minRadiusMM", 0);
        public float MaxRadiusMM => _video.GetFloat(_laserScanType, "maxRadiusMM", 0);
        public float AvgRadiusAllMM => _video.GetFloat(_laserScanType, "avgRadiusAllMM", 0);
    }
}
