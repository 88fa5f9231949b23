/*
 * Marks each file system entry as parent, folder or file, numbered 0 to 2.
 */
namespace Web.WebDownloader.Model
{
    public enum ValvariaFileSystemItemEnum
    {
        Parent = 0,
        Folder = 1,
        File = 2
    }
}
