using System.IO;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ImportProcess
{
    /// <summary>A file being imported into the project: copied to its place there (folder made as needed).</summary>
    internal class FileHandler
    {
        public FileHandler(string sourcePath)
        {
            SourcePath = sourcePath;
        }

        public string SourcePath { get; }

        public void CopyTo(string destinationPath, bool overwrite)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
            File.Copy(SourcePath, destinationPath, overwrite);
        }
    }
}
