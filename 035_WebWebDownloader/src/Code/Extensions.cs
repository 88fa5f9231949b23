/*
 * Formatting helpers that turn byte counts into short size strings and replace invalid path
 * characters in names.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Web.WebDownloader.Code
{
    public static class Extensions
    {
        public static string ToSizeString(this long bytes)
        {
            // A value of -1 is treated as an unknown size and prints nothing.
            if (bytes == -1)
                return string.Empty;

            var sizes = new[] { "B", "KB", "MB", "GB", "TB", "PB", "EB" };
            if (bytes == 0) return "0" + sizes[0];

            var absVal = Math.Abs(bytes);
            // The base-1024 logarithm selects the unit, so 1536 gives place 1 and "1.5KB", and
            // -2048 gives "-2KB".
            var place = Convert.ToInt32(Math.Floor(Math.Log(absVal, 1024)));
            var num = Math.Round(absVal / Math.Pow(1024, place), 1);
            return (Math.Sign(bytes) * num) + sizes[place];
        }

        public static string ToValidFolderAndFileName(this string path)
        {
            var invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            var regex = new Regex($"[{Regex.Escape(invalidChars)}]");

            return regex.Replace(path, "_").Trim();
        }
    }
}
