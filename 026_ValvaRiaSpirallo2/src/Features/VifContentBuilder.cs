/*
 * Merges indexing text into VIF content by regex. Build finds the [Indexing] section and replaces
 * it in place, keeping the text around it and the section's own line-ending style, or appends the
 * text when no such section exists. Missing content is first given a [ClipInfo] and [IndexInfo]
 * header. GetCameraId reads the CameraId value from the [ClipInfo] section.
 */
using System;
using System.Text.RegularExpressions;

namespace ValvaRia.Spirallo2.Features
{
    /// <summary>
    /// Rebuilds a VIF's [Indexing] section from the given indexing text while
    /// preserving the rest of the file, including the [ClipInfo] block.
    /// </summary>
    public static class VifContentBuilder
    {
        // Section block: header line through (but not including) the next header or EOF.
        private static readonly Regex INDEX_SECTION = new(
            @"(?ms)^\[Indexing\][^\r\n]*(?:\r\n|\n|\r|\z).*?(?=^\[|\z)",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Same block pattern as INDEX_SECTION but for [ClipInfo]; the match stops before the next
        /// line that starts with '['.
        /// </summary>
        private static readonly Regex CLIP_SECTION = new(
            @"(?ms)^\[ClipInfo\][^\r\n]*(?:\r\n|\n|\r|\z).*?(?=^\[|\z)",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Matches CameraId="abc" or CameraId = abc, case-insensitive, with spaces or tabs around
        /// '='; a quoted value yields only the text inside the quotes.
        /// </summary>
        private static readonly Regex CAMERA_ID = new(
            @"(?im)^CameraId[ \t]*=[ \t]*(?:""(?<id>[^""\r\n]*)""|(?<id>[^\r\n]*?))[ \t]*(?=\r?$)");

        /// <summary>
        /// Returns null when content is null, [ClipInfo] or its CameraId line is missing, or the
        /// value is blank. Only the first match counts, and CameraId=" cam 2 " yields "cam 2" after
        /// Trim.
        /// </summary>
        public static string? GetCameraId(string? vifContent) =>
            CLIP_SECTION.Match(vifContent ?? string.Empty) is { Success: true } clip &&
            CAMERA_ID.Match(clip.Value) is { Success: true } id &&
            !string.IsNullOrWhiteSpace(id.Groups["id"].Value)
                ? id.Groups["id"].Value.Trim()
                : null;

        public static string Build(string videoFilePath, string? existingVif, string indexing)
        {
            // Missing or blank content gets a minimal header with the current UTC time as
            // CreationDate and the video path as OriginalClipName; it has no [Indexing] section,
            // so the indexing text is appended below it.
            var vif = string.IsNullOrWhiteSpace(existingVif)
                ? $"[ClipInfo]{Environment.NewLine}CreationDate=\"{DateTime.UtcNow:dd/MM/yyyy HH:mm:ss}\"{Environment.NewLine}OriginalClipName=\"{videoFilePath}\"{Environment.NewLine}DeviceName=\"Ethernet\"{Environment.NewLine}[IndexInfo]{Environment.NewLine}DistanceUnit=\"m\"{Environment.NewLine}"
                : existingVif;

            var section = INDEX_SECTION.Match(vif);
            if (section.Success)
            {
                // If the old section contains CRLF, every line break in the new text becomes CRLF,
                // otherwise LF. Trailing breaks are trimmed and exactly one is added, so the next
                // section stays on its own line.
                var lineEnding = section.Value.Contains("\r\n") ? "\r\n" : "\n";
                var replacement = indexing
                    .Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", lineEnding)
                    .TrimEnd('\r', '\n');

                return vif.Substring(0, section.Index)
                    + replacement
                    + lineEnding
                    + vif.Substring(section.Index + section.Length);
            }

            // Environment.NewLine is added as a separator only when the content does not already
            // end with '\n', and the indexing text is appended without normalizing its line
            // endings.
            return vif + (vif.EndsWith('\n') ? string.Empty : Environment.NewLine) + indexing;
        }
    }
}
