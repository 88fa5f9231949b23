using System.Collections.Generic;
using System.Linq;

namespace EvteVik
{
    /// <summary>
    /// A condition code of the inspection standard with the values an observation under it must
    /// carry (clock positions, first dimension, percent) and whether it may be continuous. Pipe,
    /// lateral and manhole conditions share the table.
    /// </summary>
    public class PACPCode
    {
        private PACPCode(string code, bool clock, bool clockTo, bool dimension, bool percent, bool continuous)
        {
            Code = code;
            NeedsClock = clock;
            NeedsClockTo = clockTo;
            NeedsDimension = dimension;
            NeedsPercent = percent;
            MayBeContinuous = continuous;
        }

        public string Code { get; }
        public bool NeedsClock { get; }
        public bool NeedsClockTo { get; }
        public bool NeedsDimension { get; }
        public bool NeedsPercent { get; }
        public bool MayBeContinuous { get; }

        public static readonly Dictionary<string, PACPCode> All = new Dictionary<string, PACPCode>();

        public static readonly List<string> AllKeys;

        static PACPCode()
        {
            // Cracks and fractures: clock position, spans for multiple and spiral ones
            foreach (var code in new[] { "CC", "CL", "CH2", "CH3", "CH4", "FC", "FL", "FH2", "FH3", "FH4" }) Define(code, clock: true);
            foreach (var code in new[] { "CM", "CS", "FM", "FS", "B", "H" }) Define(code, clock: true, clockTo: true);
            // Deformation and collapse: percent of the cross section
            foreach (var code in new[] { "D", "X" }) Define(code, percent: true, continuous: false);
            // Joints: offset, separated, angular (medium/large); one joint, not continuous
            foreach (var code in new[] { "JOM", "JOL", "JSM", "JSL", "JAM", "JAL" }) Define(code, continuous: false);
            // Surface damage
            foreach (var code in new[] { "SRI", "SRS", "SRL", "SRM" }) Define(code, clock: true, clockTo: true);
            // Infiltration
            foreach (var code in new[] { "IS", "IW", "ID", "IR", "IG" }) Define(code, clock: true);
            // Deposits, root balls and obstacles: percent of the cross section lost
            foreach (var code in new[] { "DAE", "DAGS", "DAR", "DAZ", "DSF", "DSGV", "DSC", "DSZ", "DNF", "DNGV", "DNZ", "RBB", "RBL", "RBC", "RBJ",
                                         "OBB", "OBC", "OBJ", "OBM", "OBR", "OBS", "OBP", "OBN", "OBI", "OBZ" }) Define(code, percent: true);
            // Fine, tap and medium roots
            foreach (var code in new[] { "RFB", "RFL", "RFC", "RFJ", "RTB", "RTL", "RTC", "RTJ", "RMB", "RML", "RMC", "RMJ" }) Define(code, clock: true);
            // Vermin (count in the first dimension), grout, pressure-pipe features
            foreach (var code in new[] { "VR", "VC" }) Define(code, dimension: true, continuous: false);
            foreach (var code in new[] { "VZ", "GRT", "GTFJ", "GTPJ", "GTFL", "GTPL", "TUB", "AV", "PRV" }) Define(code, continuous: false);
            // Access points, water level, general observation, survey abandoned, taps
            foreach (var code in new[] { "AMH", "ACB", "ACO", "MGO", "MSA", "TB", "TF", "TS" }) Define(code, continuous: false);
            Define("MWL", percent: true);

            AllKeys = All.Keys.ToList();
        }

        private static void Define(string code, bool clock = false, bool clockTo = false, bool dimension = false, bool percent = false, bool continuous = true)
        {
            All[code] = new PACPCode(code, clock, clockTo, dimension, percent, continuous);
        }

        /// <summary>
        /// Reports each value the code needs that the observation lacks, and a continuous mark on
        /// a code that cannot be continuous.
        /// </summary>
        public void Validate(Condition condition, string entity, ValidationOutput output, string id)
        {
            Need(NeedsClock && condition.Clock_At_From == null, "Clock_At_From", entity, output, id);
            Need(NeedsClockTo && condition.Clock_To == null, "Clock_To", entity, output, id);
            Need(NeedsDimension && condition.Value_1st_Dimension == null, "Value_1st_Dimension", entity, output, id);
            Need(NeedsPercent && condition.Value_Percent == null, "Value_Percent", entity, output, id);
            if (!MayBeContinuous && condition.Continuous != null)
            {
                output.AddError(entity, id, "Continuous", condition.Continuous, "INVALID_VALUE", "Code " + Code + " cannot be continuous.");
            }
        }

        private void Need(bool missing, string field, string entity, ValidationOutput output, string id)
        {
            if (missing)
            {
                output.AddError(entity, id, field, null, "MISSING_REQUIRED_VALUE", field + " is required for code " + Code + ".");
            }
        }
    }
}
