/*
 * Checks how conditions and manhole defects become grade counts, scores, quick ratings and
 * likelihood of failure. Pipe conditions are built with the JSON helpers from
 * InspectionValidationTests, validated into a PACP inspection, and handed to Rating. Manhole
 * ratings get no conditions and read their defects from an MACPInspection instead. In every test,
 * CalculateFields must run before any computed field is read or compared.
 */
using System.Collections.Generic;
using System.Linq;
using EvteVik;
using Xunit;
using static EvteVik.Tests.InspectionValidationTests;

namespace EvteVik.Tests
{
    public class GradingTests
    {
        [Fact]
        public void PipeConditionsAreGradedAndRated()
        {
            var output = new ValidationOutput();
            var conditions = new[]
            {
                Condition("FM", 3M, clock: 2, clockTo: 5),
                Condition("CL", 10M, "S01", clock: 12), Condition("CL", 17.5M, "F01", clock: 12),
                Condition("DAE", 20M, clock: 6, percent: 25M),
                Condition("IG", 30M, clock: 1)
            };
            // Validate returns the inspection whose Conditions feed the Rating. The same output
            // collects errors, and they are asserted empty so the grades come from an accepted
            // record.
            var inspection = Inspection.Validate<PACPInspection, PACPCondition>(GoodPipe(), conditions, output);

            var rating = new Rating(inspection.Conditions);
            rating.CalculateFields();

            Assert.Empty(output.ValidationErrors);
            // CL over 7.5 m counts ceil(7.5 / 1.5) = 5 times at grade 2, FM once at grade 4.
            Assert.Equal(5, rating.STGradeCount2);
            // The quick rating is built as grade, count, grade, count for the two highest grades
            // present: grade 4 with count 1 (FM), then grade 2 with count 5 (CL).
            Assert.Equal("4125", rating.STQuickRating);
            Assert.Equal("5141", rating.OMQuickRating);
            // The score is the count times the grade: 5 × 2 = 10.
            Assert.Equal(10, rating.STGradeScore2);
        }

        [Theory]
        [InlineData(new[] { 0, 0, 0, 0, 0 }, "0000")]
        [InlineData(new[] { 0, 0, 1, 0, 2 }, "5231")]
        [InlineData(new[] { 0, 12, 0, 0, 0 }, "2A00")]
        [InlineData(new[] { 0, 0, 0, 3, 40 }, "5G43")]
        public void QuickRatingEncodesTwoHighestGrades(int[] counts, string expected)
        {
            // Counts are listed from grade 1 to grade 5. For example, [0,0,1,0,2] yields "5231":
            // grade 5 twice, then grade 3 once. All zeros give "0000", and counts of 10 or more
            // appear as letters rather than digits.
            Assert.Equal(expected, Rating.QuickRatingFor(counts.ToList()));
        }

        [Fact]
        public void ManholeRatingFoldsInspectionScoresIntoLikelihoodOfFailure()
        {
            // A cover-frame fit of "R" and a cracked cover each add one defect at grade 4 or 5,
            // which is why the asserted sum is 2 and the quick rating reads one grade 5 and one
            // grade 4.
            var inspection = new MACPInspection { Cover_Frame_Fit = "R", Cover_Condition_Cracked = true };
            // The Inspection property is set in the initializer so that it is in place before
            // CalculateFields reads it.
            var rating = new MACPRating(new List<Condition>()) { Inspection = inspection };

            rating.CalculateFields();

            Assert.Equal(2, rating.STGradeCount4 + rating.STGradeCount5);
            Assert.Equal("5241", rating.MACPQuickRating);
            Assert.Equal(5.2M, rating.LoFMACP);
        }

        [Fact]
        public void ManholeRatingWithoutDefectsUsesDefaultLikelihood()
        {
            var rating = new MACPRating(new List<Condition>()) { Inspection = new MACPInspection() };

            rating.CalculateFields();

            // With nothing to count, the likelihood falls back to 1 and the quick rating matches
            // the all-zero case of the theory above.
            Assert.Equal(1M, rating.LoFMACP);
            Assert.Equal("0000", rating.MACPQuickRating);
        }

        [Fact]
        public void CompareAgainstReportsDifferingCalculatedFields()
        {
            // Only this rating has a bad frame fit, so its grade-5 score differs from the stored
            // one, which has no defects.
            var rating = new MACPRating(new List<Condition>()) { Inspection = new MACPInspection { Cover_Frame_Fit = "R" }, RatingID = "r1" };
            rating.CalculateFields();
            var stored = new MACPRating(new List<Condition>()) { Inspection = new MACPInspection() };
            stored.CalculateFields();
            var output = new ValidationOutput();

            // Differences are reported as errors in the output, under the MACP_Ratings entity,
            // rather than thrown.
            rating.CompareAgainst(stored, output);

            Assert.Contains(output.ValidationErrors, e => e.Entity == "MACP_Ratings" && e.Field == "STGradeScore5" && e.Code == "CALCULATION_ERROR");
        }
    }
}
