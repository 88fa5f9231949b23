/*
 * Carries one file's download parameters: presigned source URL, local target path, expected size,
 * cancellation token and a progress callback.
 */
using System;
using System.Threading;

namespace Web.WebDownloader.Model;

public class DownloadCommand
{
    public string FileRelativePath { get; set; }
    public string FilePath { get; set; }
    public long FileSize { get; set; }
    public string FilePresignedUrl { get; set; }
    public CancellationToken CancellationToken { get; set; }
    public Action<string, long> TransferProgress { get; set; }
}
