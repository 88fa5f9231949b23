using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TORLATIX.Core.LOGIC;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// The template catalog: the templates kept as XML files in a folder, by default
    /// TORLATIX\Common\Templates under the shared documents. Each folder is read once.
    /// </summary>
    public partial class TemplateCatalogProvider
    {
        private static readonly ConcurrentDictionary<string, TemplateCatalogProvider> Catalogs =
            new ConcurrentDictionary<string, TemplateCatalogProvider>(StringComparer.OrdinalIgnoreCase);

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(WCTemplate));

        private TemplateCatalogProvider(string folder)
        {
            TemplateFiles = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.xml").Select(Read).Where(t => t != null).ToList()
                : new List<TemplateFile>();
        }

        private static string s_templateFolder;

        /// <summary>
        /// Folder of the default catalog; backslashes are read as folder separators. Where there are
        /// no shared documents (Mono) it lies below the data root (V9DataStructure.RootFolder).
        /// </summary>
        public static string TemplateFolder
        {
            get
            {
                string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                return s_templateFolder ?? Path.Combine(string.IsNullOrEmpty(common) ? V9DataStructure.RootFolder : Path.Combine(common, "TORLATIX"), "Common", "Templates");
            }
            set => s_templateFolder = value;
        }

        public static TemplateCatalogProvider Instance => ForFolder(TemplateFolder);

        public IReadOnlyList<TemplateFile> TemplateFiles { get; }

        /// <summary>
        /// The template with the given id from the catalog in <paramref name="templateFolder"/>
        /// (the default catalog when null), or null when there is none.
        /// </summary>
        public static WCTemplate GetWCTemplate(Guid templateId, string templateFolder = null) =>
            ForFolder(templateFolder ?? TemplateFolder).TemplateFiles.FirstOrDefault(t => t.TemplateId == templateId)?.Template;

        /// <summary>The folder as a full path of this system; backslashes are read as folder separators.</summary>
        public static string FullPath(string folder) => Path.GetFullPath(folder.Replace('\\', Path.DirectorySeparatorChar));

        private static TemplateCatalogProvider ForFolder(string folder) => Catalogs.GetOrAdd(FullPath(folder), f => new TemplateCatalogProvider(f));

        /// <summary>
        /// A file that is not a template is skipped.
        /// </summary>
        private static TemplateFile Read(string path)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return Serializer.Deserialize(stream) is WCTemplate template ? new TemplateFile(path, template) : null;
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// One template file of the catalog.
    /// </summary>
    public class TemplateFile
    {
        public TemplateFile(string path, WCTemplate template)
        {
            Path = path;
            Template = template;
        }

        public string Path { get; }

        public WCTemplate Template { get; }

        public Guid TemplateId => Template.Id;

        public string TemplateKey => Template.Key;
    }
}
