/*
 * Distinguishes project, tool and tool data files, each pinned to a fixed integer value.
 */
namespace Web.WebDownloader.Model
{
    public enum FileType
    {
        ProjectFile = 0,
        ToolFile = 1,
        ToolDataFile = 2
    }
}
