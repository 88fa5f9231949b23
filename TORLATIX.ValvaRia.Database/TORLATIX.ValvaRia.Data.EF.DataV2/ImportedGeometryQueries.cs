using System;
using System.Collections.Generic;
using System.Linq;
using CalveFen.Data.Model.MetaData.Geometry;

namespace TORLATIX.ValvaRia.Data.EF.DataV2
{
    /// <summary>
    /// Reads the geometry objects were imported with, kept as metadata rows of the object.
    /// </summary>
    public static class ImportedGeometryQueries
    {
        /// <summary>The NODE_MD type of a node's imported geometry (its WKT is the row's MD_MetaData).</summary>
        public const int ImportedGeometryMetaDataType = 3;

        /// <summary>The imported geometry of each of the nodes that has one on record.</summary>
        public static List<AssetGeometry> GetNodesImportedGeometryData(this WCUSEREntities context, IEnumerable<Guid> nodeIds)
        {
            var ids = nodeIds.ToList();
            return context.NODE_MD
                .Where(md => md.MD_Type == ImportedGeometryMetaDataType && ids.Contains(md.MD_Object_FK))
                .OrderBy(md => md.MD_Index)
                .ToList()
                .GroupBy(md => md.MD_Object_FK)
                .Select(group => new AssetGeometry { Id = group.Key, ShapeWkt = group.First().MD_MetaData })
                .ToList();
        }
    }
}
