using System.IO;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class DOCU
    {
        /// <summary>
        /// The document's file: DOC_FilePath (a file, or the folder of DOC_FileName), taken inside the
        /// project folder when it is relative.
        /// </summary>
        public string GetAbsoluteDocumentPath(ProjectDirectory directory)
        {
            string path = DOC_FilePath ?? string.Empty;
            if (!string.IsNullOrEmpty(DOC_FileName) && !string.Equals(Path.GetFileName(path), DOC_FileName, System.StringComparison.OrdinalIgnoreCase))
                path = Path.Combine(path, DOC_FileName);
            return Path.IsPathRooted(path) ? path : Path.Combine(directory.ProjectPath, path);
        }
    }
}
