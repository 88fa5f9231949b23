/*
 * Decides whether the inspected lengths recorded for the items of a SECTION or NODE conflict agree
 * closely enough. It fetches the inspection data for the relevant projects, picks a tolerance from
 * the lengths and compares every pair of lengths against it. When any pair differs by more than
 * the tolerance, the conflict is resolved as AddOnlyKey. When all pairs agree, or the data is
 * missing, the context is left as it was for later resolvers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger;
using ProjectMergeConflict = Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving.Handler
{
    internal class InspectionLengthAutoResolver : IAutoResolver
    {
        private readonly IAssetInspectionLengthDataProvider _inspectionLengthDataProvider;

        public InspectionLengthAutoResolver(IAssetInspectionLengthDataProvider inspectionLengthDataProvider)
        {
            _inspectionLengthDataProvider = inspectionLengthDataProvider;
        }

        public async Task ExecuteAsync(ResolvingContext context, CancellationToken cancellationToken)
        {
            // A false comparison means the lengths disagree, and only then is the conflict marked
            // resolved.
            if (!await CompareItemInspectionsAsync(context, cancellationToken))
            {
                context.ResolutionType = ProjectMergeConflict.ResolutionType.AddOnlyKey;
                context.IsResolved = true;
            }
        }

        private async Task<bool> CompareItemInspectionsAsync(ResolvingContext context, CancellationToken cancellationToken)
        {
            var validationConflict = context.ValidationConflict;

            var conflictLookup = validationConflict?.Conflict?.ConflictItems;
            // These ArgumentExceptions are not handled here; the manager catches them, logs them
            // and returns no result for the conflict.
            if (conflictLookup == null || conflictLookup.Count == 0)
            {
                throw new ArgumentException("No conflict items found in the validation conflict.", nameof(validationConflict));
            }

            var tableName = validationConflict.Conflict?.TableName;
            if (tableName != "SECTION" && tableName != "NODE")
            {
                throw new ArgumentException("InspectionLengthAutoResolver can only be applied to SECTION or NODE tables.", nameof(validationConflict));
            }
            var solvingContext = context.SolvingContext;
            var relevantProjects = context.RelevantProjects;

            var itemInspections = await _inspectionLengthDataProvider.GetRelevantInspectionDataAsync(
                validationConflict!,
                relevantProjects,
                solvingContext,
                cancellationToken);

            // Missing data counts as similar, so the resolver does nothing. A null entry also
            // lands here, because its null-conditional length is null.
            if (itemInspections == null || itemInspections.Count == 0 || itemInspections.Any(i => i?.InspectedLength == null))
            {
                return true;
            }

            if (itemInspections.Any(i => i?.InspectedLength < 0))
            {
                throw new ArgumentOutOfRangeException(nameof(itemInspections), "Inspection length cannot be negative.");
            }

            // The smallest factor among all lengths is used, so the strictest tolerance applies to
            // every pair.
            var varianceFactor = itemInspections.Select(i=>GetVarianceFactor(i.InspectedLength!.Value)).Min();

            return CompareItemInspections(itemInspections, varianceFactor);
        }

        private bool CompareItemInspections(List<InspectionData> itemInspections, double varianceFactor)
        {
            // Builds each unordered pair once: for lengths a, b and c it checks (a,b), (a,c) and
            // (b,c). A single item yields no pairs, and All then returns true.
            return itemInspections.SelectMany(
                (x, i) => itemInspections.Skip(i + 1).Select(y => (x, y))
            ).All(pair => AreInspectionsSimilar(pair.x, pair.y, varianceFactor));
        }

        private bool AreInspectionsSimilar(InspectionData inspection, InspectionData otherInspection, double varianceFactor)
        {
            if (inspection == null || otherInspection == null)
            {
                return false;
            }
            var inspectedLength = inspection.InspectedLength ?? 0;
            var otherInspectedLength = otherInspection.InspectedLength ?? 0;


            return AreLengthsSimilar(inspectedLength, otherInspectedLength, varianceFactor);
        }

        private bool AreLengthsSimilar(double length, double otherLength, double varianceFactor)
        {
            var lengthDifference = Math.Abs(length - otherLength);
            // The allowance is relative to the mean of the two lengths. With a factor of 0.08,
            // lengths 100 and 110 differ by 10 against an allowance of 105 × 0.08 = 8.4, so they
            // are not similar.
            var maxAllowedDifference = ((length + otherLength) / 2) * varianceFactor;
            return lengthDifference <= maxAllowedDifference;
        }

        private double GetVarianceFactor(double length)
        {
            // Negative lengths were rejected earlier, so the last arm is reached only by a length
            // that satisfies none of the comparisons, such as NaN.
            return length switch
            {
                < AutoResolvingConst.PIPE_SMALL_LENGTH_LIMIT => AutoResolvingConst.PIPE_SMALL_LENGTH_VARIANCE, // 30 % max deviation
                <= AutoResolvingConst.PIPE_MEDIUM_LENGTH_LIMIT => AutoResolvingConst.PIPE_MEDIUM_LENGTH_VARIANCE, // 12 % max deviation
                > AutoResolvingConst.PIPE_MEDIUM_LENGTH_LIMIT => AutoResolvingConst.PIPE_LARGE_LENGTH_VARIANCE, // 8 % max deviation
                _ => throw new ArgumentOutOfRangeException(nameof(length), "Length must be a non-negative value.")
            };
        }
    }
}
