/*
 * Distinguishes a directory entry from a file; Directory is the zero default.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public enum FileSystemItemType
    {
        Directory,
        File
    }
}
