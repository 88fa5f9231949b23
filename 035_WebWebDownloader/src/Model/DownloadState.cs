/*
 * States a download session can be in.
 */
namespace Web.WebDownloader.Model;

internal enum DownloadState
{
    Stopped,
    InProgress,
    Paused,
    Completed
}
