using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvaRia.Spirallo;
using LaserScan.Reporting.Engine.Contracts;

namespace ValvaRia.Spirallo2.Features.Report;

public static class CrossFileParser
{
    private const int NUM_RADII = 72;
    private const float FIXED_SCAN_STEP_M = 50f;

    public static ReportDataPoint[] LoadScanData(string crossFilePath)
    {
        // A missing file, missing or unparsable sections, or zero scans all produce an empty
        // array, never null.
        if (string.IsNullOrWhiteSpace(crossFilePath) || !File.Exists(crossFilePath))
        {
            return [];
        }

        Dictionary<double, SpiralloCrossSection> crossSections = CrossSectionParser.Parse(crossFilePath);
        if (crossSections is null || crossSections.Count == 0)
        {
            return [];
        }

        // Uses 72 radii per section and a fixed scan step of 50 m; CrossSectionImageGenerator uses
        // the same values.
        ScanProcessingResult result = CrossSectionDataProcessor.Process(crossSections, NUM_RADII, FIXED_SCAN_STEP_M);
        if (result.NumScans == 0)
        {
            return [];
        }

        ReportDataPoint[] data = new ReportDataPoint[result.NumScans];
        for (int i = 0; i < result.NumScans; i++)
        {
            // AreaPC starts at zero and is filled in below once the expected area is known.
            data[i] = new ReportDataPoint(result.DistanceMM[i],
                                          result.OvalityPC[i],
                                          result.MedianDiameterMM[i],
                                          result.AvgRadiusMM[i],
                                          0f,
                                          result.AreaMM2[i],
                                          result.RadiiMM[i]);
        }

        float pipeLength = data.Max(p => p.DistMM);
        // Nominal radius is the mean diameter of points within 1000 mm of either pipe end, halved.
        // For example, end diameters of 300 and 302 mm give 150.5 mm.
        float pipeNominalRadius = data.Where(p => p.DistMM < 1000 || p.DistMM > pipeLength - 1000)
                                      .Average(p => p.DiameterMM) / 2;
        float expectedAreaMM2 = (float)(pipeNominalRadius * pipeNominalRadius * Math.PI);

        // A zero nominal radius would divide by zero, so AreaPC is left at zero.
        if (expectedAreaMM2 <= 0.0f)
        {
            return data;
        }

        return data.Select(p => p with { AreaPC = (p.AreaMM2 / expectedAreaMM2) * 100 })
                   .ToArray();
    }

    public static float MapSourceDistanceToDisplayedDistance(ReportDataPoint[] rawData, float sourceDistanceMM, bool reverseScan)
    {
        // FindNearestIndex needs rawData sorted by ascending DistMM.
        if (!reverseScan || rawData.Length <= 1)
        {
            return sourceDistanceMM;
        }

        int nearestSourceIndex = FindNearestIndex(rawData, sourceDistanceMM);
        // Mirrors the position: with 10 points, source index 2 maps to index 7, and that point's
        // distance is returned.
        int reversedIndex = rawData.Length - 1 - nearestSourceIndex;
        return rawData[reversedIndex].DistMM;
    }

    /// <summary>
    /// Computes the minimum, maximum, and average radius values for the specified report data points, along with
    /// suggested minimum and maximum radius limits.
    /// </summary>
    /// <remarks>The suggested minimum and maximum radius limits are expanded by a factor of 0.1 times the
    /// observed range, plus an offset of 1 unit, to accommodate reporting or display needs.</remarks>
    /// <param name="data">An array of report data points from which to calculate radius statistics. Cannot be null. Each point must
    /// contain a valid average radius value.</param>
    /// <returns>A five-element tuple containing the minimum, maximum, and average radius values, as well as suggested minimum
    /// and maximum radius limits for reporting or display purposes. If <paramref name="data"/> is empty, all values in
    /// the returned tuple are zero.</returns>
    public static (float MinRadius, float MaxRadius, float AvgRadius, float MinRadiusLimit, float MaxRadiusLimit) ComputeRadiusStats(
        ReportDataPoint[] data)
    {
        if (data.Length == 0)
        {
            return (0f, 0f, 0f, 0f, 0f);
        }

        float min = data.Min(p => p.AvgRadiusMM);
        float max = data.Max(p => p.AvgRadiusMM);
        float avg = data.Average(p => p.AvgRadiusMM);
        // For example, radii from 100 to 120 give an offset of 3 and limits of 97 to 123.
        float offset = (max - min) * 0.1f + 1f;

        return (min, max, avg, min - offset, max + offset);
    }

    /// <summary>
    /// Binary search for the first point whose distance is at least distanceMM, then steps back one
    /// if the previous point is strictly closer. Data must be sorted ascending and non-empty.
    /// </summary>
    private static int FindNearestIndex(ReportDataPoint[] data, float distanceMM)
    {
        int lo = 0;
        int hi = data.Length - 1;

        while (lo < hi)
        {
            int mid = lo + (hi - lo) / 2;
            if (data[mid].DistMM < distanceMM)
            {
                lo = mid + 1;
            }
            else
            {
                hi = mid;
            }
        }

        if (lo > 0 && Math.Abs(data[lo - 1].DistMM - distanceMM) < Math.Abs(data[lo].DistMM - distanceMM))
        {
            return lo - 1;
        }

        // A distance beyond the last point clamps to the last index.
        return lo;
    }
}
