/*
 * Rebuilds a frame index from the text lines written by H264VideoMetadataGrabber. Generate parses
 * each line with a regex and keeps only entries for CAN ids 0, 341 and 1714. GetAllData orders the
 * id-0 video frame entries on the chosen clock, rebases their times to seconds, and attaches meter
 * count and pan angle values interpolated at each frame's device timestamp. CreateIndexFileText
 * then writes the records as numbered "Val" entries under an "[Indexing]" header, using decimal
 * commas.
 */
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvaRia.VideoMetadataGrabber
{
    public enum OutputFormat
    {
        Unknown,
        IndexFile,
        // Names the callers use for the same [Indexing] text (020: PLAIN, 026: IndexingFile).
        PLAIN = IndexFile,
        IndexingFile = IndexFile,
    }

    public enum TimelineStrategy
    {
        DeviceTimestamp,
        MediaPts,
        // 020's simple list runs on the device clock; 026 regenerates "using media PTS", with missing PTS repaired.
        ABSOLUTE_LIST_SIMPLE = DeviceTimestamp,
        CorrectedDecimalSeconds = MediaPts,
    }

    /// <summary>
    /// One parsed line. OriginalPts keeps the parsed value, while RepairMissingMediaPts may
    /// overwrite Pts.
    /// </summary>
    public class SeiData
    {
        public long CanId { get; set; }
        public long FrameNumber { get; set; }
        public long Pts { get; set; }
        public long OriginalPts { get; set; }
        public long Ts { get; set; }
        public bool PtsWasRepaired { get; set; }
        public string Data { get; set; } = string.Empty;
    }

    /// <summary>
    /// One output row: Ts in seconds from the timeline origin, Mc and Pan as interpolated values,
    /// and the source timing kept for the diagnostic callback.
    /// </summary>
    public class IndexData
    {
        public double Ts { get; set; }
        public double Mc { get; set; }
        public double Pan { get; set; }
        public long FrameNumber { get; set; }
        public long MediaPts { get; set; }
        public long OriginalMediaPts { get; set; }
        public long DeviceTimestamp { get; set; }
        public bool PtsWasRepaired { get; set; }
    }

    public static partial class IndexGenerator
    {
        const int meterCountCanId = 341;
        const int panAngleCanId = 1714;
        const int videoFrameCanId = 0;
        /// <summary>
        /// Marks a pts that was missing or out of long range; parsed values are never negative, so
        /// it cannot clash with a real one.
        /// </summary>
        const long UnknownPts = long.MinValue;

        /// <summary>
        /// With the default format Unknown, this overload returns an empty string.
        /// </summary>
        public static string Generate(StringBuilder seiData, OutputFormat format = OutputFormat.Unknown, TimelineStrategy timelineStrategy = TimelineStrategy.DeviceTimestamp)
        {
            return Generate(seiData, format, timelineStrategy, null);
        }

        public static string Generate(StringBuilder seiData, OutputFormat format, TimelineStrategy timelineStrategy, Action<IndexData>? diagnosticCallback)
        {
            // Lines that do not match, such as ones with a signed number or a missing field, are
            // skipped; canid and data are captured as hex digits without the 0x.
            var lineRegex = new Regex(@"frame\s+(?<frame>\d+),\s*pts\s+(?<pts>\d+),\s*ts\s+(?<ts>\d+),\s*canid\s+0x\s*(?<canid>[0-9A-Fa-f]+),\s*data\s+0x\s*(?<data>[0-9A-Fa-f]+)", RegexOptions.Compiled);

            var seiDataList = new List<SeiData>();
            // Splitting on Environment.NewLine matches the separators that AppendLine wrote in the
            // grabber.
            string[] lines = seiData.ToString().Split([Environment.NewLine], StringSplitOptions.None);
            foreach (var line in lines)
            {
                var m = lineRegex.Match(line);
                if (!m.Success) { continue; }

                if (!long.TryParse(m.Groups["frame"].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long frame)) { continue; }

                if (!long.TryParse(m.Groups["ts"].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long ts)) { continue; }

                // Unlike the other fields, an unparsable pts does not drop the line; it becomes
                // UnknownPts, so the entry is kept and can be repaired later.
                long pts = ParsePts(m.Groups["pts"].Value);

                if (!long.TryParse(m.Groups["canid"].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long canId)) { continue; }

                string hexData = m.Groups["data"].Value;
                // Entries for any other CAN id are dropped here.
                if (canId == meterCountCanId || canId == panAngleCanId || canId == videoFrameCanId)
                {
                    seiDataList.Add(
                        new SeiData
                        {
                            CanId = canId,
                            Data = hexData,
                            FrameNumber = frame,
                            Pts = pts,
                            OriginalPts = pts,
                            Ts = ts,
                        });
                }
            }

            var groupedData = GetAllData(seiDataList, timelineStrategy);
  

            switch (format)
            {
                case OutputFormat.IndexFile:
                    {
                        return CreateIndexFileText(groupedData, diagnosticCallback);
                    }
                case OutputFormat.Unknown:
                default:
                    {
                        return string.Empty;
                    }
            }
        }

        public static int DecodePanAngle( string hexStr)
        {
            // Only the low 16 bits of the value are used, read as a signed number; with the
            // grabber's little-endian decoding these are the first two data bytes.
            int val = Convert.ToInt32(hexStr, 16);
            val &= 0xFFFF; // mask
            if (val >= 0x8000) val -= 0x10000; // sign
            // Reverses the direction of the angle: 0x005A (90) gives 270, 0xFFF6 (-10) becomes 350
            // and then 10, and 0 gives 0.
            return (360 - (val < 0 ? val + 360 : val)) % 360;
        }

        public static float DecodeMeterCount(string dataHex)
        {
            // Needs at least 8 bytes, which is the 16 hex digits the grabber writes; bytes 4-7 are
            // the value's low 32 bits.
            var tmp = Convert.FromHexString(dataHex);
            var slice = new byte[] { tmp[4], tmp[5], tmp[6], tmp[7] };
            // Reversing the bytes and converting with BitConverter on a little-endian machine
            // reads them as a big-endian IEEE float: "000000003F800000" gives 3F 80 00 00, which
            // is 1.0.
            Array.Reverse(slice);
            return BitConverter.ToSingle(slice, 0);
        }

        private static long ParsePts(string value)
        {
            if (!ulong.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out ulong pts))
            {
                return UnknownPts;
            }

            // Values above long.MaxValue, such as GStreamer's all-ones missing-timestamp value,
            // count as unknown instead of wrapping to a negative number.
            if (pts > long.MaxValue)
            {
                return UnknownPts;
            }

            return (long)pts;
        }

        internal static List<IndexData> GetAllData(List<SeiData> seiDataList, TimelineStrategy timelineStrategy = TimelineStrategy.DeviceTimestamp)
        {
            if (seiDataList.Count == 0)
            {
                return [];
            }

            // Only CAN id 0 entries define frames; the other two ids only supply values to
            // interpolate.
            var videoFrameEntries = seiDataList.Where(s => s.CanId == videoFrameCanId).ToArray();

            if (timelineStrategy == TimelineStrategy.MediaPts)
            {
                // Repair edits the shared SeiData objects in place, so the later query over
                // seiDataList sees the repaired Pts.
                RepairMissingMediaPts(videoFrameEntries);
            }

            // Entries whose chosen timestamp is still unknown are left out of the timeline.
            var orderedVideoFrameEntries = videoFrameEntries
                .Where(s => GetTimestamp(s, timelineStrategy) != UnknownPts)
                .OrderBy(s => GetTimestamp(s, timelineStrategy))
                .ToArray();

            if (orderedVideoFrameEntries.Length == 0)
            {
                return [];
            }

            // Sorted by device timestamp, because interpolation always uses entry.Ts, whichever
            // clock drives the timeline.
            var meterCountEntries = seiDataList.Where(s => s.CanId == meterCountCanId).OrderBy(s => s.Ts).ToArray();
            var panAngleEntries = seiDataList.Where(s => s.CanId == panAngleCanId).OrderBy(s => s.Ts).ToArray();

            // In MediaPts mode this origin puts the earliest frame at time 0.
            long timestampDifference = orderedVideoFrameEntries.Min(s => GetTimestamp(s, timelineStrategy));
            if (timelineStrategy == TimelineStrategy.DeviceTimestamp)
            {
                // Holds the latest selected timestamp, the maximum.
                long firstSelectedTimestamp = orderedVideoFrameEntries.Max(s => GetTimestamp(s, timelineStrategy));
                long firstFrameNumber = orderedVideoFrameEntries.Min(s => s.FrameNumber);
                long lastFrameNumber = orderedVideoFrameEntries.Max(s => s.FrameNumber);
                if (lastFrameNumber > firstFrameNumber)
                {
                    // Device mode shifts the origin so that frame number 0 would fall at time 0.
                    // For example, timestamps from 1,000,000,000 to 2,000,000,000 over frames 11
                    // to 21 give a period of 100,000,000, an origin of -100,000,000 and a first Ts
                    // of 1.1 s. If all frames share one number, the earliest timestamp stays the
                    // origin.
                    double expectedFramePeriod = (double)(firstSelectedTimestamp - timestampDifference) / (lastFrameNumber - firstFrameNumber);
                    timestampDifference = timestampDifference - (long)(expectedFramePeriod * firstFrameNumber);
                }
            }

            var list = seiDataList
                .Where(s => s.CanId == videoFrameCanId && GetTimestamp(s, timelineStrategy) != UnknownPts)
                .OrderBy(s => GetTimestamp(s, timelineStrategy))
                .Select(entry =>
                {
                    // Scaling by 1e-9 gives seconds when the timestamps are in nanoseconds.
                    return new IndexData
                    {
                        Ts = (GetTimestamp(entry, timelineStrategy) - timestampDifference) * 0.000000001,
                        Mc = Interpolate(entry.Ts, meterCountEntries, DecodeMeterCount),
                        Pan = Interpolate(entry.Ts, panAngleEntries, DecodePanAngle, 2 * 180),
                        FrameNumber = entry.FrameNumber,
                        MediaPts = entry.Pts,
                        OriginalMediaPts = entry.OriginalPts,
                        DeviceTimestamp = entry.Ts,
                        PtsWasRepaired = entry.PtsWasRepaired,
                    };
                })
                .ToList();

            // Media PTS rows are returned unchanged. Device rows with equal Ts collapse to the
            // first one, which is the earliest-parsed entry because OrderBy is stable.
            if (timelineStrategy == TimelineStrategy.MediaPts)
            {
                return list;
            }

            return list
                .GroupBy(x => x.Ts)
                .Select(g => g.First())
                .ToList();
        }

        private static void RepairMissingMediaPts(SeiData[] videoFrameEntries)
        {
            var knownEntries = videoFrameEntries
                .Where(entry => entry.Pts != UnknownPts)
                .OrderBy(entry => entry.FrameNumber)
                .ToArray();

            if (knownEntries.Length < 2)
            {
                return;
            }

            // Periods come from consecutive known entries in frame order; pairs where the frame
            // number or pts does not increase are ignored.
            List<double> framePeriods = [];
            for (int i = 1; i < knownEntries.Length; i++)
            {
                long frameDelta = knownEntries[i].FrameNumber - knownEntries[i - 1].FrameNumber;
                long ptsDelta = knownEntries[i].Pts - knownEntries[i - 1].Pts;
                if (frameDelta > 0 && ptsDelta > 0)
                {
                    framePeriods.Add((double)ptsDelta / frameDelta);
                }
            }

            if (framePeriods.Count == 0)
            {
                return;
            }

            framePeriods.Sort();
            // The element at Count/2 is the median for odd counts and the upper middle for even
            // counts: periods 40, 40, 41, 80 give 41.
            double medianFramePeriod = framePeriods[framePeriods.Count / 2];

            foreach (var entry in videoFrameEntries.Where(entry => entry.Pts == UnknownPts))
            {
                SeiData? previous = knownEntries.LastOrDefault(candidate => candidate.FrameNumber < entry.FrameNumber);
                SeiData? next = knownEntries.FirstOrDefault(candidate => candidate.FrameNumber > entry.FrameNumber);

                double repairedPts;
                // Between two known neighbours the PTS is interpolated linearly: frame 12, between
                // frame 10 at 400 and frame 14 at 560, gets 480.
                if (previous != null && next != null)
                {
                    long frameDelta = next.FrameNumber - previous.FrameNumber;
                    double framePeriod = (double)(next.Pts - previous.Pts) / frameDelta;
                    repairedPts = previous.Pts + (entry.FrameNumber - previous.FrameNumber) * framePeriod;
                }
                else if (previous != null)
                {
                    // Outside the known range the median period is used to extrapolate, so one
                    // unusual gap does not skew the edge frames.
                    repairedPts = previous.Pts + (entry.FrameNumber - previous.FrameNumber) * medianFramePeriod;
                }
                else if (next != null)
                {
                    repairedPts = next.Pts - ((next.FrameNumber - entry.FrameNumber) * medianFramePeriod);
                }
                else
                {
                    continue;
                }

                // Rounded half away from zero to whole PTS units.
                entry.Pts = (long)Math.Round(repairedPts, MidpointRounding.AwayFromZero);
                entry.PtsWasRepaired = true;
            }
        }

        private static long GetTimestamp(SeiData entry, TimelineStrategy timelineStrategy)
        {
            // The alias names share these two values and work; any other value throws.
            return timelineStrategy switch
            {
                TimelineStrategy.DeviceTimestamp => entry.Ts,
                TimelineStrategy.MediaPts => entry.Pts,
                _ => throw new ArgumentOutOfRangeException(nameof(timelineStrategy), timelineStrategy, null),
            };
        }

        private static string CreateIndexFileText(List<IndexData> groupedData, Action<IndexData>? diagnosticCallback)
        {
            var sb = new StringBuilder();
            sb.AppendLine("[Indexing]");
            int valueIndex = 0;
            foreach (var entry in groupedData)
            {
                // Each row reads Val<index>="ts;mc;0;pan;90" with a five-digit index; for example,
                // Ts 1.1, Mc 12.5 and Pan 10 give Val00000="1,100;12,500;0;10;90".
                string data =
                $"Val{valueIndex:D5}=\"{entry.Ts.ToString("0.000", CultureInfo.InvariantCulture)};" +
                $"{entry.Mc.ToString("0.000", CultureInfo.InvariantCulture)};" +
                $"0;" +
                $"{entry.Pan.ToString("0", CultureInfo.InvariantCulture)};90\"";
                // Replacing every '.' turns the invariant-culture output into decimal commas; the
                // fixed 0 and 90 and the rounded pan contain none.
                sb.AppendLine(data.Replace('.', ','));
                // The callback sees each record in output order, after its line is written.
                diagnosticCallback?.Invoke(entry);
                valueIndex++;
            }
            return sb.ToString();
        }
    }
}
