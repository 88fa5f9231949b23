using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Standards.CodeCat;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// A loaded inspection catalog. Loaded catalogs are kept by their key so inspections can find
    /// theirs through INS_Catalog_REF.
    /// </summary>
    public partial class CatalogHelper
    {
        public static Dictionary<Guid, CatalogHelper> LoadedCatalogs { get; } = new Dictionary<Guid, CatalogHelper>();

        public CatalogHelper(Catalog catalog)
        {
            Catalog = catalog;
        }

        public Catalog Catalog { get; }

        /// <summary>A helper is made from a catalog that is already read, so it is ready at once.</summary>
        public bool IsReady => Catalog != null;

        /// <summary>The catalog's code classes, in the order the catalog lists them.</summary>
        public List<CodeClass> CodeClasses { get; } = new List<CodeClass>();

        /// <summary>The steps of the catalog's code tree (base codes and their extensions).</summary>
        public List<OpCode> OpCodes { get; } = new List<OpCode>();

        /// <summary>
        /// Reads a catalog that is not loaded yet (null: none with that key); the program sets it to
        /// its own catalog reader, so every caller finds the catalogs a project names.
        /// </summary>
        public static Func<Guid, CatalogHelper> Loader { get; set; }

        /// <summary>
        /// The loaded catalog with this key, else the one Loader reads; null when neither has it.
        /// </summary>
        public static CatalogHelper GetCatalogHelper(Guid catalogKey)
        {
            CatalogHelper catalogHelper;
            return LoadedCatalogs.TryGetValue(catalogKey, out catalogHelper) ? catalogHelper : Loader?.Invoke(catalogKey);
        }
    }
}
