using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Data.Helpers
{
    /// <summary>
    /// Where the geometry an object was imported with is kept: a geo object (GEOOBJ) that refers
    /// to the object's record.
    /// </summary>
    public static class ImportedGeometryMetadataStore
    {
        /// <summary>True when the object's imported geometry is on record and not deleted.</summary>
        public static bool HasBaseline(WCUSEREntities context, Guid objectId)
        {
            return context.GEOOBJ.Any(geoObject => geoObject.GO_Record_REF == objectId && geoObject.GO_Deleted == null);
        }
    }
}
