/*
 * Reads and writes a [LaserCalibration] section holding Slope and Intercept in an INI-style VIF
 * text file. LoadFromVifFile scans the lines and returns a value only when both keys parse.
 * WriteToVifFile decodes the file with the byte form of MergeCalibration, which uses BOM
 * detection, delegates to the string form and re-encodes as UTF-8 without a BOM. It writes through
 * a temporary file and File.Replace only when the bytes changed. The string form folds every
 * calibration section into one at the first section's place, keeping valid existing values and
 * filling in missing or unparseable ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Parses an optional LaserCalibration section from a spirallo VIF header.
/// </summary>
public static class LaserCalibrationParser
{
    private const string SectionName = "LaserCalibration";
    private const string SlopeKey = "Slope";
    private const string InterceptKey = "Intercept";

    public static LaserCalibration? LoadFromVifFile(string vifFilePath)
    {
        // A missing path or file yields null rather than an exception.
        if (string.IsNullOrWhiteSpace(vifFilePath) || !File.Exists(vifFilePath))
            return null;

        double? slope = null;
        double? intercept = null;
        bool inSection = false;

        foreach (string rawLine in File.ReadLines(vifFilePath))
        {
            string line = rawLine.Trim();
            if (line.Length == 0 || line.StartsWith(';'))
                continue;

            if (line.StartsWith('[') && line.EndsWith(']'))
            {
                // Any header updates the flag, so another section ends the calibration section,
                // and a repeated calibration header starts collecting again.
                inSection = string.Equals(line[1..^1], SectionName, StringComparison.OrdinalIgnoreCase);
                continue;
            }

            if (!inSection)
                continue;

            int equalsIndex = line.IndexOf('=');
            // Lines without "=" and lines with an empty key such as "=1" are ignored.
            if (equalsIndex <= 0)
                continue;

            string key = line[..equalsIndex].Trim();
            string valueText = line[(equalsIndex + 1)..].Trim();

            // Commas become dots, and a value that still does not parse is skipped without error.
            if (!double.TryParse(
                    valueText.Replace(',', '.'),
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture,
                    out double value))
            {
                continue;
            }

            // When a key appears more than once, the last parsable value wins.
            if (string.Equals(key, SlopeKey, StringComparison.OrdinalIgnoreCase))
                slope = value;
            else if (string.Equals(key, InterceptKey, StringComparison.OrdinalIgnoreCase))
                intercept = value;
        }

        return (slope.HasValue && intercept.HasValue)
            ? new LaserCalibration(slope.Value, intercept.Value)
            : null;
    }

    /// <summary>
    /// Writes a LaserCalibration section into a spirallo VIF header.
    /// If the section already exists, valid Slope and Intercept values are kept and missing
    /// or invalid ones are set. Otherwise the section is appended at the end of the file.
    /// </summary>
    public static void WriteToVifFile(string vifFilePath, double slope, double intercept)
    {
        // Only a blank path returns quietly; a path to a missing file makes ReadAllBytes throw.
        if (string.IsNullOrWhiteSpace(vifFilePath))
            return;

        byte[] originalContent = File.ReadAllBytes(vifFilePath);
        byte[] mergedContent = MergeCalibration(originalContent, slope, intercept);

        // An unchanged result leaves the file on disk untouched.
        if (originalContent.AsSpan().SequenceEqual(mergedContent))
            return;

        string temporaryVifPath = Path.Combine(
            Path.GetDirectoryName(vifFilePath) ?? string.Empty,
            $".{Path.GetFileName(vifFilePath)}.{Guid.NewGuid():N}.tmp");

        try
        {
            File.WriteAllBytes(temporaryVifPath, mergedContent);
            // Replace needs the destination to exist, which holds because it was just read. No
            // backup is kept.
            File.Replace(temporaryVifPath, vifFilePath, null);
        }
        finally
        {
            if (File.Exists(temporaryVifPath))
                File.Delete(temporaryVifPath);
        }
    }

    /// <summary>Byte form of <see cref="MergeCalibration(string,double,double)"/>.</summary>
    public static byte[] MergeCalibration(byte[] content, double slope, double intercept)
    {
        using MemoryStream stream = new(content, writable: false);
        using StreamReader reader = new(stream, detectEncodingFromByteOrderMarks: true);
        string text = reader.ReadToEnd();
        string merged = MergeCalibration(text, slope, intercept);
        // A byte order mark or a non-UTF-8 input encoding changes the bytes, which makes
        // WriteToVifFile rewrite the file.
        return new UTF8Encoding(false).GetBytes(merged);
    }

    /// <summary>
    /// Merges all existing LaserCalibration sections into one at the position of the first
    /// while preserving unrelated sections.
    /// </summary>
    public static string MergeCalibration(string content, double slope, double intercept)
    {
        // A header is a whole line containing "[name]", with optional spaces or tabs around it;
        // the name cannot contain "]" or a line break.
        MatchCollection sectionHeaders = Regex.Matches(
            content,
            @"(?m)^[ \t]*\[(?<name>[^\]\r\n]+)\][ \t]*\r?$");

        List<(Match Header, int Start)> calibrationSections = sectionHeaders
            .Cast<Match>()
            .Select((header, index) =>
            {
                // The second tuple element is where the section ends: the next header's offset, or
                // the end of the content for the last header.
                int end = index + 1 < sectionHeaders.Count
                    ? sectionHeaders[index + 1].Index
                    : content.Length;
                return (Header: header, Start: end);
            })
            .Where(section => string.Equals(
                section.Header.Groups["name"].Value,
                SectionName,
                StringComparison.OrdinalIgnoreCase))
            .ToList();

        // CRLF is chosen if it appears anywhere, otherwise LF, otherwise the platform newline (for
        // empty or single-line content).
        string lineBreak = content.Contains("\r\n") ? "\r\n" : content.Contains('\n') ? "\n" : Environment.NewLine;

        if (calibrationSections.Count == 0)
        {
            // The section always follows a blank line. For example, "A=1\nB=2" gains "\n\n" before
            // the header, while content ending in "\n" gains one more "\n".
            string separator = content.EndsWith('\n') ? lineBreak : lineBreak + lineBreak;
            return content + separator +
                   $"[{SectionName}]{lineBreak}{SlopeKey}={slope.ToString(CultureInfo.InvariantCulture)}{lineBreak}" +
                   $"{InterceptKey}={intercept.ToString(CultureInfo.InvariantCulture)}{lineBreak}";
        }

        // lines keeps the merged body lines in order, and keys maps each key case-insensitively to
        // its position in lines and its trimmed raw value.
        List<string> lines = new(); Dictionary<string, (int Index, string Raw)> keys = new(StringComparer.OrdinalIgnoreCase);
        // More than one section always forces a rewrite, because the later ones are removed.
        bool changed = calibrationSections.Count > 1;
        foreach ((Match header, int end) in calibrationSections)
        {
            using StringReader reader = new(content.Substring(
                header.Index + header.Length,
                end - header.Index - header.Length));
            string? line;
            while ((line = reader.ReadLine()) != null)
            {
                // Blank lines, including the one left by the header's own line break, are dropped
                // from the merged body.
                if (string.IsNullOrWhiteSpace(line))
                    continue;
                int separator = line.IndexOf('=');
                string key = separator > 0 ? line[..separator].Trim() : string.Empty;
                // Comment lines and lines without a key are kept verbatim.
                if (key.Length == 0 || line.TrimStart().StartsWith(';'))
                {
                    lines.Add(line);
                    continue;
                }

                string raw = line[(separator + 1)..].Trim();
                // A repeated key with the same raw text is dropped and marks a change. A different
                // raw text throws, because neither value can be chosen.
                if (keys.TryGetValue(key, out var existing))
                {
                    if (!string.Equals(existing.Raw, raw, StringComparison.Ordinal))
                        throw new InvalidDataException($"Conflicting {key} values in [{SectionName}].");
                    changed = true;
                    continue;
                }

                keys.Add(key, (lines.Count, raw));
                lines.Add(line);
            }
        }

        // The non-short-circuiting "|=" ensures both Set calls run, so both keys get filled.
        changed |= Set(SlopeKey, slope);
        changed |= Set(InterceptKey, intercept);
        if (!changed)
            return content;

        StringBuilder merged = new(content.Length);
        int cursor = 0;
        // Text between sections is copied as is. The first section is replaced by the merged one,
        // and the text of the later sections is skipped by moving cursor to each end.
        foreach ((Match header, int end) in calibrationSections)
        {
            merged.Append(content, cursor, header.Index - cursor);
            if (header.Index == calibrationSections[0].Header.Index)
            {
                // The header is written in canonical form, so its original casing and surrounding
                // whitespace are not kept.
                merged.Append('[').Append(SectionName).Append(']').Append(lineBreak);
                foreach (string line in lines)
                    merged.Append(line).Append(lineBreak);
            }
            cursor = end;
        }

        merged.Append(content, cursor, content.Length - cursor);
        return merged.ToString();

        // An existing parsable value is kept and the passed value is ignored, so "Slope=2,5"
        // stays. "Slope=abc" is replaced at the same position, and a missing key is appended.
        // Returns whether lines changed.
        bool Set(string key, double value)
        {
            string text = value.ToString(CultureInfo.InvariantCulture);
            if (keys.TryGetValue(key, out var existing) && double.TryParse(existing.Raw.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                return false;

            string replacement = key + "=" + text;
            if (keys.TryGetValue(key, out existing))
                lines[existing.Index] = replacement;
            else
                lines.Add(replacement);
            return true;
        }
    }
}
