using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.Models.View.CompiledQueries
{
    /// <summary>The node view's queries, compiled once for the user database's context.</summary>
    internal static class NodeCompiledQueries
    {
        /// <summary>The buildings (not deleted) of a node.</summary>
        public static readonly Func<WCUSEREntities, Guid, IQueryable<NODBLDG>> NodeBuildingsCompiledQuery =
            CompiledQuery.Compile<WCUSEREntities, Guid, IQueryable<NODBLDG>>((context, nodeId) =>
                context.NODBLDG.Where(b => b.NOB_Node_FK == nodeId && b.NOB_Deleted == null));
    }
}
