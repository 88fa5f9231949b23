/*
 * Writes a scan report as a semicolon-separated text file in three blocks: metadata and label rows
 * from the data provider, summary statistics derived from the scan points, and a per-point data
 * table. Export validates its inputs and drives the whole sequence, calling WriteSummaryStats,
 * which uses IndexToClockHour and ComputeAvgOffCenter. All numbers use the invariant culture, so
 * decimals use a period on any machine locale.
 */
using System.Globalization;
using System.Text;
using LaserScan.Reporting.Engine.Contracts;

namespace LaserScan.Reporting.Engine;

// ── Public API ────────────────────────────────────────────────────────────────

/// <summary>
/// Exports scan data as a semicolon-delimited CSV file.
/// Decimal format: period (0.0).
/// </summary>
public static class CsvReportExporter
{
    /// <summary>
    /// Every cell in the header, statistics and table is joined with this string, so changing it
    /// changes the delimiter of the whole file.
    /// </summary>
    private const string Separator = ";";

    /// <summary>
    /// Writes a CSV report to <paramref name="outputFilePath"/>.
    /// Creates the directory if it does not exist.
    /// </summary>
    public static void Export(ICsvExportDataProvider data, string outputFilePath)
    {
        ArgumentNullException.ThrowIfNull(data);
        if (string.IsNullOrWhiteSpace(outputFilePath))
            throw new ArgumentException("Output file path cannot be null or empty.", nameof(outputFilePath));

        var dir = Path.GetDirectoryName(outputFilePath);
        // A bare file name yields an empty directory part; then nothing is created and the file
        // goes to the current working directory.
        if (!string.IsNullOrEmpty(dir))
            Directory.CreateDirectory(dir);

        // Append is false, so an existing file is overwritten, and Encoding.UTF8 writes a
        // byte-order mark first.
        using var csv = new StreamWriter(outputFilePath, false, Encoding.UTF8);
        var c = CultureInfo.InvariantCulture; // period decimal separator

        // ── Header metadata ───────────────────────────────────────────────────
        csv.WriteLine("ValvaRia LaserScan Excel Report");
        csv.WriteLine("Report Date:" + Separator + DateTime.Now.ToString(c));
        csv.WriteLine("Video File:" + Separator + data.VideoFileName);
        csv.WriteLine("Video File Date:" + Separator + data.VideoFileDate.ToString(c));
        csv.WriteLine("Time-Distance File:" + Separator + data.TimeDistanceFileName);
        csv.WriteLine();

        // A contractor row is written only when its value is non-empty, so this block can shrink
        // to just the blank line after it.
        WriteIfNotEmpty(csv, "Contractor Name:", data.ContractorCompanyName);
        WriteIfNotEmpty(csv, "Contractor Street:", data.ContractorStreet);
        WriteIfNotEmpty(csv, "Contractor City:", data.ContractorCity);
        WriteIfNotEmpty(csv, "Contractor Telephone:", data.ContractorTelephone);
        WriteIfNotEmpty(csv, "Contractor Fax:", data.ContractorFax);
        WriteIfNotEmpty(csv, "Contractor Homepage:", data.ContractorHomepage);
        csv.WriteLine();

        // A custom cell needs both a label and a value; a pair with either one null or empty is
        // dropped.
        foreach (var (label, value) in data.CustomCells)
            if (!string.IsNullOrEmpty(label) && !string.IsNullOrEmpty(value))
                csv.WriteLine(label + Separator + value);

        csv.WriteLine();

        // ── Summary statistics ────────────────────────────────────────────────
        WriteSummaryStats(csv, data.ScanData, c);

        csv.WriteLine();
        csv.WriteLine();

        // ── Data table ────────────────────────────────────────────────────────
        csv.WriteLine(Separator + Separator
            + "NO." + Separator
            + "Distance (mm)" + Separator
            + "Ovality (%)" + Separator
            + "Avg. Radius (mm)" + Separator
            + "Median Diameter (mm)" + Separator
            + "Area (mm2)" + Separator);

        // Rows are numbered from 1 and start with two empty cells to sit under the header's two
        // leading separators. Distance and area are rounded to whole numbers, the rest to one
        // decimal.
        for (int i = 0; i < data.ScanData.Length; i++)
        {
            var p = data.ScanData[i];
            csv.WriteLine(string.Join(Separator,
                "", "", // two leading empty columns
                (i + 1).ToString(c),
                p.DistMM.ToString("0", c),
                p.OvalityPC.ToString("0.0", c),
                p.AvgRadiusMM.ToString("0.0", c),
                p.DiameterMM.ToString("0.0", c),
                p.AreaMM2.ToString("0", c)));
        }
    }

