using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.ObservationCreator
{
    /// <summary>
    /// Makes the follow-up observation a catalog generates after a new section observation is
    /// saved. Creators are kept per catalog type (the custom type, e.g. "PACP-8", before the base type).
    /// </summary>
    public abstract class ObservationCreator
    {
        private static readonly Dictionary<string, ObservationCreator> Creators = new Dictionary<string, ObservationCreator>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Makes creator the one of the catalogs of this custom or base type.</summary>
        public static void Register(string catalogType, ObservationCreator creator)
        {
            Creators[catalogType] = creator;
        }

        /// <summary>The creator of the catalog; null when the catalog has none.</summary>
        public static ObservationCreator GetObservationCreator(Catalog catalog)
        {
            ObservationCreator creator;
            if (catalog == null) return null;
            if (catalog.CustomType != null && Creators.TryGetValue(catalog.CustomType, out creator)) return creator;
            return catalog.BaseType != null && Creators.TryGetValue(catalog.BaseType, out creator) ? creator : null;
        }

        /// <summary>True when a follow-up is due for this observation.</summary>
        public abstract bool CanCreate(SECOBS observation);

        /// <summary>The follow-up of the observation, not yet added to the context.</summary>
        public abstract SECOBS CreateNew(SECOBS observation, WCUSEREntities context);
    }
}
