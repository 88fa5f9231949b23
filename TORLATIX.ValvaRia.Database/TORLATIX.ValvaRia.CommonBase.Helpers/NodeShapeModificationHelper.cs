using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.CommonBase.Helpers
{
    public static class NodeShapeModificationHelper
    {
        /// <summary>
        /// True when the modified fields of a merge hold the node's shape (its WKT or complex shape).
        /// </summary>
        public static bool WasShapeModified(IDictionary<string, object> fieldsModified)
        {
            return fieldsModified != null
                   && (fieldsModified.ContainsKey(nameof(NODE.OBJ_Shape_WKT))
                       || fieldsModified.ContainsKey(nameof(NODE.OBJ_Complex_Shape)));
        }
    }
}
