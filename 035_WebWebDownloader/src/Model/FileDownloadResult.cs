/*
 * Outcomes of one file download, returned through DownloadRetryPipeline.
 */
namespace Web.WebDownloader.Model;

public enum FileDownloadResult
{
    Downloaded = 1,
    CanceledByUser = 2,
    FailedForbidden = 3,
    FailedNotFound = 4,
    FailedOther = 5,
}
