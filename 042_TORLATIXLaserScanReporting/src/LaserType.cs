namespace TORLATIX.LaserScan.Reporting
{
    /// <summary>
    /// The laser scanner kind stored as an integer under [Application] LaserType of a video's
    /// settings. The ring types go by two spellings in the adapters, which name the same values.
    /// </summary>
    public enum LaserType
    {
        digiSewerLaserScan = 0,
        ringLaserScan = 1,
        ringLaserScan_WithInterpolation = 2,
        RingLaserScan = ringLaserScan,
        LaserScanEx = ringLaserScan_WithInterpolation
    }
}
