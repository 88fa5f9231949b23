using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// A loaded inspection catalog. Loaded catalogs are kept by their key so inspections can find
    /// theirs through INS_Catalog_REF.
    /// </summary>
    public class CatalogHelper
    {
        public static Dictionary<Guid, CatalogHelper> LoadedCatalogs { get; } = new Dictionary<Guid, CatalogHelper>();

        public CatalogHelper(Catalog catalog)
        {
            Catalog = catalog;
        }

        public Catalog Catalog { get; }

        /// <summary>
        /// Returns null when no catalog with this key has been loaded.
        /// </summary>
        public static CatalogHelper GetCatalogHelper(Guid catalogKey)
        {
            CatalogHelper catalogHelper;
            return LoadedCatalogs.TryGetValue(catalogKey, out catalogHelper) ? catalogHelper : null;
        }
    }
}
