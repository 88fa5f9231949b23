/*
 * Labels a status as info, warning, success or error, with explicit integer values 0 to 3.
 */
namespace Web.WebDownloader.Model
{
    public enum StatusSeverity
    {
        Info = 0,
        Warning = 1,
        Success = 2,
        Error = 3
    }
}
