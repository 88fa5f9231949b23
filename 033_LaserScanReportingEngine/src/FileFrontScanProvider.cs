using System.Drawing;
using LaserScan.Reporting.Engine.Contracts;

namespace LaserScan.Reporting.Engine;

/// <summary>
/// Reads front-view images from a local directory.
///
/// Naming convention expected: "{serial}_{distanceMM:D6}.*"
/// e.g. "LC500181_001234.png"
/// </summary>
public class FileFrontScanProvider : IReportFrontScanProvider
{
    private readonly IReadOnlyDictionary<string, string> _filesByDistance;

    /// <summary>
    /// Scans <paramref name="scanFolder"/> for front-view files and builds an
    /// index keyed by the 6-digit distance segment in the filename.
    /// </summary>
    public FileFrontScanProvider(string scanFolder)
    {
        _filesByDistance = DiscoverFiles(scanFolder);
    }

    /// <inheritdoc />
    public Bitmap? GetFrontView(double distanceMM)
    {
        // The double is rounded to a whole number and padded to six digits, so 1234.4 becomes
        // "001234"; values of a million or more give seven digits and never match a six-digit
        // segment.
        var key = distanceMM.ToString("000000");
        if (!_filesByDistance.TryGetValue(key, out var path))
            return null;

        try
        {
            // Open without locking the file so multiple consumers can read simultaneously
            using var stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            // GDI+ reads from the stream for the bitmap's whole life, so a copy that does not need
            // it is returned before the stream is disposed at the end of this block.
            using var source = new Bitmap(stream);
            return new Bitmap(source);
        }
        catch
        {
            return null;
        }
    }

    private static IReadOnlyDictionary<string, string> DiscoverFiles(string folder)
    {
        if (!Directory.Exists(folder))
            return new Dictionary<string, string>();

        var result = new Dictionary<string, string>();

        foreach (var file in Directory.GetFiles(folder))
        {
            var name = Path.GetFileName(file);

            // Expected format: {serial}_{distanceMM:D6}.ext
            if (!name.Contains('_'))
                continue;

            // The key is the segment after the first '_' as written, so its exact text must equal
            // the padded distance; names like "a_b_c" key on "b".
            var parts = Path.GetFileNameWithoutExtension(name).Split('_');
            if (parts.Length < 2)
                continue;

            // When two files share a distance, the first one returned by GetFiles is kept.
            result.TryAdd(parts[1], file);
        }

        return result;
    }
}