    /// <summary>
    /// All figures are computed before any row is written; millimetre distances are divided by 1000
    /// for the metre rows.
    /// </summary>
    private static void WriteSummaryStats(
        StreamWriter csv,
        ReportDataPoint[] scanData,
        CultureInfo culture)
    {
        // Average, Min and Max below throw on an empty sequence, so an empty scan writes only a
        // zero distance row.
        if (scanData.Length == 0)
        {
            csv.WriteLine("Scanned Distance (m):" + Separator + 0.ToString("0.00", culture));
            return;
        }

        // Last point minus first point, not a sum of steps: points at 1200 mm and 5700 mm give
        // 4.50.
        var scannedDist = (scanData[^1].DistMM - scanData[0].DistMM) / 1000f;
        var avgOvality = scanData.Average(p => p.OvalityPC);
        var minOvality = scanData.Min(p => p.OvalityPC);
        var maxOvality = scanData.Max(p => p.OvalityPC);
        // When several points share the extreme ovality, the first in array order supplies the
        // distance.
        var minOvalityDist = scanData.First(p => p.OvalityPC == minOvality).DistMM / 1000f;
        var maxOvalityDist = scanData.First(p => p.OvalityPC == maxOvality).DistMM / 1000f;
        // Thresholds are strict, so exactly 5.0 % does not count; 3 of 40 points over 5 % gives
        // 7.50.
        var over5 = scanData.Count(p => p.OvalityPC > 5f);
        var over10 = scanData.Count(p => p.OvalityPC > 10f);
        var over5Pct = scanData.Length > 0 ? (float)over5 / scanData.Length * 100f : 0f;
        var over10Pct = scanData.Length > 0 ? (float)over10 / scanData.Length * 100f : 0f;

        // Per-radius statistics
        var avgRadOverall = scanData.Average(p => p.AvgRadiusMM);
        // Twice the mean of the per-point average radius, not the mean of the DiameterMM column.
        var avgDiamMM = avgRadOverall * 2f;

        // Min/max individual radius across all points
        var minRadiusMM = float.MaxValue;
        // The float extremes are replaced by the first real radius; if no point has radii they
        // survive and are written as 0 below.
        var maxRadiusMM = float.MinValue;
        var minRadiusDistMM = 0f;
        var maxRadiusDistMM = 0f;
        var minRadiusIndex = 0;
        var maxRadiusIndex = 0;

        foreach (var point in scanData)
        {
            var radii = point.RadiiMM;
            if (radii == null || radii.Length == 0) continue;

            for (int i = 0; i < radii.Length; i++)
            {
                if (radii[i] < minRadiusMM)
                {
                    minRadiusMM = radii[i];
                    minRadiusDistMM = point.DistMM;
                    minRadiusIndex = i;
                }
                if (radii[i] > maxRadiusMM)
                {
                    maxRadiusMM = radii[i];
                    maxRadiusDistMM = point.DistMM;
                    maxRadiusIndex = i;
                }
            }
        }

        // Convert index to clock hour: index / total × 12h
        var minRadiusHour = 0f;
        var maxRadiusHour = 0f;
        // The slot count for both clock hours comes from the first point's radii; if it has none,
        // both hours stay 0.
        if (scanData.Length > 0 && scanData[0].RadiiMM != null && scanData[0].RadiiMM.Length > 0)
        {
            var totalRadii = scanData[0].RadiiMM.Length;
            minRadiusHour = IndexToClockHour(minRadiusIndex, totalRadii);
            maxRadiusHour = IndexToClockHour(maxRadiusIndex, totalRadii);
        }

        // Off-center calculation (simplified vector-sum approach)
        var (avgHorizontalOffMM, avgVerticalOffMM) = ComputeAvgOffCenter(scanData);

        // ── Write rows ───────────────────────────────────────────────────────
        csv.WriteLine("Scanned Distance (m):" + Separator + scannedDist.ToString("0.00", culture));
        csv.WriteLine("Avg. ovality (%):" + Separator + avgOvality.ToString("0.00", culture));
        csv.WriteLine("Min. ovality (%):" + Separator + minOvality.ToString("0.00", culture));
        csv.WriteLine("Min. ovality distance (m):" + Separator + minOvalityDist.ToString("0.00", culture));
        csv.WriteLine("Max. ovality (%):" + Separator + maxOvality.ToString("0.00", culture));
        csv.WriteLine("Max. ovality distance (m):" + Separator + maxOvalityDist.ToString("0.00", culture));
        csv.WriteLine("Ovality over 5% (%):" + Separator + over5Pct.ToString("0.00", culture));
        csv.WriteLine("Ovality over 10% (%):" + Separator + over10Pct.ToString("0.00", culture));
        csv.WriteLine("Avg. diameter (mm):" + Separator + avgDiamMM.ToString("0.00", culture));
        csv.WriteLine("Min. radius (mm):" + Separator + (minRadiusMM == float.MaxValue ? 0f : minRadiusMM).ToString("0.00", culture));
        csv.WriteLine("Min. radius distance (m):" + Separator + (minRadiusDistMM / 1000f).ToString("0.00", culture));
        csv.WriteLine("Min. radius clock hour (h):" + Separator + minRadiusHour.ToString("0.00", culture));
        csv.WriteLine("Max. radius (mm):" + Separator + (maxRadiusMM == float.MinValue ? 0f : maxRadiusMM).ToString("0.00", culture));
        csv.WriteLine("Max. radius distance (m):" + Separator + (maxRadiusDistMM / 1000f).ToString("0.00", culture));
        csv.WriteLine("Max. radius clock hour (h):" + Separator + maxRadiusHour.ToString("0.00", culture));
        csv.WriteLine("Avg. radius (mm):" + Separator + avgRadOverall.ToString("0.00", culture));
        csv.WriteLine("Avg. horiz. off-center (mm):" + Separator + avgHorizontalOffMM.ToString("0.00", culture));
        csv.WriteLine("Avg. vert. off-center (mm):" + Separator + avgVerticalOffMM.ToString("0.00", culture));
    }

