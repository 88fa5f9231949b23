using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.LOGIC
{
    /// <summary>Settings and lookups shared by the automatic creation of laterals.</summary>
    public static class AutoCreateLateralProperties
    {
        /// <summary>
        /// Names a new or renamed lateral node may not take: the keys of all nodes of the project
        /// that are not deleted.
        /// </summary>
        public static HashSet<string> GetForbiddenNames(WCUSEREntities context)
        {
            return new HashSet<string>(context.NODE.Where(n => n.OBJ_Deleted == null && n.OBJ_Key != null).Select(n => n.OBJ_Key));
        }
    }
}
