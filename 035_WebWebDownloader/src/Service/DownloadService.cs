/*
 * Downloads one file from a pre-signed URL to disk and fetches the pre-signed URLs and tool sizes
 * that such downloads need. DownloadFileAsync runs each attempt inside the download retry
 * pipeline: it streams the body into a temporary file, reports progress, then moves the file into
 * place. It maps HTTP 403/404, user cancellation and any other failure to FileDownloadResult
 * values instead of throwing. The URL and size lookups run inside the API retry pipeline and throw
 * HttpRequestException on failure, leaving the retry decision to that pipeline. All of them read
 * the shared State for the server base URL and project id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Web.ModernWebDownloader.Model;
using Web.WebDownloader.Code;
using Web.WebDownloader.Model;

namespace Web.WebDownloader.Service
{
    /// <summary>
    /// Orchestrates downloading a single file to disk. Note that
    /// <see cref="DownloadCommand.TransferProgress"/> is invoked with cumulative
    /// bytes downloaded (not per-chunk deltas). Callers should treat it as an
    /// absolute value, e.g. <c>bytesDownloaded = value</c> rather than
    /// <c>bytesDownloaded += value</c>.
    /// </summary>
    public static class DownloadService
    {
        // The timeout is reapplied via CancelAfter whenever data arrives, so a download
        // that is actively transferring never times out, while a stalled stream does.
        private static readonly TimeSpan _downloadStallTimeout = TimeSpan.FromMinutes(3);

        /// <summary>
        /// One client is shared by every download and by GetToolFileSize; its Timeout uses the same
        /// stall interval as the per-attempt token.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient
        {
            Timeout = _downloadStallTimeout
        };

        /// <summary>
        /// Never throws: every outcome, including cancellation through
        /// downloadCommand.CancellationToken, comes back as a FileDownloadResult.
        /// </summary>
        public static async Task<FileDownloadResult> DownloadFileAsync(DownloadCommand downloadCommand)
        {
            try
            {
                return await RetryConfigurationProvider.DownloadRetryPipeline.ExecuteAsync(async cancellationToken =>
                {
                    // Per-attempt linked token: its timeout fires only on stalled downloads,
                    // and a new attempt (after a retry) gets a fresh one.
                    using var attemptCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
                    // Arms the stall timer before the request, so a server that never sends
                    // headers also ends the attempt.
                    attemptCts.CancelAfter(_downloadStallTimeout);

                    try
                    {
                        // ResponseHeadersRead returns once headers arrive, so the body is streamed
                        // in chunks rather than buffered in memory.
                        using var response = await _httpClient.GetAsync(
                            downloadCommand.FilePresignedUrl,
                            HttpCompletionOption.ResponseHeadersRead,
                            attemptCts.Token);

                        // 403 and 404 are returned as results instead of thrown, so they reach the
                        // caller as their own outcomes rather than as FailedOther.
                        if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            return FileDownloadResult.FailedForbidden;
                        }

                        if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                        {
                            return FileDownloadResult.FailedNotFound;
                        }

                        // Any other non-success status throws HttpRequestException, which leaves
                        // the attempt for the pipeline to handle and otherwise ends as
                        // FailedOther.
                        response.EnsureSuccessStatusCode();

                        // The command's path is expected to contain a directory part;
                        // CreateDirectory does nothing when the folder already exists.
                        var directory = Path.GetDirectoryName(downloadCommand.FilePath)!;
                        Directory.CreateDirectory(directory);

                        // Download to a temporary ".webdownloading" file first; it is only
                        // promoted to the real path once the transfer fully completes.
                        var totalBytes = response.Content.Headers.ContentLength ?? downloadCommand.FileSize;
                        // The 80 KiB buffer size is also passed as the FileStream buffer size.
                        var buffer = new byte[81920];
                        var totalRead = 0L;

                        using var contentStream = await response.Content.ReadAsStreamAsync(attemptCts.Token);
                        // FileMode.Create truncates a leftover temporary file from an earlier
                        // failed attempt, so a retry starts from byte zero.
                        using var fileStream = new FileStream(downloadCommand.FilePath + ".webdownloading", FileMode.Create, FileAccess.Write, FileShare.None, buffer.Length, true);
                        int bytesRead;
                        while ((bytesRead = await contentStream.ReadAsync(buffer, attemptCts.Token)) > 0)
                        {
                            attemptCts.CancelAfter(_downloadStallTimeout); // reset the idle timer on real progress
                            await fileStream.WriteAsync(buffer.AsMemory(0, bytesRead), attemptCts.Token);
                            totalRead += bytesRead;
                            // Reports the running total: after chunks of 81920 and 1000 bytes the
                            // callback receives 81920, then 82920.
                            downloadCommand.TransferProgress?.Invoke(downloadCommand.FileRelativePath, totalRead);
                        }

                        // The stream must be closed before the move, because it holds the
                        // temporary file with FileShare.None.
                        await fileStream.DisposeAsync();

                        // The overwrite flag replaces any existing file at the target path.
                        File.Move(downloadCommand.FilePath + ".webdownloading", downloadCommand.FilePath, true);

                        // The last report uses the Content-Length, or FileSize when the header is
                        // absent, so the final value matches the expected size.
                        downloadCommand.TransferProgress?.Invoke(downloadCommand.FileRelativePath, totalBytes);
                        return FileDownloadResult.Downloaded;
                    }
                    catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
                    {
                        // Timed out (stalled stream), not a user cancellation. Surface it as
                        // a transient IO error so the pipeline's retry policy kicks in.
                        throw new IOException("Download attempt timed out, stream stalled.");
                    }
                }, downloadCommand.CancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Reached when the caller's token is cancelled, because the inner filter passes
                // that cancellation through unchanged.
                return FileDownloadResult.CanceledByUser;
            }            
            catch (Exception)
            {
                return FileDownloadResult.FailedOther;
            }
        }

        /// <summary>
        /// Posts the paths as JSON in one batch. The returned dictionary is used as path-to-URL:
        /// LightViewerService reads the keys as relative paths and the values as URLs.
        /// </summary>
        public static async Task<Dictionary<string,string>> GetProjectDownloadPreSignedUrls(List<string> paths)
        {
            // AsTask converts the pipeline's ValueTask so the method can return a Task.
            return await RetryConfigurationProvider.ApiRetryPipeline.ExecuteAsync(async ct =>
            {
                var url = $"{State.ValvaRiaWebUrl}/api/Storage/Project/{State.ProjectId}/PreSignedBatchDownload";

                var json = JsonSerializer.Serialize(new FilesModel { Paths = paths }, DownloaderJsonSerializerContext.Default.FilesModel);

                using var client = WebClientCreator.CreateWebClient();
                var response = await client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json"), ct);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync(ct);
                    return JsonSerializer.Deserialize<Dictionary<string, string>>(result, DownloaderJsonSerializerContext.Default.DictionaryStringString)!;
                }

                // Carrying the status code lets the retry pipeline tell error kinds apart.
                throw new HttpRequestException($"Failed to get pre-signed URLs: {response.StatusCode} - {response.ReasonPhrase}", null, response.StatusCode);

            }).AsTask();
        }

        /// <summary>
        /// The path is escaped into the query string, and the response body is returned as-is as
        /// the URL.
        /// </summary>
        public static async Task<string> GetSystemDownloadPreSignedUrl(string path)
        {
            return await RetryConfigurationProvider.ApiRetryPipeline.ExecuteAsync(async ct =>
            {
                var url = $"{State.ValvaRiaWebUrl}/api/Storage/System/File?path={Uri.EscapeDataString(path)}";

                using var client = WebClientCreator.CreateWebClient();
                var response = await client.GetAsync(url, ct);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync(ct);
                    return result;
                }

                throw new HttpRequestException($"Failed to get pre-signed URL: {response.StatusCode} - {response.ReasonPhrase}", null, response.StatusCode);

            }).AsTask();
        }

        /// <summary>
        /// Reads only the headers to get Content-Length without downloading the body. It throws
        /// when the header is missing, because the size is needed for the StorageFile entry.
        /// </summary>
        public static async Task<long> GetToolFileSize(string url)
        {
            return await RetryConfigurationProvider.ApiRetryPipeline.ExecuteAsync(async ct =>
            {
                using var response = await _httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, ct);
                response.EnsureSuccessStatusCode();

                return response.Content.Headers.ContentLength
                    ?? throw new InvalidOperationException("Content length is not available.");

            }).AsTask();
        }
    }
}
