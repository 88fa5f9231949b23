using System.Drawing;
using LaserScan.Reporting.Engine.Contracts;

namespace LaserScan.Reporting.Engine
{
    /// <summary>
    /// Works on the samples in array order, so the input is expected to be sorted by DistMM.
    /// </summary>
    public static class OvalityPeakAnalyzer
    {
        /// <summary>
        /// Scans a point array and identifies local peaks (max values) in the Ovality percentage.
        /// </summary>
        /// <returns>A List of PointF where X is DistMM and Y is the OvalityPC peak.</returns>
        public static List<PointF> GetOvalityPeaks(ReportDataPoint[] scanData)
        {
            // minValue only ever takes the value at the start of a rise, so it is the floor that a
            // descent must reach before the peak counts.
            float minValue = 0;
            float actualValue = 0;
            var maxList = new List<PointF>();
            bool peakRecorded = false;
            PointF currentMax = new PointF(0f, 0f);

            for (int i = 0; i < scanData.Length; i++)
            {
                float DistMM = scanData[i].DistMM;
                float OvalityPC = scanData[i].OvalityPC;

                // The first sample seeds both the running value and the candidate peak; an empty
                // array returns an empty list.
                if (i == 0)
                {
                    actualValue = OvalityPC;
                    minValue = OvalityPC;
                    currentMax = new PointF(DistMM, OvalityPC);
                }
                else if (OvalityPC <= actualValue)
                {
                    // Moving down or stabilizing at a peak
                    if (OvalityPC <= minValue && !peakRecorded)
                    {
                        // A plateau counts as descending, so for equal values the earliest sample
                        // of the top is kept as the peak.
                        maxList.Add(currentMax);
                        peakRecorded = true;
                    }
                    actualValue = OvalityPC;
                }
                else
                {
                    // Moving up to a new peak
                    actualValue = OvalityPC;
                    // Any rise discards the pending peak, so a shallow dip followed by a higher
                    // climb merges into one peak.
                    minValue = OvalityPC;
                    currentMax = new PointF(DistMM, OvalityPC);
                    peakRecorded = false;
                }
            }

            // A peak whose descent never reaches its floor before the data ends is never returned.
            return maxList;
        }

        /// <summary>
        /// Filters a list of ovality peaks to only those that surpass a given threshold.
        /// If printAllPeaks is true, bypasses mountain isolation and returns all thresholds crossings.
        /// </summary>
        public static List<PointF> GetOvalityPointsOverThreshold(List<PointF> allPeaks, ReportDataPoint[] scanData, float ovalityLimitPC, bool printAllPeaks)
        {
            // The comparison is strict, so a peak exactly at the limit is dropped.
            var overThresholdList = allPeaks.FindAll(p => p.Y > ovalityLimitPC);

            if (printAllPeaks)
            {
                return overThresholdList;
            }

            // Without printAllPeaks, each stretch above the limit contributes at most one point,
            // its highest peak.
            var mountainsList = GetMountains(scanData, ovalityLimitPC);
            var scanOutOfLimit = new List<PointF>();

            foreach (var mountain in mountainsList)
            {
                float start = mountain.StartDistMM;
                float end = mountain.EndDistMM;

                PointF contained = new PointF(0f, float.MinValue);
                bool isContained = false;

                foreach (var p in overThresholdList)
                {
                    // The bounds are exclusive, and a later peak of equal height does not replace
                    // an earlier one.
                    if (p.X > start && p.X < end && p.Y > contained.Y)
                    {
                        contained = p;
                        isContained = true;
                    }
                }

                if (isContained)
                {
                    scanOutOfLimit.Add(contained);
                }
            }

            return scanOutOfLimit;
        }

        /// <summary>
        /// Overload that calculates the raw peaks automatically before filtering.
        /// </summary>
        public static List<PointF> GetOvalityPointsOverThreshold(ReportDataPoint[] scanData, float ovalityLimitPC, bool printAllPeaks)
        {
            return GetOvalityPointsOverThreshold(GetOvalityPeaks(scanData), scanData, ovalityLimitPC, printAllPeaks);
        }

        /// <summary>
        /// Finds distinctive mountains of ovality bounds that breach the provided limit percentage.
        /// </summary>
        /// <returns>List of tuples containing StartDistMM and EndDistMM.</returns>
        public static List<(float StartDistMM, float EndDistMM)> GetMountains(ReportDataPoint[] scanData, float limitPC)
        {
            var mountains = new List<(float StartDistMM, float EndDistMM)>();
            bool inMountain = false;
            float start = 0f;

            for (int i = 0; i < scanData.Length; i++)
            {
                float DistMM = scanData[i].DistMM;

                if (scanData[i].OvalityPC > limitPC)
                {
                    if (!inMountain)
                    {
                        // The stretch starts at the last sample within the limit, so the bounds
                        // enclose the crossing itself.
                        start = (i > 0) ? scanData[i - 1].DistMM : DistMM;
                        inMountain = true;
                    }
                }
                else
                {
                    // The first sample back within the limit closes the stretch and becomes its
                    // end.
                    if (inMountain)
                    {
                        mountains.Add((start, DistMM));
                        inMountain = false;
                    }
                }
            }

            // Handle case where the last record is still over the limit
            if (inMountain && scanData.Length > 0)
            {
                // A stretch still open at the end of the data is closed at the last sample's
                // distance.
                mountains.Add((start, scanData[scanData.Length - 1].DistMM));
            }

            return mountains;
        }
    }
}
