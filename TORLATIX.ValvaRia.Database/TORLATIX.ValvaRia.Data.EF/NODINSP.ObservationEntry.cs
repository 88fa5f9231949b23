/*
 * Derives the abandoned and completed states from bits of INS_Control using SECINSP's flag
 * constants. Exposes the node inspection's NODOBS children and NODE parent through the Type,
 * Observations and ParentMainObject members.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>The manhole inspection's completed and abandoned state (bits of INS_Control, as for sections).</summary>
    public partial class NODINSP
    {
        public bool V_INS_Abandoned
        {
            get => ((INS_Control ?? 0) & SECINSP.AbandonedControlFlag) != 0;
            // Both getters read a null INS_Control as 0. Either setter stores a non-null value, so
            // clearing a flag on a null column writes 0.
            set => INS_Control = value ? (INS_Control ?? 0) | SECINSP.AbandonedControlFlag : (INS_Control ?? 0) & ~SECINSP.AbandonedControlFlag;
        }

        public bool V_INS_Completed
        {
            get => ((INS_Control ?? 0) & SECINSP.CompletedControlFlag) != 0;
            set => INS_Control = value ? (INS_Control ?? 0) | SECINSP.CompletedControlFlag : (INS_Control ?? 0) & ~SECINSP.CompletedControlFlag;
        }

        public bool V_INS_Old { get; set; }

        public ObjectType Type => ObjectType.Node;

        public IEnumerable<IObservation> Observations => NODOBS.Cast<IObservation>();

        public object ParentMainObject => NODE;
    }
}
