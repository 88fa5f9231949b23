using System;
using System.Linq;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class NODE
    {
        /// <summary>
        /// Key of the node's cover part (the first NODPART of type "COV" that is not deleted), null
        /// when the node has none.
        /// </summary>
        public Guid? V_OBJ_NODPART_COV_REF
        {
            get { return NODPART.Where(p => p.NOP_Type == "COV" && p.NOP_Deleted == null).Select(p => (Guid?)p.NOP_PK).FirstOrDefault(); }
        }
    }
}
