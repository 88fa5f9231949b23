/*
 * Holds the mutable state shared while a report is rendered: current section and page, picture
 * indexes, diameter, area and ovality statistics, axis scales, and the ovality peak lists.
 */
using System.Drawing;

namespace LaserScan.Reporting.Engine
{
    /// <summary>
    /// Tracks mutable state variables across individual box render loops.
    /// </summary>
    public class ReportRenderState
    {
        public ReportSection CurrentSection;
        public int CurrentPage = 1;
        public int TotalPageNumber = 1;
        public int FVPicIndex;
        public int SSPicIndex;

        public float OvalityMaxPC;
        public float DiameterMedianMM;
        public float DiameterMeanMM;
        public float DiameterMinMM;
        public float DiameterMaxMM;

        /// <summary>
        /// Minimums start at float.MaxValue and maximums at float.MinValue, so the first compared
        /// value replaces them; with no values they stay at these extremes.
        /// </summary>
        public float DiameterPipeMinMM = float.MaxValue;
        public float DiameterPipeMaxMM = float.MinValue;

        public float DiameterMinMMWithOffset;
        public float DiameterMaxMMWithOffset;

        public float AreaMaxPC = float.MinValue;
        public float AreaMinPC = float.MaxValue;
        public float AreaMaxPCWithOffset;
        public float AreaMinPCWithOffset;

        public float NinetyPercentFraktil;
        public float ScaleDistMM;
        public float OvalityScale;
        public float DiameterScale;
        public float AreaScale;

        public List<PointF> OvalityPeakPoints = new();
        public List<PointF> OvalityPointsOverThreshold = new();
    }
}
