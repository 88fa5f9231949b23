/*
 * Exercises PACP inspection validation by feeding JSON records and conditions to
 * Inspection.Validate and searching ValidationOutput for errors by entity, field and code.
 * GoodPipe supplies a complete pipe record. Condition builds one condition with only the keys it
 * is given, so leaving an argument out tests a missing value. Each test starts from a fresh record
 * and changes only what it checks. The two builders are internal static, and GradingTests imports
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteVik;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EvteVik.Tests
{
    public class InspectionValidationTests
    {
        /// <summary>
        /// Every call parses a new object, so tests can remove or overwrite keys freely. Status
        /// "CI" is the one that demands extra fields such as Material, and shape "C" needs only
        /// Height. Total_Length matches the last condition distance used in GoodPipeRecordPasses.
        /// </summary>
        internal static JObject GoodPipe() => JObject.Parse(@"{
            ""InspectionID"": 17, ""Surveyed_By"": ""J. Doe"", ""Certificate_Number"": ""U-123"",
            ""Inspection_Date"": ""2024-05-02"", ""Inspection_Time"": ""09:30"", ""PreCleaning"": ""J"", ""Direction"": ""D"",
            ""Inspection_Status"": ""CI"", ""Street"": ""Main St"", ""City"": ""Springfield"",
            ""Upstream_MH_Number"": ""MH1"", ""Downstream_MH_Number"": ""MH2"", ""Pipe_Use"": ""SS"",
            ""Height"": 300, ""Shape"": ""C"", ""Material"": ""VCP"", ""IsImperial"": 0, ""Total_Length"": 45.5 }");

        /// <summary>
        /// ConditionID and InspectionID are fresh GUIDs on each call. Optional keys are written
        /// only when non-null, so the absent case reaches the validator as a missing key rather
        /// than a null value.
        /// </summary>
        internal static JObject Condition(string code, decimal distance, string continuous = null, int? clock = null, int? clockTo = null, decimal? percent = null)
        {
            var json = new JObject { ["ConditionID"] = Guid.NewGuid().ToString(), ["InspectionID"] = Guid.NewGuid().ToString(), ["Distance"] = distance, ["PACP_Code"] = code };
            if (continuous != null) json["Continuous"] = continuous;
            if (clock != null) json["Clock_At_From"] = clock;
            if (clockTo != null) json["Clock_To"] = clockTo;
            if (percent != null) json["Value_Percent"] = percent;
            return json;
        }

        /// <summary>
        /// The inspection object returned by Validate is dropped, since these tests look only at
        /// the errors.
        /// </summary>
        private static ValidationOutput Validate(JObject inspection, params JObject[] conditions)
        {
            var output = new ValidationOutput();
            Inspection.Validate<PACPInspection, PACPCondition>(inspection, conditions, output);
            return output;
        }

        [Fact]
        public void GoodPipeRecordPasses()
        {
            // The conditions at 0 and at 45.5 sit at the two ends of the record's Total_Length.
            var output = Validate(GoodPipe(), Condition("AMH", 0M), Condition("CL", 12.3M, clock: 12), Condition("AMH", 45.5M));

            Assert.Empty(output.ValidationErrors);
        }

        [Fact]
        public void FaultyPipeRecordReportsEachProblem()
        {
            var record = GoodPipe();
            // Each change is meant to produce its own error, and all of them are checked in one
            // run. Shape "R" needs a Width, which the record lacks, and the CM condition has a
            // start clock but no Clock_To.
            record.Remove("Street");
            record["Weather"] = "9";
            record["Height"] = "tall";
            record["Shape"] = "R";

            var output = Validate(record, Condition("CM", 5M, clock: 3));

            // Errors are flattened to "Entity/Field/Code" strings so that each expectation becomes
            // a single Contains check.
            var found = output.ValidationErrors.Select(e => e.Entity + "/" + e.Field + "/" + e.Code).ToList();
            Assert.Contains("PACP_Inspections/Street/MISSING_REQUIRED_VALUE", found);
            Assert.Contains("PACP_Inspections/Weather/INVALID_VALUE", found);
            Assert.Contains("PACP_Inspections/Height/INVALID_VALUE", found);
            Assert.Contains("PACP_Inspections/Width/MISSING_REQUIRED_VALUE", found);
            Assert.Contains("PACP_Conditions/Clock_To/MISSING_REQUIRED_VALUE", found);
        }

        [Theory]
        [InlineData("Surveyed_By", "\"12345678901234567890123456789012345678901234567890123456789012345\"")]
        [InlineData("Inspection_Date", "\"not a date\"")]
        [InlineData("Pressure_Value", "1.2345")]
        [InlineData("Year_Constructed", "999")]
        [InlineData("Inspection_Technology_Used_CCTV", "2")]
        public void FieldRulesRejectBadValues(string field, string json)
        {
            var record = GoodPipe();
            // JToken.Parse keeps quoted values as JSON strings and unquoted ones as numbers, so
            // each row controls the token type.
            record[field] = JToken.Parse(json);

            var output = Validate(record);

            Assert.Contains(output.ValidationErrors, e => e.Field == field && e.Code == "INVALID_VALUE");
        }

        [Fact]
        public void CompletedStatusNeedsItsExtraFieldsButOtherStatusesDoNot()
        {
            var record = GoodPipe();
            record.Remove("Material");

            Assert.Contains(Validate(record).ValidationErrors, e => e.Field == "Material" && e.Code == "MISSING_REQUIRED_VALUE");

            // The same record, still without Material, is revalidated under another status. This
            // shows the requirement depends on the status alone.
            record["Inspection_Status"] = "SD";
            Assert.DoesNotContain(Validate(record).ValidationErrors, e => e.Field == "Material");
        }

        [Fact]
        public void DependentCoordinatesMustComeTogether()
        {
            var record = GoodPipe();
            // Setting only one coordinate of the pair makes the other one required.
            record["Up_Northing"] = "5200000";

            Assert.Contains(Validate(record).ValidationErrors, e => e.Field == "Up_Easting" && e.Code == "MISSING_REQUIRED_VALUE");
        }

        [Fact]
        public void ImperialCapsWidthOnlyWhenNoOtherWidthError()
        {
            var record = GoodPipe();
            record["IsImperial"] = 1;
            record["Shape"] = "R";
            // Imperial units with a rectangular shape and a width of 1200 must give exactly one
            // Width error, and it must be the imperial one. Assert.Single catches the case where
            // the cap is added on top of another Width error.
            record["Width"] = 1200;

            var errors = Validate(record).ValidationErrors.Where(e => e.Field == "Width").ToList();

            Assert.Single(errors);
            Assert.Contains("imperial", errors[0].Message);
        }

        [Fact]
        public void ContinuousDefectNeedsFinishAndMinimumSpan()
        {
            // A start marker without a matching finish is reported on Continuous.
            var unfinished = Validate(GoodPipe(), Condition("CL", 2M, "S01", clock: 12));
            Assert.Contains(unfinished.ValidationErrors, e => e.Field == "Continuous" && e.Message.Contains("no finish"));

            // The start at 2 and finish at 2.5 span only 0.5, which is too short. GradingTests
            // shows a span of 7.5 (10 to 17.5) passing.
            var tooShort = Validate(GoodPipe(), Condition("CL", 2M, "S01", clock: 12), Condition("CL", 2.5M, "F01", clock: 12));
            Assert.Contains(tooShort.ValidationErrors, e => e.Field == "Continuous" && e.Message.Contains("at least"));
        }

        [Fact]
        public void PressureOnlyCodeIsRejectedOnGravitySewer()
        {
            // Pipe_Use is "SS" in GoodPipe, and the error message names that use.
            var output = Validate(GoodPipe(), Condition("TUB", 3M));

            Assert.Contains(output.ValidationErrors, e => e.Field == "PACP_Code" && e.Message.Contains("Pipe_Use SS"));
        }
    }
}
