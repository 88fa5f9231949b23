using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Report;

/// <summary>
/// Parses the video index.txt file produced by the Spirallo tool during processing.
/// Maps between video time (seconds) and along-axis distance (metres).
/// </summary>
public sealed class VideoIndexParser
{
    /// <summary>
    /// Parallel arrays with one entry per index row; after filtering both are strictly increasing
    /// in time, and distance is strictly monotone in one direction.
    /// </summary>
    private readonly float[] _timeSec;
    private readonly float[] _distanceM;

    public int EntryCount => _timeSec.Length;
    public bool IsEmpty => _timeSec.Length == 0;

    private VideoIndexParser(float[] timeSec, float[] distanceM)
    {
        _timeSec = timeSec;
        _distanceM = distanceM;
    }

    /// <summary>
    /// Parses the Spirallo video index file. Supports both raw (;sep) and INI (key=value;sep) formats.
    /// </summary>
    public static VideoIndexParser Parse(string indexFilePath)
    {
        if (string.IsNullOrWhiteSpace(indexFilePath) || !File.Exists(indexFilePath))
            return new VideoIndexParser(Array.Empty<float>(), Array.Empty<float>());

        var raw = ReadEntries(indexFilePath);

        // Fewer than two readings cannot define a direction or an interpolation segment, so a
        // single entry yields an empty parser.
        if (raw.Count < 2)
        {
            return new VideoIndexParser(Array.Empty<float>(), Array.Empty<float>());
        }

        // Direction is taken from the first and last raw entries, so a file that runs backward
        // keeps decreasing distances here.
        var filtered = FilterMonotonic(raw);

        var times = new float[filtered.Count];
        var distances = new float[filtered.Count];
        for (int i = 0; i < filtered.Count; i++)
        {
            times[i] = filtered[i].TimeSec;
            distances[i] = filtered[i].DistanceM;
        }

        return new VideoIndexParser(times, distances);
    }

    /// <summary>
    /// Parses the Spirallo video index file and filters entries to only those whose distance
    /// falls within the chart data's X range. This ensures the index lookup is self-consistent:
    /// TimePerDistMPS computed from actual chart data will correctly map any chart X value
    /// to a video position.
    /// </summary>
    public static VideoIndexParser Parse(string indexFilePath, List<OvalityChartDataPoint> chartData)
    {
        if (chartData is null)
            return new VideoIndexParser(Array.Empty<float>(), Array.Empty<float>());

        if (string.IsNullOrWhiteSpace(indexFilePath) || !File.Exists(indexFilePath))
            return new VideoIndexParser(Array.Empty<float>(), Array.Empty<float>());

        var raw = ReadEntries(indexFilePath);
        if (raw.Count < 2)
        {
            return new VideoIndexParser(Array.Empty<float>(), Array.Empty<float>());
        }

        var filtered = FilterMonotonic(raw);

        // Determine chart data X range
        double chartMinX = double.MaxValue;
        double chartMaxX = double.MinValue;
        // An empty chart list leaves min at MaxValue and max at MinValue, so no entry passes the
        // range test and the result is empty.
        for (int i = 0; i < chartData.Count; i++)
        {
            if (chartData[i].X < chartMinX) chartMinX = chartData[i].X;
            if (chartData[i].X > chartMaxX) chartMaxX = chartData[i].X;
        }

        // Filter to entries within the chart data range
        var bufTimes = new List<float>(filtered.Count);
        var bufDistances = new List<float>(filtered.Count);
        for (int i = 0; i < filtered.Count; i++)
        {
            // Entries outside the chart X range are dropped; the result can have fewer than two
            // entries even though the raw file had more.
            if (filtered[i].DistanceM >= chartMinX && filtered[i].DistanceM <= chartMaxX)
            {
                bufTimes.Add(filtered[i].TimeSec);
                bufDistances.Add(filtered[i].DistanceM);
            }
        }

        return new VideoIndexParser(bufTimes.ToArray(), bufDistances.ToArray());
    }

    /// <summary>
    /// Converts a video time (seconds) to an along-axis distance (metres) via linear interpolation.
    /// Use <paramref name="fromLeftToRight"/> to handle backward video playback.
    /// Clamps to the video file range.
    /// </summary>
    /// <param name="timeSec">The video time in seconds.</param>
    /// <param name="fromLeftToRight">
    /// If false, distance starts after timeSec=0: times before the first index entry clamp to the first distance value.
    /// If true, distance starts before timeSec=0: times before the first index entry map to 0.
    /// </param>
    public float TimeToDistance(float timeSec, bool fromLeftToRight = false)
    {
        if (_timeSec.Length == 0)
            return 0f;

        if (fromLeftToRight)
        {
            // Only in this mode do times before the first entry return 0 instead of the first
            // distance.
            if (timeSec < _timeSec[0]) 
                return 0;
            if (timeSec >= _timeSec[^1]) return _distanceM[^1];
        }
        // Clamping guarantees the search lands inside the table, so the following edge checks act
        // only as guards.
        timeSec = Math.Clamp(timeSec, _timeSec[0], _timeSec[^1]);

        int index = Array.BinarySearch(_timeSec, timeSec);
        if (index >= 0) return _distanceM[index];

        // The complement of a negative BinarySearch result is the index of the first larger time,
        // so index-1 and index bracket timeSec.
        index = ~index;
        if (index <= 0) return _distanceM[0];
        if (index >= _timeSec.Length) return _distanceM[^1];

        // Linear interpolation
        float deltaT = _timeSec[index] - _timeSec[index - 1];
        float deltaD = _distanceM[index] - _distanceM[index - 1];
        float t = (timeSec - _timeSec[index - 1]) / deltaT;

        return _distanceM[index - 1] + t * deltaD;
    }

