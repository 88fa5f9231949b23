using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization
{
    internal partial class NodeEntrySynchronizer
    {
        /// <summary>
        /// A new entry of the observation's node that the observation then refers to (OBS_Entry_REF):
        /// keyed by the observation's section key (its first value), else numbered after the node's
        /// entries, with the observation's clock position and text, last in sort order. The caller
        /// adds the entry to its context.
        /// </summary>
        public NODENTRY CreateNodeEntryAndUpdateObservation(NODOBS observation)
        {
            NODE node = observation.NODINSP?.NODE;
            if (node == null)
                throw new InvalidOperationException("The observation's inspection and node must be loaded.");
            int count = node.NODENTRY.Count(e => e.NOE_Deleted == null);
            var entry = new NODENTRY
            {
                NOE_PK = Guid.NewGuid(),
                NOE_Node_FK = node.OBJ_PK,
                NOE_Key = string.IsNullOrWhiteSpace(observation.OBS_O1_Value) ? (count + 1).ToString() : observation.OBS_O1_Value,
                NOE_ClockPosition = observation.OBS_ClockPos1,
                NOE_Observation = observation.OBS_Observation,
                NOE_SortOrder = count + 1,
            };
            observation.OBS_Entry_REF = entry.NOE_PK;
            return entry;
        }
    }
}
