/*
 * Read-only scan values: start angle, start depth, average inclination, the minimum, maximum and
 * overall average radius, and the radius scale bounds.
 */
namespace TORLATIX.LaserScan.Reporting
{
    public interface IScanProperties
    {
        public float StartAngleDEG { get; }
        public float MinRadiusScaleMM { get; }
        public float MaxRadiusScaleMM { get; }
        public float StartDepthM { get; }
        public float AvgInclPC { get; }
        public float MinRadiusMM { get; }
        public float MaxRadiusMM { get; }
        public float AvgRadiusAllMM { get; }
    }
}
