using System;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Data.Helpers
{
    /// <summary>
    /// The rule that keeps imported node geometry: a physical node whose imported geometry is on
    /// record keeps its shape and depth when sections or observations are edited.
    /// </summary>
    public static class ImportedNodeProtection
    {
        /// <summary>A node that stands for a structure; connection points of laterals ("CON") only mark where a lateral joins.</summary>
        public static bool IsPhysicalNode(NODE node)
        {
            return node != null && !string.Equals(node.OBJ_Type, "CON", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A physical node whose imported geometry is on record (hasImportedGeometry).</summary>
        public static bool IsProtectedImportedNode(NODE node, bool hasImportedGeometry)
        {
            return hasImportedGeometry && IsPhysicalNode(node);
        }
    }
}
