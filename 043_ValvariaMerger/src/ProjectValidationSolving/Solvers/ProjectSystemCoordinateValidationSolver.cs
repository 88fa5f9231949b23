/*
 * Handles conflicts whose only solving type is ProjectSystemCoordinate, and accepts exactly one
 * resolution for them. Solve checks, in order, that resolve data is present, that there is exactly
 * one resolution, and that its selected item exists. It then checks the resolution against the
 * first process conflict through IsResolutionForConflict. Only after all of that does it ask
 * MergeConflictFactory for a merge conflict and add it to the configuration options. Every failure
 * returns an unresolved result carrying all process conflicts.
 */
using Valvaria.Merger.ProjectValidationSolving.Factory;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Solvers
{
    public class ProjectSystemCoordinateValidationSolver : IValidationSolver
    {
        public SolvingType SupportedSolvingType => SolvingType.ProjectSystemCoordinate;

        public bool CanSolve(IEnumerable<SolvingType> solvingTypes)
        {
            if (solvingTypes == null)
                return false;

            var supported = solvingTypes.ToArray();
            // Requires exactly one requested type. A mixed set such as {ProjectSystemCoordinate,
            // SectionNodeKey} is rejected.
            return supported.Length == 1 && supported[0] == SolvingType.ProjectSystemCoordinate;
        }

        public bool IsResolutionForConflict(SolvingContext solvingContext, ValidationResolution resolution, ValidationConflict validationConflict)
        {
            if (validationConflict?.Conflict == null || resolution?.Conflict == null)
                return false;

            // Solving types are compared only when both sides carry exactly one type each. In
            // every other case this check is skipped.
            var resolutionSolvingTypes = resolution?.ConflictSolvingTypes?.ToArray();
            var validationSolvingTypes = validationConflict?.ConflictSolvingTypes?.ToArray();

            if (resolutionSolvingTypes != null && validationSolvingTypes != null
                && resolutionSolvingTypes.Length == 1 && validationSolvingTypes.Length == 1
                && resolutionSolvingTypes.Single() != validationSolvingTypes.Single())
                return false;

            var conflict = validationConflict.Conflict;

            // A conflict without a table name accepts a resolution for any table. Otherwise the
            // table names must be equal, ignoring case.
            if (conflict.TableName == null || conflict.TableName.Equals(resolution?.Conflict?.TableName, StringComparison.InvariantCultureIgnoreCase))
            {
                if (resolution.SelectedItemIndex.HasValue)
                {
                    // The index is compared with the conflict's item count. For example, with 2
                    // items, index 1 gives true and index 2 gives false.
                    return conflict.ConflictItems.Count > resolution.SelectedItemIndex.Value;
                }
            }

            return false;
        }
        public ValidationSolverResult Solve(SolvingContext solvingContext, ValidationResultData validationResultData, IEnumerable<ValidationConflict> processConflicts, IEnumerable<ValidationResolution> resolveData)
        {
            ArgumentNullException.ThrowIfNull(validationResultData, nameof(validationResultData));

            var validatorName = validationResultData.ValidatorType.Name;
            // Only the first process conflict is checked against the resolution.
            var validatorConflict = processConflicts?.FirstOrDefault();
            var processConflictsCore = processConflicts.Select(vc => vc.Conflict).ToArray();

            if (resolveData is null)
            {
                return new ValidationSolverResult(
                    Resolved: false,
                    Message: "Missing validation resolve data",
                    SolverName: this.GetType().Name,
                    ValidatorName: validatorName,
                    Conflicts: processConflictsCore
                );
            }

            var resolveConflict = resolveData?.FirstOrDefault();
            var conflictResponse = resolveConflict?.Conflict;
            // The selected item comes from the resolution's own items. A missing or out-of-range
            // index yields null, which is rejected below.
            var selectedConflictItem = resolveConflict?.Conflict?.ConflictItems?.ElementAtOrDefault(resolveConflict.SelectedItemIndex ?? -1);

            // Exactly one resolution is required, so two or more resolutions fail here even when
            // the first one is valid.
            if ((resolveData?.Count() != 1) ||
                conflictResponse == null ||
                selectedConflictItem == null)
            {
                return new ValidationSolverResult(
                Resolved: false,
                Message: "Invalid conflict response, cannot resolve",
                SolverName: this.GetType().Name,
                ValidatorName: validatorName,
                Conflicts: processConflictsCore
                );
            }

            // If there is no first process conflict, the call returns false and the result is
            // unresolved.
            if (!this.IsResolutionForConflict(solvingContext, resolveConflict, validatorConflict))
            {
                return new ValidationSolverResult(
                    Resolved: false,
                    Message: "Validation error remained unresolved.",
                    SolverName: this.GetType().Name,
                    ValidatorName: validatorName,
                    Conflicts: processConflictsCore
                );
            }

            // The factory may return null, and that case is reported below as a processing error.
            var mergeConflict = MergeConflictFactory.CreateMergeConflict(resolveConflict, solvingContext.Configuration);

            if (mergeConflict == null)
            {
                return new ValidationSolverResult(
                                Resolved: false,
                                Message: "Error processing conflict",
                                SolverName: this.GetType().Name,
                                ValidatorName: validatorName,
                                Conflicts: processConflictsCore
                            );
            }

            // The merge conflict reaches the configuration only after every check above has
            // passed.
            solvingContext.Configuration.Options.MergeConflicts.Add(mergeConflict);

            return new ValidationSolverResult(
                    Resolved: true,
                    Message: string.Empty,
                    SolverName: this.GetType().Name,
                    ValidatorName: validatorName,
                    Conflicts: processConflictsCore
                );
        }
    }
}