    /// <summary>
    /// Converts an along-axis distance (metres) back to a video time (seconds).
    /// Clamps to the file range. Handles backward video playback (distance decreases over time).
    /// </summary>
    public float DistanceToTimeSec(float distanceM)
    {
        if (_distanceM.Length == 0) return 0;
        // Min and max of the end values give the clamp range for either direction, since the
        // distances are monotone.
        float lowerSearch = Math.Min(_distanceM[0], _distanceM[^1]);
        float upperSearch = Math.Max(_distanceM[0], _distanceM[^1]);
        distanceM = Math.Clamp(distanceM, lowerSearch, upperSearch);
        // Determine if distance values are increasing or decreasing
        bool monotoneIncreasing = _distanceM[^1] >= _distanceM[0];
        // BinarySearch needs ascending keys, so decreasing tables are reversed together with their
        // times to keep the pairs aligned. Each call allocates the copies.
        var dists = monotoneIncreasing ? _distanceM : ReverseClone(_distanceM);
        var times = monotoneIncreasing ? _timeSec : ReverseClone(_timeSec);

        int index = Array.BinarySearch(dists, distanceM);
        if (index >= 0) return times[index];

        index = ~index;
        if (index <= 0) return times[0];
        if (index >= dists.Length) return times[^1];

        // Linear interpolation
        float deltaD = dists[index] - dists[index - 1];
        float deltaT = times[index] - times[index - 1];
        // deltaD is never zero because filtering keeps distances strictly monotone.
        float t = (distanceM - dists[index - 1]) / deltaD;

        return times[index - 1] + t * deltaT;
    }

    // --- Parsing ---

    private static List<(float TimeSec, float DistanceM)> ReadEntries(string filePath)
    {
        var result = new List<(float, float)>(1000);
        var lines = File.ReadAllLines(filePath);

        bool inIndexSection = false;
        bool hasSection = false;

        foreach (var rawLine in lines)
        {
            var line = rawLine.Trim();
            if (line.Length == 0) continue;

            // Any bracketed line switches to INI mode for the rest of the file; only key=value
            // lines under [Indexing] are read from then on.
            if (line.StartsWith('['))
            {
                hasSection = true;
                inIndexSection = line.Equals("[Indexing]", StringComparison.OrdinalIgnoreCase);
                continue;
            }

            string entryPart;
            if (hasSection)
            {
                if (!inIndexSection) continue;
                int eqIndex = line.IndexOf('=');
                if (eqIndex < 0) continue;
                // The value may be quoted, for example key="12,5;3,40", so the quotes are trimmed
                // before it is split on ';'.
                entryPart = line[(eqIndex + 1)..].Trim('"');
            }
            else
            {
                entryPart = line;
            }

            var parts = entryPart.Split(';');
            // Fields past the second are ignored; lines that fail to parse are skipped silently.
            if (parts.Length < 2) continue;

            // Commas become dots before invariant parsing, so "12,5" reads as 12.5. A thousands
            // separator would not parse as intended.
            if (float.TryParse(NormalizeSeparator(parts[0]), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float timeSec) &&
                float.TryParse(NormalizeSeparator(parts[1]), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float distanceM))
            {
                result.Add((timeSec, distanceM));
            }
        }

        return result;
    }

    private static List<(float TimeSec, float DistanceM)> FilterMonotonic(
        List<(float TimeSec, float DistanceM)> raw)
    {
        var filtered = new List<(float, float)>(raw.Count);
        // The direction comes from the first and last raw entries only; any entry that runs
        // against it is dropped.
        bool monoIncreasing = raw[^1].DistanceM >= raw[0].DistanceM;
        float prevDist = monoIncreasing ? float.MinValue : float.MaxValue;
        float prevTime = float.MinValue;

        foreach (var entry in raw)
        {
            bool isNewDist = monoIncreasing
                ? entry.DistanceM > prevDist
                : entry.DistanceM < prevDist;

            // An entry is kept only if it advances both distance and time past the last kept
            // entry, which removes duplicates, pauses and jitter. Example: distances 1, 1, 0.9, 2
            // in increasing mode keep only 1 and 2.
            if (isNewDist && entry.TimeSec > prevTime)
            {
                filtered.Add(entry);
                prevDist = entry.DistanceM;
                prevTime = entry.TimeSec;
            }
        }

        return filtered;
    }

    /// <summary>
    /// Normalizes decimal separators (comma → dot) for consistent parsing.
    /// </summary>
    private static string NormalizeSeparator(string value) =>
        value.Replace(',', '.');

    private static float[] ReverseClone(float[] array)
    {
        float[] clone = (float[])array.Clone();
        Array.Reverse(clone);
        return clone;
    }
}
