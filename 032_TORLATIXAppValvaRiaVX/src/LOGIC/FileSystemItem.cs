namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// One entry of a folder listing: its name and whether it is a folder or a file.
    /// </summary>
    public class FileSystemItem
    {
        public FileSystemItem(string name, FileSystemItemType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        public FileSystemItemType Type { get; }
    }
}
