using System.Collections.Generic;

namespace EvteVik
{
    /// <summary>
    /// Manhole conditions are graded by the same code rules as pipe conditions.
    /// </summary>
    public static class MACPGradeCalculation
    {
        public static Dictionary<string, PACPGradeCalculation> All
        {
            get { return PACPGradeCalculation.All; }
        }
    }
}
