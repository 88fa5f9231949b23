using System.Collections.Generic;

namespace EvteVik
{
    /// <summary>
    /// Code lists and formats the field tables check values against. Each list holds the codes
    /// the rules in this project compare with, within the code families of the inspection
    /// standards (PACP, LACP, MACP); "X" or "XX" stands for not known and "Z" or "ZZ" for other.
    /// </summary>
    public static class Constants
    {
        // Formats
        /// <summary>
        /// Start (S) or finish (F) of a continuous defect with its two-digit number, e.g. "S01".
        /// </summary>
        public const string ContinuousDefectRegex = @"^[SFsf]\d{2}$";
        /// <summary>
        /// Video counter hh:mm:ss with optional frames (:ff).
        /// </summary>
        public const string VCRTimeRegex = @"^\d{2}:\d{2}:\d{2}(:\d{2})?$";

        // Shared by pipe, lateral and manhole inspections
        public static readonly List<string> WeatherCodes = new List<string> { "1", "2", "3", "4", "5" };
        public static readonly List<string> PurposeOfSurveyCodes = new List<string> { "A", "B", "C", "D", "E", "F", "G", "H", "I", "X", "Z" };
        public static readonly List<string> SurveyDirectionCodes = new List<string> { "U", "D" };
        public static readonly List<string> LocationCodes = new List<string> { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "Y", "Z" };
        public static readonly List<string> GPSAccuracyCodes = new List<string> { "L", "M", "N" };
        /// <summary>
        /// FM (force main) and PP (pressure pipe) are the pressure uses.
        /// </summary>
        public static readonly List<string> PipeUseCodes = new List<string> { "CB", "DP", "FM", "LG", "LP", "PP", "PR", "SS", "SW", "XX", "ZZ" };
        public static readonly List<string> PipeShapeCodes = new List<string> { "A", "B", "C", "E", "H", "K", "O", "R", "S", "T", "U", "X", "Z" };
        /// <summary>
        /// CI is the completed inspection; the others end an inspection before completion.
        /// </summary>
        public static readonly List<string> PACPLACPInspectionStatusCodes = new List<string> { "BM", "CI", "NA", "NE", "NF", "NI", "NO", "SD", "SL" };

        // Pipe (PACP) and lateral (LACP)
        public static readonly List<string> PACPMaterialCodes = new List<string> { "ABS", "AC", "BR", "CAS", "CMP", "CP", "CSB", "CSU", "CT", "DIP", "FRP", "OB", "PCCP", "PCP", "PE", "PP", "PSC", "PVC", "RCP", "RPM", "SB", "SP", "TTE", "VCP", "WD", "XXX", "ZZZ" };
        public static readonly List<string> LACPMaterialCodes = PACPMaterialCodes;
        public static readonly List<string> PACPPreCleaningCodes = new List<string> { "H", "J", "N", "X", "Z" };
        public static readonly List<string> LACPPreCleaningCodes = PACPPreCleaningCodes;
        public static readonly List<string> PACPFlowControlCodes = new List<string> { "B", "D", "L", "N", "P", "X", "Z" };
        public static readonly List<string> PACPLiningMethodCodes = new List<string> { "CIP", "FF", "FP", "GP", "GRC", "SC", "SEG", "SL", "SP", "SW", "XX", "ZZ" };
        public static readonly List<string> LACPLiningMethodCodes = PACPLiningMethodCodes;
        public static readonly List<string> PACPCoatingMethodCodes = new List<string> { "CM", "EP", "PO", "PU", "XX", "ZZ" };
        /// <summary>
        /// Where a lateral inspection starts: cleanout, mainline or other.
        /// </summary>
        public static readonly List<string> LACPStartManholeCodes = new List<string> { "C", "M", "Z" };
        /// <summary>
        /// Condition codes that only fit pipes under pressure (Pipe_Use FM or PP): tuberculation
        /// and the air and pressure valves.
        /// </summary>
        public static readonly List<string> CodesOnlyForPressurePipes = new List<string> { "TUB", "AV", "PRV" };