    /// <summary>
    /// Assumes evenly spaced slots starting at 0 degrees: slot 9 of 36 gives 90 degrees, divided by
    /// 30 is 3.00 h.
    /// </summary>
    private static float IndexToClockHour(int index, int totalRadii)
    {
        if (totalRadii == 0) return 0f;
        // Index 0 corresponds to 0°, index (total-1) corresponds to 360°-(360/total)°
        // Convert to degrees then to clock hours (360° = 12h, so 30° = 1h)
        var degrees = (float)index / totalRadii * 360f;
        return degrees / 30f;
    }

    /// <summary>
    /// Averages each point's radii as vectors at evenly spaced angles; for a centred circle the
    /// terms cancel to zero. Example: radii 12, 10, 8, 10 give horizontal (12 - 8) / 4 = 1 and
    /// vertical (10 - 10) / 4 = 0. Points with fewer than two radii are left out of the average.
    /// </summary>
    private static (float horizontalOff, float verticalOff) ComputeAvgOffCenter(
        ReportDataPoint[] scanData)
    {
        if (scanData.Length == 0) return (0f, 0f);

        float totalH = 0f, totalV = 0f;
        int count = 0;

        foreach (var point in scanData)
        {
            if (point.RadiiMM == null || point.RadiiMM.Length < 2) continue;

            var n = point.RadiiMM.Length;
            var sumH = 0f;
            var sumV = 0f;

            for (int i = 0; i < n; i++)
            {
                var angle = (float)i / n * 360f * MathF.PI / 180f; // → radians
                sumH += point.RadiiMM[i] * MathF.Cos(angle);
                sumV += point.RadiiMM[i] * MathF.Sin(angle);
            }

            // Off-center components = vector sum / n
            sumH /= n;
            sumV /= n;

            totalH += sumH;
            totalV += sumV;
            count++;
        }

        // If every point was skipped, count is zero and (0, 0) is returned.
        return count > 0
            ? (totalH / count, totalV / count)
            : (0f, 0f);
    }

    private static void WriteIfNotEmpty(StreamWriter csv, string label, string value)
    {
        if (!string.IsNullOrEmpty(value))
            csv.WriteLine(label + Separator + value);
    }
}
