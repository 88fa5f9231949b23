/*
 * As a post-merge action, copies each source project's folder tree into the new project's folder
 * and then deletes the subfolders of Misc\Exchange in the target, keeping only Misc\Exchange\Map.
 * A project is skipped with a warning when the target path is empty, its own folder does not
 * exist, or its path equals the target. The copy walks folders recursively, checking the
 * cancellation token at every folder and file and leaving out the ignored folders. Everything runs
 * synchronously, so the returned task is already complete and any exception, including
 * cancellation, is thrown from the call itself.
 */
using Valvaria.Merger.Logging;
using Valvaria.Project;
using Valvaria.Project.Helpers;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Shared;


namespace Valvaria.Merger;

public class MediaFileCopier : IPostMergeAction
{
    /// <summary>
    /// Folders that are never copied at any depth; the test is a case-insensitive suffix match on
    /// the whole source path, so any folder whose path ends in one of these texts is skipped with
    /// its contents.
    /// </summary>
    private static readonly string[] IgnoredDirectories = LocalPaths("Trash", @"DB", @"Misc\Backup", @"Misc\Report",
        @"Misc\Exchange", @"Misc\Template");
    /// <summary>
    /// The recursive walk leaves out Misc\Exchange and everything below it, so this folder is added
    /// as an extra root for each project to copy it anyway.
    /// </summary>
    private static readonly string[] CustomDirectories = LocalPaths(@"Misc\Exchange\Map");
    /// <summary>
    /// After copying, every direct subfolder of these target folders is deleted unless its path
    /// ends in a CustomDirectories entry.
    /// </summary>
    private static readonly string[] ClearedDirectories = LocalPaths(@"Misc\Exchange");

    /// <summary>
    /// The folders are written with Windows separators; this gives them the separator of the
    /// running system.
    /// </summary>
    private static string[] LocalPaths(params string[] paths) =>
        paths.Select(p => p.Replace('\\', Path.DirectorySeparatorChar)).ToArray();
    private LogContext _logContext;
    private Logger _logger;

    public Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token)
    {
        _logContext = configuration.LogContext;
        _logger = Logger.Get<MediaFileCopier>(_logContext);
        var targetPath = configuration.NewProject.Path;
        // An empty target only logs a warning here; the loop then skips every project, and the
        // early return below skips the cleanup.
        if (String.IsNullOrEmpty(targetPath))
        {
            _logger.Warn(ValvaRiaMergerTranslations.TargetPathNotCorrectLog);
        }

        foreach (var project in configuration.GetAllProjects())
        {
            var sourcePath = PathHelpers.GetProjectPath(project);
            if (string.IsNullOrEmpty(targetPath) || !Directory.Exists(sourcePath))
            {
                _logger.Warn(ValvaRiaMergerTranslations.ProjectPathIncorrectLog,
                    sourcePath,
                    project.UserDatabase.Address.ShortName);
                continue;
            }

            // A plain case-insensitive string comparison, so two spellings of the same folder,
            // such as one with a trailing separator, are not treated as equal.
            if (sourcePath.Equals(targetPath, StringComparison.InvariantCultureIgnoreCase))
            {
                _logger.Warn(ValvaRiaMergerTranslations.PathSameAsSourceLog, targetPath, sourcePath);
                continue;
            }

            using (var elapsedLogger = _logContext.ElapsedLogger(string.Format(ValvaRiaMergerTranslations.CopyingMediaFiles, sourcePath, targetPath)))
            {
                CopyProjectDirectories(sourcePath, targetPath, _logger, token);
            }
        }

        // Without a target there is nothing to clean up.
        if (string.IsNullOrEmpty(targetPath))
        {
            return Task.CompletedTask;
        }

        using (var elapsedLogger = _logContext.ElapsedLogger(ValvaRiaMergerTranslations.RemovingMediaLog))
        {
            foreach (var directory in ClearedDirectories
                         .Select(d => Path.Combine(targetPath ?? string.Empty, d))
                         .Where(Directory.Exists)
                         .SelectMany(Directory.GetDirectories))
            {
                // Example: target\Misc\Exchange\Map ends with Misc\Exchange\Map and is kept, while
                // target\Misc\Exchange\Old is deleted with all its contents.
                if (CustomDirectories.Any(d => directory.EndsWith(d, StringComparison.InvariantCultureIgnoreCase))) continue;

                _logger.Debug(ValvaRiaMergerTranslations.RemovingLog, directory);

                Directory.Delete(directory, true);
            }
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Only subfolders of the project folder are copied, so files lying directly in the project
    /// folder are not. The custom folders are appended by relative name and combined with both
    /// roots.
    /// </summary>
    private void CopyProjectDirectories(string sourcePath, string targetPath, Logger logger, CancellationToken token)
    {
        foreach (var directory in Directory.GetDirectories(sourcePath)
                     .Select(d => new DirectoryInfo(d).Name)
                     .Concat(CustomDirectories))
        {
            var source = Path.Combine(sourcePath, directory);
            var destination = Path.Combine(targetPath, directory);


            // CopyDirectory returns quietly when the source is missing, which covers projects that
            // have no Misc\Exchange\Map.
            CopyDirectory(source, destination, token);
        }

    }

    private void CopyDirectory(string source, string destination, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();
        // The equality check is ordinal and case-sensitive, unlike the one in PerformActionAsync.
        if (source == destination || !Directory.Exists(source)) return;

        if (IgnoredDirectories.Any(id => source.EndsWith(id, StringComparison.InvariantCultureIgnoreCase)))
        {
            _logger.Debug(ValvaRiaMergerTranslations.OmittedLog, source);
            return;
        }
        _logger.Debug(ValvaRiaMergerTranslations.CopyingLog, source);

        Directory.CreateDirectory(destination);
        // Files are copied before subfolders are visited; ToList materialises each listing before
        // the copying starts.
        Directory.GetFiles(source)
            .Select(Path.GetFileName)
            .ToList()
            .ForEach(f => CopyFile(Path.Combine(source, f), Path.Combine(destination, f), token));
        Directory.GetDirectories(source)
            .Select(d => new DirectoryInfo(d).Name)
            .ToList()
            .ForEach(d =>
                CopyDirectory(Path.Combine(source, d), Path.Combine(destination, d), token));
    }

    private void CopyFile(string source, string destination, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();
        if (source == destination || !File.Exists(source)) return;

        // CreateDirectory does nothing when the folder already exists, so calling it for every
        // file is harmless.
        Directory.CreateDirectory(Path.GetDirectoryName(destination));

        FastFileCopy.CopyFile(source, destination);
    }
}
