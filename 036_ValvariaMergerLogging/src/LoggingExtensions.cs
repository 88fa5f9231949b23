/*
 * Formatting helpers for log text. ToLoggable joins items as quoted, comma-separated values,
 * ToShortString supplies the bracketed level tag used by LogEntry.ToString, and ToCanonicString
 * renders a TimeSpan compactly for ElapsedLogger.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valvaria.Merger.Logging
{
    public static class LoggingExtensions
    {
        public static string ToLoggable<T>(this IEnumerable<T> enumerable)
        {
            // Turns [1, 2] into "'1', '2'", and an empty sequence yields an empty string.
            return String.Join(", ", enumerable.Select(i => $"'{i}'"));
        }

        public static string ToLoggable<T>(this IEnumerable<T>? enumerable, Func<T, string> selector)
        {
            if (enumerable == null)
            {
                // Only this selector overload guards against null.
                return "[null]";
            }

            return enumerable.Select(selector).ToLoggable();
        }

        public static string ToShortString(this LogLevel level)
        {
            // Info and Important share "[I]", while Exception and Off fall through to the throw.
            return level switch
            {
                LogLevel.Trace => "[T]",
                LogLevel.Debug => "[D]",
                LogLevel.Info => "[I]",
                LogLevel.Error => "[E]",
                LogLevel.Warn => "[W]",
                LogLevel.Important => "[I]",
                _ => throw new ArgumentOutOfRangeException(nameof(level), level, null),
            };
        }

        /// <summary>
        /// Picks the largest non-zero unit and drops the smaller ones below it: 1 day 2 hours gives
        /// "1d2h0m0s", 90 seconds gives "1m30s", 0.25 seconds gives "250ms", 12.05 seconds gives
        /// "12s50ms" with no zero padding, and 45.2 seconds gives "45s".
        /// </summary>
        public static string ToCanonicString(this TimeSpan timeSpan)
        {
            var days = (int)timeSpan.TotalDays;
            if (days > 0)
            {
                return $"{days}d{timeSpan.Hours}h{timeSpan.Minutes}m{timeSpan.Seconds}s";
            }

            if (timeSpan.Hours > 0)
            {
                return $"{timeSpan.Hours}h{timeSpan.Minutes}m{timeSpan.Seconds}s";
            }

            if (timeSpan.Minutes > 0)
            {
                return $"{timeSpan.Minutes}m{timeSpan.Seconds}s";
            }

            if (timeSpan.Seconds < 1)
            {
                return $"{timeSpan.Milliseconds}ms";
            }

            return timeSpan.Seconds < 30
                ? $"{timeSpan.Seconds}s{timeSpan.Milliseconds}ms"
                : $"{timeSpan.Seconds}s";
        }
    }
}
