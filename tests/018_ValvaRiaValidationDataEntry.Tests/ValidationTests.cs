/*
 * Checks the BRAREZA data entry rules for pipe and manhole observations. The rules covered are the
 * minimum length of a continuous defect, pairing a defect start with its end, the range and
 * precision of a distance or depth, checks chosen by catalog edition, and refusing new entries on
 * an incomplete inspection. Inputs are built from the test doubles, and catalogs are either passed
 * in or registered in CatalogHelper.LoadedCatalogs.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using ValvaRia.Validation.DataEntry.BRAREZA;
using ValvaRia.Validation.DataEntry.RuleResolvers;
using Xunit;

namespace ValvaRia.Validation.DataEntry.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// The start is at 2.0 m: an end at 2.5 gives a 0.5 m defect, which passes, while an end at
        /// 2.3 gives 0.3 m, which fails.
        /// </summary>
        [Theory]
        [InlineData(2.5, true)]
        [InlineData(2.3, false)]
        public void ManholeContinuousDefect_MustBeLongerThanTheMinimum(double endDepth, bool valid)
        {
            var start = Observation.Of("DAE", 2.0m, "S1", "1");
            var end = Observation.Of("DAE", (decimal)endDepth, "F1", "9");
            var validation = new BrarezaNodobsValidation("MACP-8M", "m");

            var result = validation.Validate(new Pipe(), new Inspection(), new List<IObservation> { start }, end);

            Assert.Equal(valid, result.IsValid);
        }

        [Fact]
        public void ManholeContinuousDefect_IsPairedByItsOwnNumberOnly()
        {
            var other = Observation.Of("DAE", 2.4m, "S11", "1");
            var start = Observation.Of("DAE", 2.0m, "S1", "1");
            var end = Observation.Of("DAE", 2.5m, "F1", "9");
            var validation = new BrarezaNodobsValidation("MACP-8M", "m");

            // S11 is not taken as the start of F1, so only S1 at 2.0 is paired with F1 at 2.5 and
            // the result is valid.
            Assert.True(validation.Validate(new Pipe(), new Inspection(), new List<IObservation> { other, start }, end).IsValid);
            // An end with an empty continuous code is accepted here.
            Assert.True(validation.Validate(new Pipe(), new Inspection(), new List<IObservation> { start }, Observation.Of("DAE", 2.5m, "")).IsValid);
        }

        /// <summary>
        /// The start is at 10. For PACP-8 in feet, an end at 14 (4 ft) passes and 13 (3 ft) fails;
        /// for LACP-7M, 10.5 m fails; for NORVAR, the same 10.5 m passes.
        /// </summary>
        [Theory]
        [InlineData("PACP-8", "ft", 14, true)]
        [InlineData("PACP-8", "ft", 13, false)]
        [InlineData("LACP-7M", "m", 10.5, false)]
        [InlineData("NORVAR", "m", 10.5, true)]
        public void PipeContinuousDefect_MustBeLongerThanTheMinimum(string template, string unit, double endDistance, bool valid)
        {
            var start = Observation.Of("DAE", 10m, "S2", "1");
            var end = Observation.Of("DAE", 12m, "F2", "9");

            // The end is being moved to a new distance; its stored distance is not used.
            var result = BrarezaDataEntryValidation.ValidateDistanceForContinuousDefectPacpLacp(
                new ValidationResult(), end, (decimal)endDistance, 12m, new List<IObservation> { start, end }, template, unit);

            Assert.Equal(valid, result.IsValid);
        }

        /// <summary>
        /// Null is allowed. The range is 0 to 9999.9 with one decimal place, so -0.1, 10000 and
        /// 12.25 are each rejected.
        /// </summary>
        [Theory]
        [InlineData(null, true)]
        [InlineData(0.0, true)]
        [InlineData(9999.9, true)]
        [InlineData(-0.1, false)]
        [InlineData(10000.0, false)]
        [InlineData(12.25, false)]
        public void DistanceOrDepth_MustFitTheField(double? distance, bool valid)
        {
            var result = BrarezaDataEntryValidation.CheckDistanceOrDepth(new ValidationResult(), (decimal?)distance);

            Assert.Equal(valid, result.IsValid);
        }

        [Fact]
        public void PipeObservation_IsCheckedByTheCatalogEdition()
        {
            var catalogKey = Guid.NewGuid();
            // LoadedCatalogs is shared static state; a fresh key for each test keeps the entries
            // apart, and the inspection reaches the catalog only through INS_Catalog_REF.
            CatalogHelper.LoadedCatalogs[catalogKey] = new CatalogHelper(new Catalog { BaseType = "BRAREZA", CustomType = "PACP-8", Country = "US" });
            var inspection = new Inspection { INS_Catalog_REF = catalogKey, INS_Purpose = "A" };
            var recorded = new List<IObservation> { Observation.Of("AMH", 0m), Observation.Of("MWL", 0m), Observation.Of("DAE", 5m, "S3", "1") };
            var validation = new BrarezaSecobsValidation();

            // Valid: the usage is set, F3 pairs with S3 at 5, and 20 has one decimal place.
            var good = validation.Validate(new Pipe { OBJ_Usage = "SS" }, inspection, recorded, Observation.Of("DAE", 20m, "F3", "9"));
            var faulty = validation.Validate(new Pipe(), inspection, recorded, Observation.Of("DAE", 20.55m, "F4", "9"));

            Assert.True(good.IsValid, string.Join(" ", good.Messages));
            // Three faults are reported in this order: missing usage, an end F4 with no start, and
            // 20.55 with two decimals.
            Assert.Equal(new[]
            {
                "Enter the pipe usage before the observation DAE.",
                "The continuous defect end F4 has no start.",
                "The distance or depth may have one decimal place only."
            }, faulty.Messages);
        }

        /// <summary>
        /// PACP-8 refuses state NA but allows CI with processing state NA; MACP-8 refuses CI with
        /// NA; PACP-7 allows NA.
        /// </summary>
        [Theory]
        [InlineData("PACP-8", "NA", "", false)]
        [InlineData("PACP-8", "CI", "NA", true)]
        [InlineData("MACP-8", "CI", "NA", false)]
        [InlineData("PACP-7", "NA", "", true)]
        public void AddingToAnIncompleteInspection_IsRefused(string customType, string state, string processingState, bool allowed)
        {
            var catalog = new CatalogHelper(new Catalog { BaseType = "BRAREZA", CustomType = customType });
            var inspection = new Inspection { INS_State = state, INS_ProcessingState = processingState };

            Assert.Equal(allowed, new AddObservationRuleResolver(catalog).IsAddObservationAllowed(inspection).IsValid);
            // Adding a node entry must follow the same rule as adding an observation, so one
            // expected value checks both resolvers.
            Assert.Equal(allowed, new AddNodeEntryRuleResolver(catalog).IsAddNodeEntryAllowed(inspection).IsValid);
        }
    }
}
