namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// What a CleverScan scan tells about the observation it is entered for: the depth (in the
    /// project's unit), the clock range, the video time and the scan exchange it belongs to.
    /// </summary>
    public class CleverScanObservationInfo
    {
        public decimal? DepthInProjectUnit { get; set; }

        public int? ClockPositionFrom { get; set; }

        public int? ClockPositionTo { get; set; }

        public string ObservationTime { get; set; }

        internal CleverScanContext Context { get; set; }
    }
}
