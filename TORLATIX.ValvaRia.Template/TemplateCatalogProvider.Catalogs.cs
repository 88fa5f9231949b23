using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// The catalogs of the template catalog: the XML files of the Catalogs folder inside the
    /// template folder, each folder read once.
    /// </summary>
    public partial class TemplateCatalogProvider
    {
        private static readonly ConcurrentDictionary<string, IReadOnlyList<CatalogHeader>> CatalogsByFolder =
            new ConcurrentDictionary<string, IReadOnlyList<CatalogHeader>>(StringComparer.OrdinalIgnoreCase);

        private static readonly XmlSerializer CatalogSerializer = new XmlSerializer(typeof(CatalogHeader));

        /// <summary>The catalogs of the default template folder.</summary>
        public IReadOnlyList<CatalogHeader> CatalogHeaders => CatalogsForFolder(TemplateFolder);

        /// <summary>The template entries of a catalog of the default folder; none for an unknown catalog.</summary>
        public static IEnumerable<CatalogEntry> GetEntriesForACatalog(Guid catalogId) =>
            CatalogsForFolder(TemplateFolder).Where(c => c.CAT_PK == catalogId).SelectMany(c => c.Entries);

        private static IReadOnlyList<CatalogHeader> CatalogsForFolder(string templateFolder)
        {
            string folder = Path.Combine(FullPath(templateFolder), "Catalogs");
            return CatalogsByFolder.GetOrAdd(folder, f => Directory.Exists(f)
                ? Directory.GetFiles(f, "*.xml").Select(ReadCatalogFile).Where(c => c != null).ToList()
                : new List<CatalogHeader>());
        }

        /// <summary>A file that is not a catalog is skipped.</summary>
        private static CatalogHeader ReadCatalogFile(string path)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return CatalogSerializer.Deserialize(stream) as CatalogHeader;
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
