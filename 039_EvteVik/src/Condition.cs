using System;

namespace EvteVik
{
    /// <summary>
    /// One observation along an inspection, the shared part of pipe, lateral and manhole
    /// conditions. A continuous defect is two observations, start "S01" and finish "F01", which
    /// the inspection pairs through <see cref="match"/>.
    /// </summary>
    public abstract class Condition
    {
        public string ConditionID;
        public string InspectionID;
        public decimal? Distance;
        public string Continuous;
        public decimal? Value_1st_Dimension;
        public decimal? Value_2nd_Dimension;
        public decimal? Value_Percent;
        public bool? Joint;
        public int? Clock_At_From;
        public int? Clock_To;

        /// <summary>
        /// Structural and operation-and-maintenance grades (1 to 5) the code's grade calculation
        /// gives; null when the code is not graded in that group.
        /// </summary>
        public int? STGrade;
        public int? OMGrade;

        public Inspection Inspection;

        /// <summary>
        /// The other end of a continuous defect, set by the inspection's condition checks.
        /// </summary>
        public Condition match;

        public abstract string Prefix();

        public abstract string Code();

        public virtual void NormalizeCodes()
        {
            Continuous = Continuous?.ToUpper();
        }

        public abstract void CalculateSeparateGrades();

        /// <summary>
        /// Checks shared by every code: a clock end position needs its start position.
        /// </summary>
        public virtual void RunCodeSpecificValidations(ValidationOutput output)
        {
            if (Clock_To != null && Clock_At_From == null)
            {
                output.AddError(Prefix() + "_Conditions", ConditionID, "Clock_To", Clock_To.ToString(), "MISSING_REQUIRED_VALUE", "Clock_At_From is required when Clock_To is present.");
            }
        }

        public abstract void RunAdditionalValidations(ValidationOutput output);

        /// <summary>
        /// Length of a continuous defect that counts as one occurrence when grading, in feet.
        /// </summary>
        public virtual decimal DistancePerContinuousDefectImperial()
        {
            return 5M;
        }

        /// <summary>
        /// Length of a continuous defect that counts as one occurrence when grading, in metres.
        /// </summary>
        public virtual decimal DistancePerContinuousDefectMetric()
        {
            return 1.5M;
        }

        /// <summary>
        /// How many graded occurrences this observation stands for: one for a single defect; for
        /// the start of a continuous defect its length divided by the occurrence length (at least
        /// one); none for the finish, which its start already counts.
        /// </summary>
        public int Occurrences()
        {
            if (Continuous != null && Continuous.StartsWith("F"))
            {
                return 0;
            }
            if (Continuous != null && Continuous.StartsWith("S") && match != null && Distance != null && match.Distance != null)
            {
                var perOccurrence = Inspection != null && Inspection.IsImperial ? DistancePerContinuousDefectImperial() : DistancePerContinuousDefectMetric();
                var length = Math.Abs(match.Distance.Value - Distance.Value);
                return Math.Max(1, (int)Math.Ceiling(length / perOccurrence));
            }
            return 1;
        }
    }
}
