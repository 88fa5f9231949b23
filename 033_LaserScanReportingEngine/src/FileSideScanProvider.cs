/*
 * Lists files in a folder whose names start with "SS" and whose second and third
 * underscore-separated parts parse as integers, keeping each as path, page number and image index.
 * Discovery runs once in the constructor; the palette bitmap is only stored and returned.
 */
using System.Drawing;
using LaserScan.Reporting.Engine.Contracts;

namespace LaserScan.Reporting.Engine;

/// <summary>
/// Reads side-scan image files (named "SS*") from a local directory.
/// </summary>
public class FileSideScanProvider : IReportSideScanProvider
{
    private readonly List<SideScanInfo> _images;
    private readonly Bitmap? _paletteBitmap;

    public FileSideScanProvider(string sideScanFolder, Bitmap? paletteBitmap = null)
    {
        _paletteBitmap = paletteBitmap;
        _images = DiscoverSideScanImages(sideScanFolder);
    }

    public IReadOnlyList<SideScanInfo> SideScanImages => _images;

    public Bitmap? PaletteBitmap => _paletteBitmap;

    private static List<SideScanInfo> DiscoverSideScanImages(string folder)
    {
        var result = new List<SideScanInfo>();

        if (!Directory.Exists(folder))
            return result;

        foreach (var file in Directory.GetFiles(folder, "SS*"))
        {
            var info = new FileInfo(file);

            // Name part separator is '_'
            var parts = Path.GetFileNameWithoutExtension(info.Name).Split(['_']);
            // Example: "SS_3_12.png" gives page 3, image 12; fewer than three parts or a
            // non-integer part skips the file.
            if (parts.Length < 3)
                continue;

            if (!int.TryParse(parts[1], out var pageNumber))
                continue;

            if (!int.TryParse(parts[2], out var imageIndex))
                continue;

            result.Add(new SideScanInfo(info.FullName, pageNumber, imageIndex));
        }

        return result;
    }
}
