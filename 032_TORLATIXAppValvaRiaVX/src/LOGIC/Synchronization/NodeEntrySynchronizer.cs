using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Synchronization
{
    /// <summary>
    /// Keeps a manhole's entries in step with its node-entry observations: the observation's entry
    /// (OBS_Entry_REF) takes the observation's clock position and text, and the section it names
    /// (its first value, a section key) as the entry's section.
    /// </summary>
    internal partial class NodeEntrySynchronizer
    {
        /// <summary>
        /// A new observation without an entry gets a new entry of its node (keyed by the section
        /// key, else numbered after the node's entries); an edited one updates the entry it has.
        /// </summary>
        public static void UpdateNodeEntryAndSection(WCUSEREntities context, NODOBS observation, bool isNewObservation)
        {
            Guid? nodeId = observation.NODINSP?.INS_Node_FK ?? context.NODINSP.Where(i => i.INS_PK == observation.OBS_Inspection_FK).Select(i => (Guid?)i.INS_Node_FK).FirstOrDefault();
            if (nodeId == null)
                return;

            NODENTRY entry = observation.OBS_Entry_REF == null ? null : context.NODENTRY.FirstOrDefault(e => e.NOE_PK == observation.OBS_Entry_REF);
            if (entry == null)
            {
                if (!isNewObservation)
                    return;
                int count = context.NODENTRY.Count(e => e.NOE_Node_FK == nodeId.Value);
                entry = new NODENTRY
                {
                    NOE_PK = Guid.NewGuid(),
                    NOE_Node_FK = nodeId.Value,
                    NOE_Key = string.IsNullOrWhiteSpace(observation.OBS_O1_Value) ? (count + 1).ToString() : observation.OBS_O1_Value,
                };
                context.NODENTRY.AddObject(entry);
                observation.OBS_Entry_REF = entry.NOE_PK;
            }

            entry.NOE_ClockPosition = observation.OBS_ClockPos1;
            entry.NOE_Observation = observation.OBS_Observation;
            if (!string.IsNullOrWhiteSpace(observation.OBS_O1_Value))
            {
                SECTION section = context.SECTION.FirstOrDefault(s => s.OBJ_Deleted == null && s.OBJ_Key == observation.OBS_O1_Value);
                if (section != null)
                {
                    entry.NOE_Section_REF = section.OBJ_PK;
                    entry.NOE_SectionType = section.OBJ_Type;
                }
            }
        }
    }
}
