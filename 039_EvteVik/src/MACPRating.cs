/*
 * Turns the grade counts of one MACP inspection into rating figures and checks them against a
 * second rating. CalculateFields adds the inspection's structural (ST) and operational (OM) counts
 * onto the counts held by the Rating base. It then weights each grade by its number and derives
 * totals, one-decimal indices and quick ratings through the base QuickRatingFor. Last it derives
 * LoFMACP from the combined quick rating. CompareAgainst reads twenty of those results by
 * reflection from this instance and a target and logs one CALCULATION_ERROR per mismatch. The
 * static Fields list describes the columns of a rating record.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvteVik
{
    public class MACPRating : Rating
    {
        /// <summary>
        /// Column schema for rating records, shared by every instance and filled by the static
        /// constructor at the end of the class.
        /// </summary>
        public static readonly List<ValidationField> Fields;

        // Fields which are calculated below in CalculateFields()
        public decimal? STMHRating, STMHRatingsIndex, 
            OMMHRating, OMMHRatingsIndex, 
            OverallMHRating, OverallMHRatingsIndex;
        /// <summary>
        /// Quick rating over the ST and OM counts summed grade by grade; CalculateFields reads its
        /// first one or two characters to derive LoFMACP.
        /// </summary>
        public string MACPQuickRating;
        /// <summary>
        /// Stays null while Inspection is null, and is 1 when there are no conditions or the
        /// overall rating is zero; the schema entry for it allows null.
        /// </summary>
        public decimal? LoFMACP;

        /// <summary>
        /// Must be assigned before CalculateFields, which changes nothing while this is null.
        /// </summary>
        public MACPInspection Inspection;

        /// <summary>
        /// The conditions go to the Rating base; the MACP figures appear only once Inspection is
        /// set and CalculateFields runs.
        /// </summary>
        public MACPRating(IEnumerable<Condition> conditions) : base(conditions) { }

        /// <summary>
        /// Calculates the MACP based fields from aggregation across MACP (Structural and Overall Inspecitons).
        /// </summary>
        public override void CalculateFields()
        {
            // Value LoFMACP takes when there is nothing to score.
            int LoF_default = 1;

            // If this rating is not details a CM MACP (e.g. no sub-inspections exist)
            // then return since there are no scores or ratings which can be calculated.
            if (Inspection == null) return;



            // If no sub inspections have been prepared before this, prepare them now
            if (!Inspection.ScoresCalculated) Inspection.CalculateInspectionScores();

            // Aggregation everything into the Rating fields based on the MACP sub-inspections
            STGradeCount1 += Inspection.InspectionCountST1;
            // Each count is added onto its current value rather than replacing it, so counts the
            // base already holds are kept and the sub-inspection counts come on top.
            STGradeCount2 += Inspection.InspectionCountST2;
            STGradeCount3 += Inspection.InspectionCountST3;
            STGradeCount4 += Inspection.InspectionCountST4;
            STGradeCount5 += Inspection.InspectionCountST5;

            OMGradeCount1 += Inspection.InspectionCountOM1;
            OMGradeCount2 += Inspection.InspectionCountOM2;
            OMGradeCount3 += Inspection.InspectionCountOM3;
            OMGradeCount4 += Inspection.InspectionCountOM4;
            OMGradeCount5 += Inspection.InspectionCountOM5;

            // ConditionCount grows by all ten sub-inspection counts: ST counts 1,0,2,0,0 and OM
            // counts 0,3,0,0,0 add 6.
            ConditionCount += Inspection.InspectionCountST1 + Inspection.InspectionCountST2 + Inspection.InspectionCountST3 +
                              Inspection.InspectionCountST4 + Inspection.InspectionCountST5 +
                              Inspection.InspectionCountOM1 + Inspection.InspectionCountOM2 + Inspection.InspectionCountOM3 +
                              Inspection.InspectionCountOM4 + Inspection.InspectionCountOM5;

            // Structural Ratings
            STGradeScore1 = STGradeCount1;
            // Each score is the count times its grade: counts 2,0,1,0,1 give scores 2,0,3,0,5.
            STGradeScore2 = (STGradeCount2 * 2);
            STGradeScore3 = (STGradeCount3 * 3);
            STGradeScore4 = (STGradeCount4 * 4);
            STGradeScore5 = (STGradeCount5 * 5);
            // Number of graded ST observations, the divisor of the index; the counts above give 4.
            int STMHRatingsCount = STGradeCount1 + STGradeCount2 + STGradeCount3 + STGradeCount4 + STGradeCount5;
            // Weighted total; the example gives 2+0+3+0+5 = 10.
            STMHRating = STGradeScore1 + STGradeScore2 + STGradeScore3 + STGradeScore4 + STGradeScore5;
            // Counts are passed in grade order 1 to 5; the string format comes from the base
            // QuickRatingFor.
            STQuickRating = QuickRatingFor(new List<int>() { STGradeCount1, STGradeCount2, STGradeCount3, STGradeCount4, STGradeCount5 });
            // Average grade rounded to one decimal with halves going away from zero: 10 / 4 = 2.5,
            // while a total of 5 over 4 gives 1.25, stored as 1.3. A zero count yields 0 instead
            // of dividing by zero.
            STMHRatingsIndex = STMHRatingsCount == 0 ? 0 : Math.Round(STMHRating.Value / STMHRatingsCount, 1, MidpointRounding.AwayFromZero);

            // Operational Ratings
            OMGradeScore1 = OMGradeCount1;
            // The OM figures repeat the ST steps on the operational counts.
            OMGradeScore2 = (OMGradeCount2 * 2);
            OMGradeScore3 = (OMGradeCount3 * 3);
            OMGradeScore4 = (OMGradeCount4 * 4);
            OMGradeScore5 = (OMGradeCount5 * 5);
            int OMMHRatingsCount = OMGradeCount1 + OMGradeCount2 + OMGradeCount3 + OMGradeCount4 + OMGradeCount5;
            OMMHRating = OMGradeScore1 + OMGradeScore2 + OMGradeScore3 + OMGradeScore4 + OMGradeScore5;
            OMQuickRating = QuickRatingFor(new List<int>() { OMGradeCount1, OMGradeCount2, OMGradeCount3, OMGradeCount4, OMGradeCount5 });
            OMMHRatingsIndex = OMMHRatingsCount == 0 ? 0 : Math.Round(OMMHRating.Value / OMMHRatingsCount, 1, MidpointRounding.AwayFromZero);

            // Combined (Overall) Ratings
            OverallMHRating = STMHRating + OMMHRating;

            // Overall MACP QuickRating fields are summed across all grades
            MACPQuickRating = QuickRatingFor(new List<int>() { STGradeCount1 + OMGradeCount1, STGradeCount2 + OMGradeCount2, STGradeCount3 + OMGradeCount3, STGradeCount4 + OMGradeCount4, STGradeCount5 + OMGradeCount5 });
            // The overall index divides the summed totals by the summed counts rather than
            // averaging the two indices. ST 10 over 4 and OM 3 over 3 give 13 / 7 = 1.857…, stored
            // as 1.9, whereas the mean of 2.5 and 1.0 would be 1.75.
            OverallMHRatingsIndex = (STMHRatingsCount + OMMHRatingsCount) == 0 ? 0 : Math.Round(OverallMHRating.Value / (STMHRatingsCount + OMMHRatingsCount), 1, MidpointRounding.AwayFromZero);

            // Every rating field above is already set when this exit is taken; only LoFMACP gets
            // the default. Past it, LoFMACP comes from MACPQuickRating. If its second character is
            // numeric, the first two characters are read as a number and divided by 10, so a
            // leading 10 gives 1.0. Otherwise it is the first character plus one, so a 3 followed
            // by a non-digit gives 4. This needs at least two characters and a leading digit.
            if (ConditionCount == 0 || OverallMHRating == 0)
            {
                LoFMACP = LoF_default;
                return;
            }


            // for MACP only.  Recommended default value = 1;
            if (Char.IsNumber(MACPQuickRating[1]))
            {
                // A "10" quick rating corresponds to a LoF of 1.0
                LoFMACP = decimal.Parse(MACPQuickRating.Substring(0,2)) / decimal.Parse("10");
            } else
            {
                // Other quick rating just add 1
                LoFMACP = decimal.Parse(MACPQuickRating.Substring(0, 1)) + decimal.One;
            }
        }

        /// <summary>
        /// Each listed name is looked up as a field on target's runtime type and read from both
        /// objects, so every name must be a public field reachable on that type.
        /// </summary>
        public void CompareAgainst(MACPRating target, ValidationOutput output)
        {
            // These are the calculated fields that get compared, one error per differing name;
            // RatingID and InspectionID are not among them.
            string[] SkipTests = {
                "STGradeScore1", "STGradeScore2", "STGradeScore3", "STGradeScore4", "STGradeScore5", "STMHRating", "STQuickRating", "STMHRatingsIndex",
                "OMGradeScore1", "OMGradeScore2", "OMGradeScore3", "OMGradeScore4", "OMGradeScore5", "OMMHRating", "OMQuickRating", "OMMHRatingsIndex",
                "OverallMHRating","MACPQuickRating", "OverallMHRatingsIndex", "LoFMACP"
            };

            Type myType = target.GetType();

            // use reflection to iterate over the object and the referenced object
            foreach (string SkipTestID in SkipTests)
            {
                // the values to check against each other
                object objValue = myType.GetField(SkipTestID).GetValue(this);
                object tarValue = myType.GetField(SkipTestID).GetValue(target);

                // In the event both values are null, they are considered a match.
                // Otherwise compare the values of the objects with Equals.
                if ((objValue == null && tarValue != null) || ((objValue != null && !objValue.Equals(tarValue))))
                {
                    // Null against null matches; null against a value, or two unequal values, is
                    // an error. Boxed decimals compare by value, so 2.5 and 2.50 match. The error
                    // records this instance's value as the actual one and target's as the expected
                    // one.
                    output.AddError("MACP_Ratings", RatingID, SkipTestID, (objValue == null) ? null : objValue.ToString(), "CALCULATION_ERROR",
                        "Expected calculated value to be '" + tarValue + "'.");
                }
            }
        }

        /// <summary>
        /// Shows counts and scores for grades 1 to 5 separated by dashes, plus the three quick
        /// ratings; totals, indices and LoFMACP are left out.
        /// </summary>
        public override string ToString()
        {
            return ("STCounts: " + STGradeCount1 + "-" + STGradeCount2 + "-" + STGradeCount3 + "-" + STGradeCount4 + "-" + STGradeCount5 + ", " +
                    "STScores: " + STGradeScore1 + "-" + STGradeScore2 + "-" + STGradeScore3 + "-" + STGradeScore4 + "-" + STGradeScore5 + ", " +
                    "STQuick: " + STQuickRating + ", " + 
                    "OMCounts: " + OMGradeCount1 + "-" + OMGradeCount2 + "-" + OMGradeCount3 + "-" + OMGradeCount4 + "-" + OMGradeCount5 + ", " +
                    "OMScores: " + OMGradeScore1 + "-" + OMGradeScore2 + "-" + OMGradeScore3 + "-" + OMGradeScore4 + "-" + OMGradeScore5 + ", " +
                    "OMQuick: " + OMQuickRating + ", " +
                    "OverallQuick: " + MACPQuickRating);
        }


        /// <summary>
        /// Runs once before the type is first used, and Fields is assigned only after every entry
        /// has been added.
        /// </summary>
        static MACPRating()
        {
            var fields = new List<ValidationField>();

            //               Id     Alias      FR          Type             Required        Size
            fields.Add(new ValidationField("RatingID", ""    , "PointageID",    FieldType.Guid  , Required.Always));
            fields.Add(new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Guid, Required.Always));
                       
            // Following fields are calculated.
            fields.Add(new ValidationField("STGradeScore1", "STGradeScore1", "PointageSTNiveau1", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("STGradeScore2", "STGradeScore2", "PointageSTNiveau2", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("STGradeScore3", "STGradeScore3", "PointageSTNiveau3", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("STGradeScore4", "STGradeScore4", "PointageSTNiveau4", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("STGradeScore5", "STGradeScore5", "PointageSTNiveau5", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("OMGradeScore1", "OMGradeScore1", "PointageOENiveau1", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("OMGradeScore2", "OMGradeScore2", "PointageOENiveau2", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("OMGradeScore3", "OMGradeScore3", "PointageOENiveau3", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("OMGradeScore4", "OMGradeScore4", "PointageOENiveau4", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("OMGradeScore5", "OMGradeScore5", "PointageOENiveau5", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            // The calculated entries pass their arguments after Size positionally and differ only
            // in the last one: 0 for scores and totals, 1 for the indices, LoFMACP and Risk.
            fields.Add(new ValidationField("STMHRating", "STMHRating", "PointageSTRegard", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("OMMHRating", "OMMHRating", "PointageOERegard", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("OverallMHRating", "OverallMHRating", "PointageGlobalRegard", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 0));
            fields.Add(new ValidationField("STQuickRating", "STQuickRating", "PointageSTRapide", FieldType.String, Required.Always, 4));
            fields.Add(new ValidationField("OMQuickRating", "OMQuickRating", "PointageOERapide", FieldType.String, Required.Always, 4, 0));
            fields.Add(new ValidationField("MACPQuickRating", "MACPQuickRating", "PointageRapideMACP", FieldType.String, Required.Always, 4, 0));
            fields.Add(new ValidationField("STMHRatingsIndex", "STMHRatingsIndex", "IndiceEtatRegardST", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 1));
            fields.Add(new ValidationField("OMMHRatingsIndex", "OMMHRatingsIndex", "IndiceEtatRegardOE", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 1));
            fields.Add(new ValidationField("OverallMHRatingsIndex", "OverallMHRatingsIndex", "IndiceEtatRegardGlobal", FieldType.Decimal, Required.Always, null, 0, null, null, null, null, null, 1));
            // LoFMACP and Risk are the only entries with Required.AllowNull. LoFMACP stays null
            // when no inspection is attached, and CalculateFields never sets Risk.
            fields.Add(new ValidationField("LoFMACP", "", "PDMACP", FieldType.Decimal, Required.AllowNull, null, 0, null, null, null, null, null, 1));

            fields.Add(new ValidationField("Risk", "", "Risque", FieldType.Decimal, Required.AllowNull, null, 0, null, null, null, null, null, 1));

            Fields = fields;
        }
    }
}
