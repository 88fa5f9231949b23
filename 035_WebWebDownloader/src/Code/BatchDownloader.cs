using System.Net.Http;
using System.IO.Compression;
using Web.WebDownloader.Model;
using Web.WebDownloader.Service;

namespace Web.WebDownloader.Code
{
    /// <summary>
    /// Downloads one project's files in batches and records resumable progress to the progress file
    /// in projectPath.
    /// </summary>
    internal class BatchDownloader(string projectPath, string projectDownloaderPath, ProgressReporter progressReporter,
        DownloadProgressFileManager downloadProgressFileManager, CancellationToken cancellationToken)
    {
        private const int MaxUrlResults = 1000;
        private const int MaxParallelism = 4;

        /// <summary>
        /// Downloads a batch of files for a project, downloading up to 1000 files per pre-signed URL request and
        /// downloading up to 4 files in parallel.
        /// </summary>
        /// <returns>A tuple containing an error message (or null if download succeeded) and a boolean indicating whether the error is transient and the download can be retried.</returns>
        public async Task<(string? error, bool isRetryable)> DownloadAsync(List<StorageFile> files, ProgressState progressState)
        {
            string? error = null;
            var isRetryable = false;
            // Guards error and isRetryable, which the parallel workers write concurrently.
            var errorLock = new Lock();
            // Cancelling errorCts stops the remaining downloads after the first failure; the
            // linked token also honours user cancellation.
            using var errorCts = new CancellationTokenSource();
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, errorCts.Token);

            // Each batch of at most 1000 files gets its own pre-signed URL request, which is what
            // bounds a single request to MaxUrlResults paths.
            foreach (var storageFileBatch in files.SplitList(MaxUrlResults))
            {
                if (linkedCts.Token.IsCancellationRequested)
                    break;

                var presignedUrls = await DownloadService.GetProjectDownloadPreSignedUrls(storageFileBatch
                    .Where(file => file.FileType != FileType.ToolFile)
                    .Select(file => file.RelativePath).ToList());

                // Tool files use a separate URL endpoint, one request per file, and are added to
                // the same map so the lookup below finds every file in the batch.
                foreach (var toolFileRelativePath in storageFileBatch.Where(file => file.FileType == FileType.ToolFile).Select(file => file.RelativePath))
                {
                    var presignedUrl = await DownloadService.GetSystemDownloadPreSignedUrl(toolFileRelativePath);
                    presignedUrls[toolFileRelativePath] = presignedUrl;
                }

                try
                {
                    await Parallel.ForEachAsync(storageFileBatch,
                        new ParallelOptions { MaxDegreeOfParallelism = MaxParallelism, CancellationToken = linkedCts.Token },
                        async (file, ct) =>
                        {
                            try
                            {
                                // Tool files keep their relative path under the downloader folder and
                                // project files under the project folder; tool data archives go into
                                // the project folder by name.
                                var validPath = file.FileType == FileType.ToolDataFile ? file.Name : StorageService.GetValidPath(file.RelativePath);
                                var downloadPath = file.FileType == FileType.ToolFile ? Path.Combine(projectDownloaderPath, validPath) : Path.Combine(projectPath, validPath);
                                var targetFile = new FileInfo(downloadPath);

                                // A size match alone counts as already downloaded; content is not
                                // compared.
                                if (!progressState.Override && targetFile.Exists && targetFile.Length == file.Size)
                                {
                                    // File already exists and has the same length, complete the progress report.
                                    progressReporter.Report(file.RelativePath, file.Size);
                                    return;
                                }

                                var downloadCommand = new DownloadCommand
                                {
                                    FileRelativePath = file.RelativePath,
                                    FilePath = downloadPath,
                                    FileSize = file.Size,
                                    CancellationToken = linkedCts.Token,
                                    TransferProgress = progressReporter.Report,
                                    FilePresignedUrl = presignedUrls[file.RelativePath]
                                };

                                var downloadResult = await DownloadService.DownloadFileAsync(downloadCommand);
                                // A user cancel is not an error and leaves error unchanged.
                                if (downloadResult != FileDownloadResult.Downloaded && downloadResult != FileDownloadResult.CanceledByUser)
                                {
                                    var (fileError, fileRetryable) = GetDownloadResultError(downloadResult, file.RelativePath);
                                    using (errorLock.EnterScope())
                                    {
                                        // If we already have an error, only overwrite it if the new one is "better".
                                        if (error == null || (!fileRetryable && isRetryable))
                                        {
                                            error = fileError;
                                            isRetryable = fileRetryable;
                                        }

                                        errorCts.Cancel();
                                    }

                                    return;
                                }

                                if (!linkedCts.Token.IsCancellationRequested && downloadResult == FileDownloadResult.Downloaded)
                                {
                                    // Only save progress if this file is in or after the saved file.
                                    // Otherwise this file was already completed previously.
                                    var savedIndex = files.FindIndex(x => x.RelativePath == progressState.CurrentFile);
                                    var index = files.FindIndex(x => x.RelativePath == file.RelativePath);
                                    // Saves only when total progress grew, so a slower worker
                                    // finishing later never writes a smaller value over a larger
                                    // one.
                                    if (index >= 0 && index >= savedIndex && progressReporter.TotalProgress > progressState.ProgressValue)
                                        downloadProgressFileManager.WriteThreadSafe(projectPath,
                                            progressState with { ProgressValue = progressReporter.TotalProgress, CurrentFile = file.RelativePath });

                                    if (file.FileType == FileType.ToolFile || file.FileType == FileType.ToolDataFile)
                                        // Extract the file immediately after downloading it so that the user can use it
                                        // without waiting for the rest of the download to complete.
                                        // Overwrite existing files so that the user can update the tool by downloading a new version if needed.
                                        ZipFile.ExtractToDirectory(downloadPath, projectPath, true);

                                }
                            }
                            catch (Exception ex) when (ex is not OperationCanceledException)
                            {
                                using (errorLock.EnterScope())
                                {
                                    // Keep only the first error.
                                    if (error == null)
                                    {
                                        // The inner message is preferred because wrapped
                                        // exceptions often carry the useful cause there.
                                        error = ex.InnerException?.Message ?? ex.Message;
                                        // Only network failures are treated as retryable.
                                        isRetryable = ex is HttpRequestException;
                                    }

                                    errorCts.Cancel();
                                }
                            }
                        });
                }
                catch (OperationCanceledException)
                {
                    // Cancellation can be triggered either by the user or by an error in one of the concurrent downloads.
                    // Either way, we will return the appropriate error message in the next lines.
                }
            }

            // Null error with false means success, or a user cancel with no failure.
            return (error, isRetryable);
        }

        private static (string error, bool isRetryable) GetDownloadResultError(FileDownloadResult downloadResult, string fileRelativePath)
        {
            return downloadResult switch
            {
                FileDownloadResult.FailedForbidden => ($"Access denied to file: {fileRelativePath}", false),
                FileDownloadResult.FailedNotFound => ($"File not found: {fileRelativePath}", false),
                _ => ($"Failed to download file: {fileRelativePath}", true)
            };
        }
    }
}
