using System;
using System.IO;
using TORLATIX.Core.LOGIC;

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
            if (!Directory.Exists(shipped))
                return 0;
            return V9DataStructure.CopyMissingFiles(shipped, FullPath(TemplateFolder));
        }
    }
}
