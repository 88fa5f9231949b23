/*
 * Reads text lines that carry a pts, a ts, a hex CAN id and a hex data payload, and groups the
 * records by CAN id through masks that stay index-aligned with the parsed arrays. Records with id
 * 0 give a natural cubic spline from ts to pts, and records with id 0x155 give a spline from ts to
 * a float read from bytes 4–7 of the payload. Each 0x6B2 record then becomes one index line
 * holding the interpolated pts and float at its own ts, plus its signed pan value mapped into the
 * 0–360 range. Only OutputFormat.IndexFile produces text; any other format returns an empty
 * string.
 */
using MathNet.Numerics.Interpolation;
using System.Text;
using System.Text.RegularExpressions;

namespace ValvaRia.VideoMetadataGrabber;
public static class SmoothIndexGenerator
{
    /// <summary>
    /// The four fields must appear in this order, and spaces are allowed after each "0x".
    /// </summary>
    private static readonly Regex Pattern = new(
         @"pts\s+(?<pts>\d+),\s*ts\s+(?<ts>\d+),\s*canid\s+0x\s*(?<canid>[0-9A-Fa-f]+),\s*data\s+0x\s*(?<data>[0-9A-Fa-f]+)",
         RegexOptions.Compiled);

    public static string Generate(StringBuilder seiData, OutputFormat format = OutputFormat.Unknown)
    {
        List<long> ptss = new();
        List<long> tss = new();
        List<long> canids = new();
        List<string> datas = new();

        // Input is split only on Environment.NewLine, lines that do not match are skipped, and
        // only the first match in each line is used.
        var lines = seiData.ToString().Split(new[] { System.Environment.NewLine }, StringSplitOptions.None);
        foreach (var line in lines)
        {
            var match = Pattern.Match(line);
            if (match.Success)
            {
                try
                {
                    // If a number overflows or fails to parse, the exception is rethrown and
                    // Generate stops.
                    var pts = long.Parse(match.Groups["pts"].Value);
                    var ts = long.Parse(match.Groups["ts"].Value);
                    var canid = Convert.ToInt64(match.Groups["canid"].Value, 16);
                    var data = match.Groups["data"].Value;
                    ptss.Add(pts);
                    tss.Add(ts);
                    canids.Add(canid);
                    datas.Add(data);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        long[] ptsarr = ptss.ToArray();
        long[] tsarr = tss.ToArray();
        long[] canidarr = canids.ToArray();
        string[] datarr = datas.ToArray();

        bool[] maskZero = canidarr.Select((id, index) => id == 0x000).ToArray();
        long[] framePts = ptsarr.Where((_, index) => maskZero[index]).ToArray();
        var splineTsToPts = CubicSpline.InterpolateNatural(
            tsarr.Where((_, index) => maskZero[index])
                 .ToArray()
                 .Select(x => (double)x)
                 .ToArray(),
            framePts.Select(x => (double)x)
                .ToArray());

        bool[] mask6B2 = canidarr.Select((id, index) => id == 0x6B2).ToArray();
        // Pan comes from the last four hex digits read as a signed 16-bit value, so a payload
        // ending in "FFF6" gives -10.
        List<int> panValues = datarr.Where((_, index) => mask6B2[index]).Select(hexStr => ConvertSignedShort(hexStr.Substring(hexStr.Length - 4))).ToList();

        bool[] mask155 = canidarr.Select((id, index) => id == 0x155).ToArray();
        List<float> viewAngles = datarr.Where((_, index) => mask155[index]).Select(hexStr =>
        {     
            // Payloads must hold at least eight bytes, and the four bytes are reversed so that a
            // little-endian platform reads them as a big-endian float.
            var bytesView = Convert.FromHexString(hexStr);
            byte[] bytes = new byte[] { bytesView[4], bytesView[5], bytesView[6], bytesView[7] };
            Array.Reverse(bytes);
            return BitConverter.ToSingle(bytes, 0);
        }).ToList();

        var splineTsToMc = CubicSpline.InterpolateNatural(
            tsarr.Where((_, index) => mask155[index])
                 .ToArray()
                 .Select(x => (double)x)
                 .ToArray(),
            viewAngles.Select(x => (double)x)
                .ToArray());

        switch (format)
        {
            case OutputFormat.IndexFile:
                return CreateIndexFileText(tsarr, splineTsToPts, mask6B2, panValues, splineTsToMc, 90);
            default:
                return string.Empty;
        }
    }

    private static int ConvertSignedShort(string hexStr)
    {
        // Values of 0x8000 or more wrap to negative numbers, so 0x8000 becomes -32768.
        int value = Convert.ToInt32(hexStr, 16) & 0xFFFF;
        if (value >= 0x8000)
            value -= 0x10000;
        return value;
    }

    private static string CreateIndexFileText(long[] tsArr, CubicSpline splineTsToPts, bool[] mask6B2, List<int> panValues, CubicSpline splineTsToMc, int valueEnd)
    {
        var sb = new List<string>();
        sb.Add("[Indexing]");
        int valueIndex = 0;
        // Timestamps and pan values both come from the 0x6B2 mask, so Zip pairs each record with
        // its own pan.
        foreach (var (ts, pan) in tsArr.Where((_, index) => mask6B2[index]).Zip(panValues, (ts, pan) => (ts, pan)))
        {
            // Spline output is scaled by 1e-9, so an interpolated 1500000000 prints as 1.500.
            double pts = 1e-9 * splineTsToPts.Interpolate(ts);
            double mc = splineTsToMc.Interpolate(ts);
            int pan360 = ConvertTo360Deg(pan);
            string line = $"Val{valueIndex:00000}=\"{pts:F3};{mc:F3};0;{pan360};{valueEnd}\"";
            // Formatting uses the current culture, and any '.' in the line is then turned into
            // ','.
            sb.Add(line.Replace('.', ','));
            valueIndex++;
        }
        var seiOutput = new StringBuilder();
        foreach (var item in sb)
        {
            seiOutput.AppendLine(item);
        }
        return seiOutput.ToString();
    }

    private static int ConvertTo360Deg(int value)
    {
        // Adding 360 only once maps -10 to 350, while non-negative values pass through unchanged.
        if (value < 0)
            return value + 360;
        else return value;
    }


}
