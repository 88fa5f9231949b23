using System;
using System.Globalization;

namespace ValvaRia.VideoMetadataGrabber
{
    public static partial class IndexGenerator
    {
        /// <summary>
        /// Value of a CAN signal at a device timestamp: entries are ordered by Ts; between two entries the
        /// decoded values are joined linearly, outside them the nearest value is held, with none it is 0.
        /// A period (360 for the pan angle) makes the step take the shorter way round, e.g. 350 and 10 meet
        /// at 0, and keeps the result within 0..period.
        /// </summary>
        private static double Interpolate<T>(long ts, SeiData[] entries, Func<string, T> decode, double period = 0) where T : IConvertible
        {
            if (entries.Length == 0)
            {
                return 0;
            }
            int next = Array.FindIndex(entries, e => e.Ts >= ts);
            if (next < 0)
            {
                return Convert.ToDouble(decode(entries[entries.Length - 1].Data), CultureInfo.InvariantCulture);
            }
            double after = Convert.ToDouble(decode(entries[next].Data), CultureInfo.InvariantCulture);
            if (next == 0 || entries[next].Ts == ts)
            {
                return after;
            }
            SeiData previous = entries[next - 1];
            double before = Convert.ToDouble(decode(previous.Data), CultureInfo.InvariantCulture);
            double fraction = (double)(ts - previous.Ts) / (entries[next].Ts - previous.Ts);
            if (period <= 0)
            {
                return before + (after - before) * fraction;
            }
            double step = after - before;
            step -= period * Math.Round(step / period);
            double value = (before + step * fraction) % period;
            return value < 0 ? value + period : value;
        }
    }
}
