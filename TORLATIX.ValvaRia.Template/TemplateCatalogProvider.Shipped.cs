using System;
using System.IO;

namespace TORLATIX.ValvaRia.Template
{
    public partial class TemplateCatalogProvider
    {
        /// <summary>
        /// Copies the shipped default templates and catalogs (the Templates folder beside the program)
        /// into the template folder, each file only where it is missing; gives the number copied.
        /// </summary>
        public static int InstallShippedTemplates()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates");
            string target = Path.GetFullPath(TemplateFolder.Replace('\\', Path.DirectorySeparatorChar));
            int copied = 0;
            if (!Directory.Exists(shipped))
                return copied;
            foreach (string file in Directory.GetFiles(shipped, "*.xml", SearchOption.AllDirectories))
            {
                string destination = Path.Combine(target, file.Substring(shipped.Length).TrimStart(Path.DirectorySeparatorChar));
                if (File.Exists(destination))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(destination));
                File.Copy(file, destination);
                copied++;
            }
            return copied;
        }
    }
}
