/*
 * Builds the plain-text index file (".txt" next to the video) for a recorded Ethernet H.264 video.
 * It scans the video with H264VideoMetadataGrabber, turns the SEI output into indexing text
 * through IndexGenerator, and checks that text with regular expressions before anything is
 * written. GetVideoIndexFilePath hands back an existing index file untouched, or writes a new one
 * behind a fixed [ClipInfo]/[IndexInfo] header. RegenerateVideoIndexFile always rescans the video
 * and writes to a hidden temporary file first. It replaces the live file only when the bytes
 * differ, and only after copying the old file to a timestamped backup. When a scan yields no Val
 * entries, it keeps the existing file once that file passes its own validation.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using Microsoft.Extensions.Logging;
using ValvaRia.VideoMetadataGrabber;
using ValvaRia.Spirallo2.Features.Interfaces;

namespace ValvaRia.Spirallo2.Features;

/// <summary>
/// Generates VIF (indexing) files for recorded Ethernet videos by scanning
/// the H.264 SEI data embedded in the video file.
/// </summary>
public class EthernetVideoIndexFileProvider : IVideoIndexFileProvider
{
    /// <summary>
    /// May hold null, because the constructor accepts a missing logger, so every use goes through
    /// "?.".
    /// </summary>
    private readonly Microsoft.Extensions.Logging.ILogger _logger;

    public EthernetVideoIndexFileProvider(Microsoft.Extensions.Logging.ILogger? logger = null)
    {
        _logger = logger!;
    }

    /// <summary>
    /// Returns the path of an existing VIF indexing file for the given video
    /// file, generating it on demand. If a matching ".txt" index file already
    /// exists next to the video, it is returned unchanged. Otherwise the video
    /// is scanned for SEI data, a VIF file is written, and its path is
    /// returned. This allows indexing information to be requested at any time
    /// after video recording.
    /// </summary>
    /// <param name="videoFilePath">Path to the recorded video file.</param>
    /// <returns>Path to the VIF indexing file.</returns>
    public string GetVideoIndexFilePath(string videoFilePath)
    {
        if (string.IsNullOrWhiteSpace(videoFilePath))
        {
            throw new ArgumentException("Video file path must not be null, empty, or whitespace.", nameof(videoFilePath));
        }

        // ChangeExtension swaps only the last extension, so "clip.mp4" becomes "clip.txt", and a
        // path with no extension gets ".txt" appended.
        string indexFilePath = Path.ChangeExtension(videoFilePath, "txt");

        // An existing index file is returned without reading it, so its content is never compared
        // against the video.
        if (File.Exists(indexFilePath))
        {
            return indexFilePath;
        }

        // This is checked only after the index lookup, so an index file is still returned when its
        // video has been removed.
        if (!File.Exists(videoFilePath))
        {
            throw new FileNotFoundException($"Video file '{videoFilePath}' does not exist.", videoFilePath);
        }

        try
        {
            H264VideoMetadataGrabber metadataGrabber = new H264VideoMetadataGrabber(videoFilePath);
            // Run performs the scan, and SeiDataOutput is read only after it has finished.
            metadataGrabber.Run();

            // No culture is passed to ToString, so the "/" and ":" separators in CreationDate
            // follow the current culture, while the time itself is UTC.
            string fileHeader =
                $"[ClipInfo]\r\n" +
                $"CreationDate=\"{DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss")}\"\r\n" +
                $"OriginalClipName=\"{videoFilePath}\"\r\n" +
                $"DeviceName=\"Ethernet\"\r\n" +
                $"[IndexInfo]\r\n" +
                $"DistanceUnit=\"m\"\r\n";

            string indexing = GenerateIndexing(metadataGrabber.SeiDataOutput);
            // Validation throws before WriteAllText, so rejected indexing never reaches the disk.
            ValidateIndexing(indexing);

            File.WriteAllText(indexFilePath, fileHeader + indexing);
            return indexFilePath;
        }
        catch (Exception exception)
        {
            // Every failure is rethrown as InvalidOperationException with the original as inner
            // exception, including the scan, validation and I/O failures.
            throw new InvalidOperationException(
                $"Failed to generate video index file for '{videoFilePath}'.",
                exception);
        }
    }

    /// <inheritdoc />
    public VideoIndexRegenerationResult RegenerateVideoIndexFile(
        string videoFilePath)
    {
        if (string.IsNullOrWhiteSpace(videoFilePath))
        {
            throw new ArgumentException(
                "Video file path must not be null, empty, or whitespace.",
                nameof(videoFilePath));
        }

        // Unlike GetVideoIndexFilePath, the video must exist here, even when an index file is
        // already present.
        if (!File.Exists(videoFilePath))
        {
            throw new FileNotFoundException(
                $"Video file '{videoFilePath}' does not exist.",
                videoFilePath);
        }

        string vifFilePath = Path.ChangeExtension(videoFilePath, "txt");
        // The old content is read before the scan, so the fallback check and VifContentBuilder
        // both see it. It is null when there is no index file yet.
        string? existingVifContent = File.Exists(vifFilePath)
            ? File.ReadAllText(vifFilePath) : null;
        // The name is a leading dot, the index file name, 32 hex digits from the GUID and ".tmp",
        // for example ".clip.txt.<32 hex>.tmp". It sits in the index file's own directory, so
        // File.Replace and File.Move stay on one volume.
        string temporaryVifPath = Path.Combine(
            Path.GetDirectoryName(vifFilePath) ?? string.Empty,
            $".{Path.GetFileName(vifFilePath)}.{Guid.NewGuid():N}.tmp");

        try
        {
            _logger?.LogInformation(
                "Regenerating Ethernet VIF for video '{VideoFilePath}' using media PTS.", videoFilePath);

            H264VideoMetadataGrabber metadataGrabber =
                new H264VideoMetadataGrabber(videoFilePath);
            metadataGrabber.Run();

            // A scan that stopped early or hit unreadable data is rejected, even if it produced
            // some entries. The catch below logs it and wraps it.
            if (!metadataGrabber.ReachedEndOfStream ||
                metadataGrabber.HadReadError)
            {
                throw new InvalidOperationException(
                    "Video metadata scan failed or encountered unreadable frames.");
            }

            string indexing = GenerateIndexing(metadataGrabber.SeiDataOutput);

            // Returns false when any Val line was generated. Throws when there is none and no old
            // file exists. Otherwise it returns true only after the old file passes
            // ValidateExistingVif.
            if (ShouldUseExistingVif(indexing, existingVifContent))
            {
                _logger?.LogWarning(
                    "No Ethernet frame metadata found for video '{VideoFilePath}'; keeping existing validated VIF '{VifPath}'.",
                    videoFilePath, vifFilePath);
                return VideoIndexRegenerationResult.ExistingIndexUsed;
            }

            ValidateIndexing(indexing);
            // The previous content, which may be null, is passed along with the video path and the
            // new indexing.
            string regeneratedVifContent = VifContentBuilder.Build(
                videoFilePath, existingVifContent, indexing);

            // The live index file stays untouched until the complete new content is on disk.
            File.WriteAllText(temporaryVifPath, regeneratedVifContent);

            // When the bytes match, no backup is made and the file is left as is. The call still
            // reports Regenerated, and the finally block deletes the temporary file.
            if (File.Exists(vifFilePath) && ShouldKeepExistingVif(
                    File.ReadAllBytes(vifFilePath),
                    File.ReadAllBytes(temporaryVifPath)))
            {
                _logger?.LogInformation(
                    "Regenerated Ethernet VIF '{VifPath}' is identical to the existing VIF; keeping the existing file without a backup.",
                    vifFilePath);
                return VideoIndexRegenerationResult.Regenerated;
            }

            // Returns the backup path, or null when there was no previous file to back up.
            string? backupVifPath = ReplaceVifFile(temporaryVifPath, vifFilePath);

            _logger?.LogInformation(
                "Regenerated Ethernet VIF '{VifPath}' using media PTS. Original VIF backup: '{BackupVifPath}'.",
                vifFilePath,
                backupVifPath ?? "<none>");

            return VideoIndexRegenerationResult.Regenerated;
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex,
                "Failed to regenerate Ethernet VIF for video '{VideoFilePath}'.",
                videoFilePath);

            throw new InvalidOperationException(
                $"Failed to regenerate video index file for '{videoFilePath}'.",
                ex);
        }
        finally
        {
            // Runs on every exit path. After a successful Replace or Move the temporary file no
            // longer exists, so only leftovers from early returns or failures are deleted.
            if (File.Exists(temporaryVifPath))
            {
                File.Delete(temporaryVifPath);
            }
        }
    }

    /// <summary>
    /// Byte-for-byte comparison, so a difference only in line endings or byte order mark counts as
    /// a change.
    /// </summary>
    public static bool ShouldKeepExistingVif(ReadOnlySpan<byte> existingVif, ReadOnlySpan<byte> regeneratedVif)
    {
        return existingVif.SequenceEqual(regeneratedVif);
    }

    public static bool ShouldUseExistingVif(string indexing, string? existingVif)
    {
        // Multiline mode matches "Val" plus at least five digits and "=" at the start of any line,
        // so "Val00001=" counts but "Val0001=" does not.
        bool hasFrames = Regex.IsMatch(indexing, @"(?m)^Val\d{5,}=");
        if (hasFrames)
        {
            return false;
        }

        if (existingVif == null)
        {
            throw new InvalidOperationException(
                "No Ethernet frame metadata found and no existing VIF is available.");
        }

        ValidateExistingVif(existingVif);
        return true;
    }

    private static void ValidateExistingVif(string existingVif)
    {
        // Singleline mode lets the lazy group span lines from the line after an "[Indexing]"
        // header (any casing) up to the next line starting with "[" or the end of input. A missing
        // section yields an empty string, which then fails the count check.
        Match indexingMatch = Regex.Match(
            existingVif,
            @"(?ms)^\[Indexing\]\r?\n(?<entries>.*?)(?=^\[|\z)",
            RegexOptions.IgnoreCase);
        string indexingEntries = indexingMatch.Success
            ? indexingMatch.Groups["entries"].Value
            : string.Empty;

        // Each entry has an optional opening quote, a signed time, ";", a signed distance, ";" and
        // a non-empty rest of line. Both numbers accept "," or "." as the decimal mark.
        MatchCollection indexEntries = Regex.Matches(
            indexingEntries,
            @"(?m)^Val\d{5,}=""?(?<time>[+-]?\d+(?:[,.]\d+)?);(?<distance>[+-]?\d+(?:[,.]\d+)?);[^\r\n]+\r?$");

        // Counting every Val line as well means a single malformed Val line makes the counts
        // differ and rejects the whole file.
        MatchCollection valueLines = Regex.Matches(indexingEntries, @"(?m)^Val\d{5,}=");

        if (indexEntries.Count < 2 || indexEntries.Count != valueLines.Count)
        {
            throw new InvalidOperationException(
                "Existing VIF has no usable indexing for video without frame metadata.");
        }

        // NaN marks "first time not yet taken", and negative infinity lets the first entry pass
        // the ordering check.
        double firstVideoTime = double.NaN;
        double lastVideoTime = double.NegativeInfinity;

        foreach (Match indexEntry in indexEntries)
        {
            // Commas become dots so that "0,5" parses as 0.5 under the invariant culture.
            double videoTime = double.Parse(
                indexEntry.Groups["time"].Value.Replace(',', '.'),
                NumberStyles.Float,
                CultureInfo.InvariantCulture);

            double distance = double.Parse(
                indexEntry.Groups["distance"].Value.Replace(',', '.'),
                NumberStyles.Float,
                CultureInfo.InvariantCulture);

            // Times must be finite, zero or more, and non-decreasing, with equal neighbours
            // allowed. Distance only has to be finite and may be negative.
            if (!double.IsFinite(videoTime) ||
                !double.IsFinite(distance) ||
                videoTime < 0d ||
                videoTime < lastVideoTime)
            {
                throw new InvalidOperationException(
                    "Existing VIF contains invalid or decreasing indexing timestamps.");
            }

            if (double.IsNaN(firstVideoTime))
            {
                firstVideoTime = videoTime;
            }

            lastVideoTime = videoTime;
        }

        // With non-decreasing times this fails only when all times are equal. For example, 0.0 and
        // 0.0 are rejected, while 0.0 and 0.04 are accepted.
        if (lastVideoTime <= firstVideoTime)
        {
            throw new InvalidOperationException(
                "Existing VIF has no usable video time range.");
        }
    }

    public void WriteCalibrationToVif(string vifFilePath, double slope, double intercept)
    {
        // A missing file is only logged, and no exception reaches the caller.
        if (!File.Exists(vifFilePath))
        {
            _logger?.LogWarning("Cannot write calibration - VIF file does not exist: {VifFilePath}", vifFilePath);
            return;
        }

        LaserCalibrationParser.WriteToVifFile(vifFilePath, slope, intercept);
    }

    /// <summary>
    /// Wraps <see cref="IndexGenerator"/>, which performs the pure input to
    /// output transformation.
    /// </summary>
    /// <param name="seiData">SEI data extracted from the video file.</param>
    /// <returns>Indexing content ready for a VIF file.</returns>
    private string GenerateIndexing(StringBuilder seiData)
    {
        // LogIndexEntry is passed as the callback that receives IndexData values during
        // generation.
        return IndexGenerator.Generate(
            seiData,
            OutputFormat.IndexingFile,
            TimelineStrategy.CorrectedDecimalSeconds,
            LogIndexEntry);
    }

    private void LogIndexEntry(IndexData data)
    {
        _logger?.LogDebug(
            "Ethernet VIF frame {FrameNumber}: original PTS {OriginalMediaPts} ns, effective PTS {MediaPts} ns, PTS repaired {PtsWasRepaired}, device TS {DeviceTimestamp} ns, VIF time {VideoTimeSeconds:F6} s, distance {DistanceMeters:F3} m, pan {PanDegrees} degrees.",
            data.FrameNumber,
            data.OriginalMediaPts,
            data.MediaPts,
            data.PtsWasRepaired,
            data.DeviceTimestamp,
            data.Ts,
            data.Mc,
            data.Pan);
    }

    private static void ValidateIndexing(string indexing)
    {
        // Requires a line that is exactly "[Indexing]", matched case-sensitively, optionally
        // ending in "\r".
        if (!Regex.IsMatch(indexing, @"(?m)^\[Indexing\]\r?$"))
        {
            throw new InvalidOperationException("VIF indexing section is missing.");
        }

        // Stricter than the existing-file pattern: the value must be quoted, and the time must be
        // unsigned with a "," or "." decimal part. Four more fields must follow, the first three
        // ending in ";", and the closing quote must end the line. An example shape is
        // Val00001="0,040;a;b;c;d". Lines that do not match are skipped here rather than rejected.
        MatchCollection entries = Regex.Matches(
            indexing,
            @"(?m)^Val\d{5,}=\""(?<time>\d+[,.]\d+);[^;]+;[^;]+;[^;]+;[^\""]+\""\r?$");

        if (entries.Count < 2)
        {
            throw new InvalidOperationException(
                "Generated VIF indexing must contain at least two valid entries.");
        }

        double lastTime = double.NegativeInfinity;
        foreach (Match entry in entries)
        {
            string timeText = entry.Groups["time"].Value.Replace(',', '.');
            double time = double.Parse(
                timeText,
                NumberStyles.Float,
                CultureInfo.InvariantCulture);

            // Equal consecutive times pass, and no range or zero-duration check is applied here.
            if (!double.IsFinite(time) || time < lastTime)
            {
                throw new InvalidOperationException(
                    "Generated VIF indexing contains invalid or decreasing timestamps.");
            }

            lastTime = time;
        }
    }
    /// <summary>
    /// The old file is copied before File.Replace runs, so a failed copy (for instance an existing
    /// backup) leaves the live file unchanged. Replace then consumes the temporary file. Without an
    /// old file, the temporary file is simply moved into place.
    /// </summary>
    private static string? ReplaceVifFile(string temporaryVifPath, string vifPath)
    {
        if (File.Exists(vifPath))
        {
            string backupVifPath = CreateBackupVifPath(vifPath);
            File.Copy(vifPath, backupVifPath, overwrite: false);
            File.Replace(temporaryVifPath, vifPath, null);
            return backupVifPath;
        }

        File.Move(temporaryVifPath, vifPath);
        return null;
    }

    private static string CreateBackupVifPath(string vifPath)
    {
        string? directoryPath = Path.GetDirectoryName(vifPath) ?? string.Empty;
        string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(vifPath);
        string extension = Path.GetExtension(vifPath);
        string timestamp = DateTime.UtcNow.ToString("yyyyMMdd_HHmmssfff", CultureInfo.InvariantCulture);
        // The name is the index file name plus "_", a UTC stamp down to milliseconds, and the
        // extension, for example "clip.txt" becomes "clip_<yyyyMMdd_HHmmssfff>.txt".
        string backupVifPath = Path.Combine(
            directoryPath,
            $"{fileNameWithoutExtension}_{timestamp}{extension}");

        // Two backups within the same millisecond would collide, so this throws instead of
        // overwriting.
        if (File.Exists(backupVifPath))
        {
            throw new IOException($"VIF backup file already exists: '{backupVifPath}'.");
        }

        return backupVifPath;
    }
}
