/*
 * Upload states, where Started is 0 and the default.
 */
namespace Web.CommonModels.Models
{
    public enum UploadState
    {
        Started,
        Succeeded,
        Failed,
        Cancelled,
        Abandoned
    }
}
