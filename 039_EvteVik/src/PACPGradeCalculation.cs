using System;
using System.Collections.Generic;

namespace EvteVik
{
    /// <summary>
    /// How a condition code is graded: in the structural (ST) or the operation and maintenance
    /// (OM) group, with a fixed grade or one that grows with the percent of the cross section
    /// affected. Codes without an entry are not graded.
    /// </summary>
    public class PACPGradeCalculation
    {
        private readonly bool m_structural;
        private readonly Func<Condition, int> m_grade;

        private PACPGradeCalculation(bool structural, Func<Condition, int> grade)
        {
            m_structural = structural;
            m_grade = grade;
        }

        public static readonly Dictionary<string, PACPGradeCalculation> All = new Dictionary<string, PACPGradeCalculation>();

        static PACPGradeCalculation()
        {
            Fixed(true, 1, "CC", "JOM", "JSM", "JAM", "SRI");
            Fixed(true, 2, "CL", "CS", "FC", "JOL", "JSL", "JAL", "SRS");
            Fixed(true, 3, "CM", "CH2", "FL", "FS", "SRL");
            Fixed(true, 4, "CH3", "CH4", "FM", "FH2", "B", "H", "SRM");
            Fixed(true, 5, "FH3", "FH4", "X");
            // Deformation: up to 10 % grade 4, more grade 5
            All["D"] = new PACPGradeCalculation(true, c => (c.Value_Percent ?? 0M) <= 10M ? 4 : 5);

            Fixed(false, 1, "IS", "RFB", "RFL", "RFC", "RFJ");
            Fixed(false, 2, "IW", "RTB", "RTL", "RTC", "RTJ");
            Fixed(false, 3, "ID", "RMB", "RML", "RMC", "RMJ");
            Fixed(false, 4, "IR");
            Fixed(false, 5, "IG");
            foreach (var code in new[] { "DAE", "DAGS", "DAR", "DAZ", "DSF", "DSGV", "DSC", "DSZ", "DNF", "DNGV", "DNZ", "RBB", "RBL", "RBC", "RBJ",
                                         "OBB", "OBC", "OBJ", "OBM", "OBR", "OBS", "OBP", "OBN", "OBI", "OBZ" })
            {
                All[code] = new PACPGradeCalculation(false, ByPercentLost);
            }
        }

        /// <summary>
        /// Cross section lost: up to 10 % grade 2, up to 20 % grade 3, up to 30 % grade 4, more
        /// grade 5.
        /// </summary>
        private static int ByPercentLost(Condition condition)
        {
            var percent = condition.Value_Percent ?? 0M;
            if (percent <= 10M) return 2;
            if (percent <= 20M) return 3;
            if (percent <= 30M) return 4;
            return 5;
        }

        private static void Fixed(bool structural, int grade, params string[] codes)
        {
            foreach (var code in codes)
            {
                All[code] = new PACPGradeCalculation(structural, c => grade);
            }
        }

        /// <summary>
        /// Sets the condition's grade in this code's group.
        /// </summary>
        public void CalculateGradesFor(Condition condition)
        {
            if (m_structural)
            {
                condition.STGrade = m_grade(condition);
            }
            else
            {
                condition.OMGrade = m_grade(condition);
            }
        }
    }
}
