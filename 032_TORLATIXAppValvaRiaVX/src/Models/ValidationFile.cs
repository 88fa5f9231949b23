using System.IO;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>A validation rule file: its path and its name (the file name without extension) the lists show and the settings store.</summary>
    public class ValidationFile
    {
        public ValidationFile(string file)
        {
            File = file;
            Name = Path.GetFileNameWithoutExtension(file);
        }

        public string File { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
