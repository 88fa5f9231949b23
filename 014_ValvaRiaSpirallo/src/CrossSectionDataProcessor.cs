/*
 * Turns outlines keyed by distance into measurements in millimetres, one set per scan plus figures
 * for the whole run. Process sorts the sections by distance and gets radial statistics for each
 * outline from SpiralloCalculations. ConvertToMM rescales those statistics, and Process then
 * replaces each isolated low-coverage scan with the mean of its two neighbours. From the resulting
 * arrays it derives the overall minimum, maximum and average radius, and a pair of display bounds
 * that are widened step by step until they enclose every radius.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvaRia.Spirallo
{
    public static class CrossSectionDataProcessor
    {
        private const int DEFAULT_NUM_RADII = 72;
        private const float DEFAULT_MIN_RADII_FOUND_PC = 50;

        /// <summary>
        /// An empty input returns a result with NumScans 0 and null arrays. An outline with fewer
        /// than five points makes the centre fit throw, and that exception leaves this method
        /// unchanged.
        /// </summary>
        public static ScanProcessingResult Process(Dictionary<double, SpiralloCrossSection> crossSections, int numRadii = DEFAULT_NUM_RADII, float minRadiiFoundThresholdPC = DEFAULT_MIN_RADII_FOUND_PC)
        {
            // Sorting by key puts every output array in ascending distance order, whatever order
            // the dictionary enumerates in.
            var crossSectionList = crossSections.OrderBy(kvp => kvp.Key).ToList();
            int numScans = crossSectionList.Count;

            if (numScans == 0)
            {
                return new ScanProcessingResult { NumScans = 0, NumRadii = numRadii };
            }

            // Average spacing between scans in key units, assuming even steps: keys 0.0, 0.5 and
            // 1.0 give (1.0 - 0.0) / 2 = 0.5. A single scan gives 0.
            float scanStepM = numScans > 1 ? (float)((crossSectionList[numScans - 1].Key - crossSectionList[0].Key) / (numScans - 1)) : 0;

            int[] distanceMM = new int[numScans];
            float[][] radiiMM = new float[numScans][];
            float[] avgRadiusMM = new float[numScans];
            float[] minRadiusMM = new float[numScans];
            float[] maxRadiusMM = new float[numScans];
            float[] ovalityPC = new float[numScans];
            float[] medianDiameterMM = new float[numScans];
            float[] areaMM2 = new float[numScans];
            float[] radiiFoundPC = new float[numScans];

            for (int i = 0; i < numScans; i++)
            {
                var crossSectionEntry = crossSectionList[i];
                double distance = crossSectionEntry.Key;
                SpiralloCrossSection crossSection = crossSectionEntry.Value;
                // Statistics come from the unscaled original points, not the integer pixel copy,
                // so the pixel scale has no effect on these numbers.
                var statistics = SpiralloCalculations.GetCrossSectionStatistics(crossSection.originalPoints, numRadii);
                var statisticsMM = ConvertToMM(statistics);

                // Multiplies by 1000 and truncates toward zero, so a key of 1.2345 becomes 1234.
                distanceMM[i] = (int)(distance * 1000);
                // A section whose radii could not be filled has no radius array and gets numRadii
                // zeros. Its other statistics stay at their default of 0, radiiFoundPC included.
                radiiMM[i] = statisticsMM.radius?.Select(r => (float)r).ToArray() ?? new float[numRadii];
                avgRadiusMM[i] = (float)statisticsMM.avgRadius;
                minRadiusMM[i] = (float)statisticsMM.minRadius;
                maxRadiusMM[i] = (float)statisticsMM.maxRadius;
                ovalityPC[i] = (float)statisticsMM.ovalityPC;
                medianDiameterMM[i] = (float)statisticsMM.medianDiameter;
                areaMM2[i] = (float)statisticsMM.area;
                radiiFoundPC[i] = (float)statisticsMM.radiiFoundPC;
            }

            // The first and last scans are never repaired because each lacks a neighbour on one
            // side. A scan is replaced only when it is below the threshold and both neighbours are
            // at or above it, so runs of two or more weak scans stay as they are. radiiFoundPC is
            // not rewritten, so every check sees the original coverage values.
            for (int i = 1; i < numScans - 1; i++)
            {
                if (radiiFoundPC[i] < minRadiiFoundThresholdPC && radiiFoundPC[i - 1] >= minRadiiFoundThresholdPC && radiiFoundPC[i + 1] >= minRadiiFoundThresholdPC)
                {
                    avgRadiusMM[i] = (avgRadiusMM[i - 1] + avgRadiusMM[i + 1]) * 0.5f;
                    minRadiusMM[i] = (minRadiusMM[i - 1] + minRadiusMM[i + 1]) * 0.5f;
                    maxRadiusMM[i] = (maxRadiusMM[i - 1] + maxRadiusMM[i + 1]) * 0.5f;
                    ovalityPC[i] = (ovalityPC[i - 1] + ovalityPC[i + 1]) * 0.5f;
                    medianDiameterMM[i] = (medianDiameterMM[i - 1] + medianDiameterMM[i + 1]) * 0.5f;
                    areaMM2[i] = (areaMM2[i - 1] + areaMM2[i + 1]) * 0.5f;

                    // Only indices present in all three arrays are averaged; any extra radii in
                    // the middle scan keep their values.
                    int minLength = Math.Min(radiiMM[i - 1].Length, Math.Min(radiiMM[i].Length, radiiMM[i + 1].Length));
                    for (int j = 0; j < minLength; j++)
                    {
                        radiiMM[i][j] = (radiiMM[i - 1][j] + radiiMM[i + 1][j]) * 0.5f;
                    }
                }
            }

            // The overall average is the mean of the per-scan averages and includes any scan still
            // at 0 after the repair pass.
            float avgRadiusAll = avgRadiusMM.Average();

            // The extremes are taken over every individual radius rather than the per-scan min and
            // max arrays, so a zero-filled scan that was not repaired pulls the minimum to 0.
            float minRadiusAll = float.MaxValue;
            float maxRadiusAll = float.MinValue;
            for (int i = 0; i < numScans; i++)
            {
                for (int j = 0; j < radiiMM[i].Length; j++)
                {
                    if (radiiMM[i][j] < minRadiusAll)
                    {
                        minRadiusAll = radiiMM[i][j];
                    }

                    if (radiiMM[i][j] > maxRadiusAll)
                    {
                        maxRadiusAll = radiiMM[i][j];
                    }
                }
            }

            // The bounds start at 85% and 115% of the overall average and move outward in 0.05
            // steps until they enclose the extremes. With average 100, minimum 78 and maximum 124,
            // the lower bound goes 85, 80, 75 and the upper bound goes 115, 120, 125, subject to
            // float rounding.
            float minScale = 0.85f;
            float minRadiusScaleMM = avgRadiusAll * minScale;
            while (minRadiusAll < minRadiusScaleMM)
            {
                minScale -= 0.05f;
                minRadiusScaleMM = avgRadiusAll * minScale;
            }

            float maxScale = 1.15f;
            float maxRadiusScaleMM = avgRadiusAll * maxScale;
            while (maxRadiusAll > maxRadiusScaleMM)
            {
                maxScale += 0.05f;
                maxRadiusScaleMM = avgRadiusAll * maxScale;
            }

            return new ScanProcessingResult
            {
                NumScans = numScans,
                NumRadii = numRadii,
                ScanStepM = scanStepM,
                DistanceMM = distanceMM,
                RadiiMM = radiiMM,
                AvgRadiusMM = avgRadiusMM,
                MinRadiusMM = minRadiusMM,
                MaxRadiusMM = maxRadiusMM,
                OvalityPC = ovalityPC,
                MedianDiameterMM = medianDiameterMM,
                AreaMM2 = areaMM2,
                RadiiFoundPC = radiiFoundPC,
                AvgRadiusAllMM = avgRadiusAll,
                MinRadiusMMAll = minRadiusAll,
                MaxRadiusMMAll = maxRadiusAll,
                MinRadiusScaleMM = minRadiusScaleMM,
                MaxRadiusScaleMM = maxRadiusScaleMM
            };
        }

        /// <summary>
        /// Lengths are multiplied by linearScale and area by its square. With the default 1000, a
        /// radius of 0.05 becomes 50 and an area of 0.01 becomes 10000. Ovality and coverage are
        /// ratios and are copied unchanged. A null radius array stays null, and radiusValid is not
        /// carried over.
        /// </summary>
        public static CrossSectionStatistics ConvertToMM(CrossSectionStatistics statistics, double linearScale = 1000)
        {
            var statisticsMM = new CrossSectionStatistics
            {
                area = statistics.area * linearScale * linearScale,
                avgRadius = statistics.avgRadius * linearScale,
                maxRadius = statistics.maxRadius * linearScale,
                minRadius = statistics.minRadius * linearScale,
                medianDiameter = statistics.medianDiameter * linearScale,
                radius = statistics.radius?.Select(x => x * linearScale).ToArray(),
                ovalityPC = statistics.ovalityPC,
                maxDiameter = statistics.maxDiameter * linearScale,
                minDiameter = statistics.minDiameter * linearScale,
                radiiFoundPC = statistics.radiiFoundPC
            };

            return statisticsMM;
        }
    }
}
