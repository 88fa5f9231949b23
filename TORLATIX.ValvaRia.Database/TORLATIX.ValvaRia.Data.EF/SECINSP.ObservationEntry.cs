using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// The inspection's state as observations set it, kept in INS_Control beside the abandoned bit:
    /// started (a starting code), completed (a completing code) or abandoned.
    /// </summary>
    public partial class SECINSP
    {
        public const long CompletedControlFlag = 2;

        public const long StartedControlFlag = 4;

        public bool V_INS_Completed => ((INS_Control ?? 0) & CompletedControlFlag) != 0;

        public bool V_INS_Started => ((INS_Control ?? 0) & StartedControlFlag) != 0;

        /// <summary>Kept for the record only (set by whoever loads an older inspection); false for a loaded one.</summary>
        public bool V_INS_Old { get; set; }

        public ObjectType Type => ObjectType.Section;

        public IEnumerable<IObservation> Observations => SECOBS.Cast<IObservation>();

        public object ParentMainObject => SECTION;

        /// <summary>The inspection starts again: neither completed nor abandoned.</summary>
        public void StartNew() => INS_Control = ((INS_Control ?? 0) | StartedControlFlag) & ~(CompletedControlFlag | AbandonedControlFlag);

        public void FinishNew() => INS_Control = ((INS_Control ?? 0) | CompletedControlFlag) & ~AbandonedControlFlag;

        public void AbandonedNew() => INS_Control = ((INS_Control ?? 0) | AbandonedControlFlag) & ~CompletedControlFlag;
    }
}