        // Manhole (MACP)
        public static readonly List<string> MACPInspectionLevelsCodes = new List<string> { "1", "2" };
        public static readonly List<string> MACPInspectionStatusCodes = PACPLACPInspectionStatusCodes;
        public static readonly List<string> MACPPreCleaningCodes = PACPPreCleaningCodes;
        public static readonly List<string> MACPMHUseCodes = PipeUseCodes;
        public static readonly List<string> MACPAccessCodes = new List<string> { "C", "D", "J", "L", "M", "O", "W", "Z" };
        /// <summary>
        /// Y present, N not present, X not known.
        /// </summary>
        public static readonly List<string> MACPYesNoCodes = new List<string> { "Y", "N", "X" };
        public static readonly List<string> MACPChimneyPresentCodes = MACPYesNoCodes;
        public static readonly List<string> MACPBenchPresentCodes = MACPYesNoCodes;
        public static readonly List<string> MACPEOSCICodes = MACPYesNoCodes;
        /// <summary>
        /// N none; A and S are ring types, which need at least one ring condition.
        /// </summary>
        public static readonly List<string> MACPAdjustmentRingTypeCodes = new List<string> { "A", "N", "S" };
        public static readonly List<string> MACPConeTypeCodes = new List<string> { "C", "E", "F", "N", "Z" };
        public static readonly List<string> MACPChannelTypeCodes = new List<string> { "F", "H", "N", "Z" };
        public static readonly List<string> MACPChannelExposureCodes = new List<string> { "C", "E", "P" };
        /// <summary>
        /// Component of a manhole a condition sits in (A cover … J channel).
        /// </summary>
        public static readonly List<string> MACPComponentCodes = new List<string> { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J" };
        /// <summary>
        /// G good, F fair, P poor, N not applicable.
        /// </summary>
        public static readonly List<string> MACPComponentConditionCodes = new List<string> { "G", "F", "P", "N" };
        /// <summary>
        /// G good fit; R rocking, U undersized and O oversized score ST5 and OM5.
        /// </summary>
        public static readonly List<string> MACPCoverFrameFitCodes = new List<string> { "G", "O", "R", "U", "X" };
        /// <summary>
        /// M metal, P plastic, Z other, N none.
        /// </summary>
        public static readonly List<string> MACPCoverInsertMaterialCodes = new List<string> { "M", "N", "P", "Z" };
        public static readonly List<string> MACPCoverMaterialCodes = new List<string> { "CI", "CO", "CP", "DI", "FRP", "ST", "XX", "ZZ" };
        /// <summary>
        /// C circular, R rectangular, S square, T triangular, Z other.
        /// </summary>
        public static readonly List<string> MACPCoverShapeCodes = new List<string> { "C", "R", "S", "T", "Z" };
        public static readonly List<string> MACPHoleDiaCodes = new List<string> { "S", "M", "L" };
        /// <summary>
        /// Infiltration: IS stain, IW weeper, ID dripper, IR runner, IG gusher, N none.
        /// </summary>
        public static readonly List<string> MACPInflowCodes = new List<string> { "IS", "IW", "ID", "IR", "IG", "N" };
        /// <summary>
        /// Inflow potential from runoff: N none, S small, P probable, I inflow.
        /// </summary>
        public static readonly List<string> MACPRunoffCodes = new List<string> { "N", "S", "P", "I" };
        public static readonly List<string> MACPARFRMaterialCodes = new List<string> { "BR", "CI", "CO", "DI", "PL", "RB", "ST", "XX", "ZZ" };
        public static readonly List<string> MACPChimneyMaterialCodes = new List<string> { "BR", "CB", "CO", "PC", "PL", "XX", "ZZ" };
        public static readonly List<string> MACPCNWACHMaterialCodes = new List<string> { "BR", "CB", "CO", "FRP", "PC", "PL", "RC", "XX", "ZZ" };
        public static readonly List<string> MACPBenchMaterialCodes = MACPCNWACHMaterialCodes;
        public static readonly List<string> MACPStepMaterialCodes = new List<string> { "AL", "CI", "PL", "RB", "ST", "XX", "ZZ" };
        public static readonly List<string> MACPLiningCodes = new List<string> { "CM", "EP", "PO", "PU", "N", "XX", "ZZ" };
        /// <summary>
        /// I pipe into the manhole, O pipe out of it (pipe 1 is the outgoing pipe).
        /// </summary>
        public static readonly List<string> MACPPipeDirectionCodes = new List<string> { "I", "O" };
        /// <summary>
        /// S sound, D defective, N none, X not known.
        /// </summary>
        public static readonly List<string> MACPPipeSealCodes = new List<string> { "S", "D", "N", "X" };
        public static readonly List<string> MACPPipeTypeCodes = new List<string> { "M", "L", "Z" };
    }
}
