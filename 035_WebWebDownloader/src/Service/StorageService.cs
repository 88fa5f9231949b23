/*
 * Maps storage keys to local relative paths and manages the local project folder: free-space
 * checks, DB backup, clearing earlier downloads and finding interrupted ones. Keys are filtered by
 * case-insensitive prefix lists. Allowed top-level paths admit a key, blocked subpaths and
 * web-video prefixes reject it. Web-picture keys are redirected to the same folder without the Web
 * segment.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Web.WebDownloader.Model;

namespace Web.WebDownloader.Service;

public static class StorageService
{
    static readonly string[] _webImageKeys = ["Picture/Nod/Web", "Picture/Sec/Web", "Picture/Project/Web"];
    static readonly string[] _webVideoKeys = ["Video/Nod/Web", "Video/Sec/Web"];
    static readonly string[] _allowedPaths = ["DB", "Misc", "Module", "Picture", "Video", "ValvaRiaVX", "project.vx"];
    static readonly string[] _blockedPaths = ["Misc/Temp/LightViewer"];

    public static string GetValidPath(string key)
    {
        // Example: "Picture/Nod/Web/a.jpg" is a web picture, becomes "Picture/Nod/a.jpg", then on
        // Windows "Picture\Nod\a.jpg"; other keys keep their segments.
        key = GetKey(key).Trim('/')
            .Replace('/', Path.DirectorySeparatorChar);
        var parts = key.Split(Path.DirectorySeparatorChar);
        // Splitting on invalid characters and concatenating deletes them, so "a:b" becomes "ab"
        // where ':' is invalid.
        var validParts = parts.Select(x => string.Concat(x.Split(Path.GetInvalidFileNameChars()))).ToArray();

        return Path.Combine(validParts);
    }

    public static bool IsEnoughDiskSpace(long fileSize, string path)
    {
        try
        {
            var driveName = Path.GetPathRoot(path);
            var freeSpace = DriveInfo.GetDrives()
                .FirstOrDefault(d => driveName.Equals(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))?
                .AvailableFreeSpace;
            // Free space must strictly exceed fileSize; a root matching no drive gives false,
            // while any exception counts as enough space.
            return freeSpace is not null && freeSpace > fileSize;
        }
        catch
        {
            return true;
        }
    }

    public static void BackupDB(string projectPath)
    {
        const string entrySourcePath = "DB";
        var entryBackupPath = Path.Combine("Misc", "Backup");

        var dbEntryPath = Path.Combine(projectPath, entrySourcePath);
        var dbEntryBackupPath = Path.Combine(projectPath, entryBackupPath);

        if (!Directory.Exists(dbEntryPath))
            return;
        
        var dbFiles = Directory.GetFiles(dbEntryPath);

        // Folder name is "DB", a second-precision local timestamp and " Web" under Misc/Backup;
        // top-level DB files are moved, not copied, emptying DB.
        var dbBackupDir = Directory.CreateDirectory(Path.Combine(dbEntryBackupPath, "DB" + DateTime.Now.ToString("yyyyMMddHHmmss") + " Web"));
        foreach (var dbFile in dbFiles)
        {
            var movedFile = Path.GetFileName(dbFile);
            var movedDbPath = Path.Combine(dbBackupDir.FullName, movedFile);
            File.Move(dbFile, movedDbPath);
        }
    }

    /// <summary>
    /// Deletes every top-level subfolder except those whose path starts with path/Misc, then every
    /// remaining file outside that prefix, including files directly in path.
    /// </summary>
    public static void ClearPreviousFiles(string path)
    {
        var ignorePath = Path.Combine(path, "Misc");

        Directory.EnumerateDirectories(path)
            .ToList().ForEach(directory =>
            {
                if (directory.StartsWith(ignorePath) == false)
                {
                    Directory.Delete(directory, true);
                }
            });

        Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories)
            .ToList().ForEach(file =>
            {
                if (file.StartsWith(ignorePath) == false)
                {
                    File.Delete(file);
                }
            });
    }

    public static void ClearToolFiles(string path, List<StorageFile> storageFiles)
    {
        storageFiles
            .Where(x => x.FileType is FileType.ToolFile or FileType.ToolDataFile)
            .ToList()
            .ForEach(x =>
            {
                // Tool files are found by RelativePath, tool data files by Name, both relative to
                // path; missing files are skipped.
                var filePath = x.FileType == FileType.ToolFile ? x.RelativePath : x.Name;
                var fullPath = Path.Combine(path, filePath);
                if (File.Exists(fullPath))
                {
                    File.Delete(fullPath);
                }
            });
    }

    public static IEnumerable<string> GetUnfinishedFiles(string path)
    {
        var unfinsheFiles = Directory.GetFiles(path, "*.webdownloading", SearchOption.AllDirectories)
            .Where(x => Path.GetExtension(x) == ".webdownloading");
        // Example: path "C:\P" and "C:\P\DB\x.db.webdownloading" give "DB\x.db", the relative path
        // the finished file should have.
        return unfinsheFiles.Select(x => Path.GetFullPath(x).Replace(".webdownloading", "").Replace(path, "")
            .Trim(Path.DirectorySeparatorChar));
    }

    public static bool CanBeIncluded(string key)
    {
        // A key passes if it starts with an allowed prefix, is not a web video and is not under a
        // blocked prefix, e.g. "Video/Nod/Web/x.mp4" and "Misc/Temp/LightViewer/a" are excluded.
        return _allowedPaths.Any(x => key.StartsWith(x, StringComparison.OrdinalIgnoreCase) && !IsWebVideo(key))
               && !_blockedPaths.Any(x => key.StartsWith(x, StringComparison.OrdinalIgnoreCase));
    }

    static bool IsWebVideo(string path)
    {
        return _webVideoKeys.Any(x => path.StartsWith(x, StringComparison.OrdinalIgnoreCase));
    }

    static string GetKey(string key)
    {
        return IsWebPicture(key) ? GetPathToVxPicture(key) : key;
    }

    static string GetPathToVxPicture(string path)
    {
        // Replaces every "/web/" segment in any casing, not only the first.
        return Regex.Replace(path, "/web/", "/", RegexOptions.IgnoreCase);
    }

    static bool IsWebPicture(string key)
    {
        return _webImageKeys.Any(x => key.StartsWith(x, StringComparison.OrdinalIgnoreCase));
    }
}
