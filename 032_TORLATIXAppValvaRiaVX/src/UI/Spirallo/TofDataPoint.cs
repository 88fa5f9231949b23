namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    /// <summary>
    /// One reading of a time-of-flight sensor of the spiral laser: angle, distance and meter
    /// counter; readings the sensor did not give stay null.
    /// </summary>
    public class TofDataPoint
    {
        public int? Angle { get; set; }

        public double? Distance { get; set; }

        public double? MeterCounter { get; set; }

        public int PayloadId { get; set; }

        public long Timestamp { get; set; }

        public int? TofId { get; set; }
    }
}
