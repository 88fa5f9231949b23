/*
 * Matches validation conflicts tagged with section node or section reference solving types against
 * resolutions the user supplied, and turns those resolutions into merge conflicts on the target
 * configuration only when every conflict has a match. CanSolve decides whether this solver
 * applies. Solve then asks HasMatchingResolveConflict about each conflict, and that method tries
 * each resolution through IsResolutionForConflict. A resolution with more than one solving type
 * takes the aggregate path, which compares items by key, project name and database ID. Any other
 * resolution takes the single path, which compares table, key and selected index.
 * SolvingContext.HandledAggregateConflicts is shared state: it records aggregate resolutions
 * already added, so later Solve calls on the same context skip them.
 */
using System.Linq;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Factory;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using ConflictItem = Valvaria.Merger.ProjectValidationSolving.Models.ConflictItem;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectValidationSolving.Solvers
{
    public class DefaultValidationSolver : IValidationSolver
    {
        /// <summary>
        /// Pairs the merge conflict built by the factory with the resolution it came from. The
        /// second member is a resolution, and HandleResolveConflicts reads its solving-type count
        /// to decide whether to record it as handled.
        /// </summary>
        private record ConflictResolveData(IConflict ResolveConflict, ValidationResolution ValidationConflict);
        public bool CanSolve(IEnumerable<SolvingType> solvingTypes)
        {
            if (solvingTypes is null)
            {
                return false;
            }

            // CanSolve returns true when the requested types overlap this list in at least one
            // entry.
            var supportedTypes = new[]
            {
                SolvingType.SectionNodeInspectionReference,
                SolvingType.SectionNodeKey,
                SolvingType.SectionNodeType,
                SolvingType.SectionReference,
            };

            var types = solvingTypes.ToList();

            // ProjectSystemCoordinate anywhere in the set disqualifies this solver, even alongside
            // supported types. For example, {SectionNodeKey, ProjectSystemCoordinate} returns
            // false here.
            if (types.Contains(SolvingType.ProjectSystemCoordinate))
            {
                return false;
            }

            // An empty set has no intersection, so it returns false.
            return types.Intersect(supportedTypes).Any();
        }

        // if Conflict was resolved  -> create MergeConflict and add to configuration settings
        public ValidationSolverResult Solve(SolvingContext solvingContext, ValidationResultData validationResultData, IEnumerable<ValidationConflict> processConflicts, IEnumerable<ValidationResolution> resolveData)
        {
            ArgumentNullException.ThrowIfNull(validationResultData, nameof(validationResultData));
            ArgumentNullException.ThrowIfNull(processConflicts, nameof(processConflicts));

            var validatorName = validationResultData.ValidatorType.Name;
            // These underlying conflicts are reported in the missing-data result and the success
            // result. The partial-failure result reports only the unmatched ones instead.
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

            // A conflict counts as unsolved when it has no inner Conflict or when no resolution in
            // resolveData matches it.
            var validationConflictsNotSolved = processConflicts
                .Where(vc =>
                    vc?.Conflict == null ||
                    !HasMatchingResolveConflict(solvingContext, vc, resolveData)).Select(vc => vc.Conflict).ToArray();


            // All or nothing: a single unmatched conflict means no merge conflicts are created at
            // all. An empty processConflicts never reaches this branch and goes straight to
            // success.
            if (validationConflictsNotSolved.Any())
            {
                return new ValidationSolverResult(
                    Resolved: false,
                    Message: "Some validation errors remained unresolved.",
                    SolverName: this.GetType().Name,
                    ValidatorName: validatorName,
                    Conflicts: validationConflictsNotSolved ?? []
                );
            }

            // ToList runs the filter and the factory once for each resolution, against
            // HandledAggregateConflicts as it stood before HandleResolveConflicts adds this call's
            // entries.
            var resolveConflicts = GetMergeConflicts(resolveData, solvingContext)
                .ToList();

            HandleResolveConflicts(solvingContext, resolveConflicts);

            return new ValidationSolverResult(
                Resolved: true,
                Message: string.Empty,
                SolverName: this.GetType().Name,
                ValidatorName: validationResultData.ValidatorType.Name,
                Conflicts: processConflictsCore
            );
        }


        /// <summary>
        /// Called once for each resolution by HasMatchingResolveConflict. The conflict's own key is
        /// computed once and passed to whichever matching path is chosen.
        /// </summary>
        public bool IsResolutionForConflict(SolvingContext solvingContext, ValidationResolution validationResolution, ValidationConflict validationConflict)
        {
            ArgumentNullException.ThrowIfNull(solvingContext);
            ArgumentNullException.ThrowIfNull(validationResolution);
            ArgumentNullException.ThrowIfNull(validationConflict);

            var key = validationConflict?.Conflict?.GetConflictKeyValue();
            var databaseModel = solvingContext.Configuration.TargetProject.UserDatabase.Model;

            // More than one solving type selects the aggregate path. This is the same threshold
            // that HandleResolveConflicts and GetMergeConflicts express as ">= 2" and "< 2".
            if (validationResolution.ConflictSolvingTypes.Count() > 1)
            {
                return IsAggregateMatchingResolution(validationConflict, validationResolution, key, databaseModel, solvingContext.Logger);
            }
            else
            {
                return IsMatchingResolution(validationConflict, key, validationResolution, solvingContext.Logger);
            }
        }

        private void HandleResolveConflicts(SolvingContext context, IEnumerable<ConflictResolveData> resolveConflicts)
        {
            foreach (var item in resolveConflicts)
            {
                // Every resolution that passed GetMergeConflicts contributes its merge conflict to
                // the configuration options.
                context.Configuration.Options.MergeConflicts.Add(item.ResolveConflict);

                // Only aggregate resolutions are recorded, so the filter in GetMergeConflicts
                // keeps single-type resolutions every time.
                if (item.ValidationConflict.ConflictSolvingTypes.Count() >= 2)
                {
                    context.HandledAggregateConflicts.Add(item.ValidationConflict);
                }
            }

        }

        private IEnumerable<ConflictResolveData> GetMergeConflicts(IEnumerable<ValidationResolution> resolveData, SolvingContext solvingContext)
        {
            // Single-type resolutions always pass this filter. An aggregate resolution passes only
            // if it is not yet in HandledAggregateConflicts.
            return resolveData
                .Where(r => r.ConflictSolvingTypes.Count() < 2 || !solvingContext.HandledAggregateConflicts.Contains(r))
                .Select(r => new ConflictResolveData(MergeConflictFactory.CreateMergeConflict(r, solvingContext.Configuration), r));
        }


        private bool HasMatchingResolveConflict(SolvingContext solvingContext, ValidationConflict solverProcessConflict, IEnumerable<ValidationResolution> resolveConflicts)
        {
            // The first matching resolution ends the search. The debug log below is written only
            // when none match.
            foreach (var resolution in resolveConflicts)
            {
                var result = IsResolutionForConflict(solvingContext, resolution, solverProcessConflict);
                if (result)
                    return result;
            }

            var conflict = solverProcessConflict?.Conflict;
            var key = conflict.GetConflictKeyValue();
            solvingContext.Logger?.Debug($"{nameof(DefaultValidationSolver)}: IsMatchingResolveConflict returned false for conflict key {key} in table {conflict.TableName}.");
            return false;
        }


        private bool IsAggregateMatchingResolution(ValidationConflict conflict, ValidationResolution resolveConflict, string? key, DatabaseModel databaseModel, Logging.Logger? logger)
        {
            // The aggregate path first requires the resolution and the conflict to share at least
            // one solving type.
            if (!resolveConflict.ConflictSolvingTypes.Intersect(conflict.ConflictSolvingTypes).Any())
            {
                logger?.Debug($"DefaultValidationSolver: No matching validator names found between conflict and resolution.");
                return false;
            }

            var tableName = resolveConflict.Conflict.TableName;
            // The conflict's key must equal one of the per-item keys of the resolution, ignoring
            // case. The table names must also be equal, and that comparison is case-sensitive. For
            // example, key "A1" against item keys ["a1", "b2"] passes this check.
            if (!resolveConflict.Conflict.ConflictItems.Select(ci => ci.GetConflictKeyValue(tableName))
                    .ToList()
                    .Contains(key, StringComparer.InvariantCultureIgnoreCase) || resolveConflict.Conflict.TableName != conflict.Conflict.TableName)
            {
                return false;
            }

            // A null SelectedItemIndex becomes -1, so ElementAtOrDefault yields null, as it does
            // for an out-of-range index. The selected item is only checked for existence here and
            // is not compared afterwards.
            var selectedItem = resolveConflict.Conflict.ConflictItems.ElementAtOrDefault(resolveConflict.SelectedItemIndex ?? -1);
            if (selectedItem is null)
            {
                logger?.Warn($"{nameof(DefaultValidationSolver)}: Selected item index {resolveConflict.SelectedItemIndex} is invalid.");
                return false;
            }

            var items = conflict.Conflict.ConflictItems;
            var resolutionItems = resolveConflict.Conflict.ConflictItems;

            // Succeeds if any conflict item matches any resolution item in key, project name and
            // ID.
            var result = items.Any(ci => resolutionItems.Any(cr => IsMatchingConflictItem(cr, ci, tableName, databaseModel, logger)));
            if (!result)
                logger?.Debug("DefaultValidationSolver: No matching conflict items found between conflict and resolution.");

            return result;
        }

        /// <summary>
        /// Two items match only when their per-table keys and project names are equal ignoring
        /// case, and both resolve a non-null ID from the database model with the two IDs equal.
        /// </summary>
        private bool IsMatchingConflictItem(ConflictItem resolutionItem, ConflictItem conflictItem, string tableName, DatabaseModel databaseModel, Logging.Logger? logger)
        {
            if (resolutionItem == null || conflictItem == null)
            {
                logger?.Warn("DefaultValidationSolver: One or both ConflictItems are null.");
                return false;
            }

            if (string.IsNullOrEmpty(tableName))
            {
                logger?.Warn("DefaultValidationSolver: Table name is null or empty.");
                return false;
            }

            var resolutionKey = resolutionItem.GetConflictKeyValue(tableName);
            var conflictKey = conflictItem.GetConflictKeyValue(tableName);

            if (!string.Equals(resolutionKey, conflictKey, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            var resolutionProjectName = resolutionItem.GetProjectName();
            var conflictProjectName = conflictItem.GetProjectName();

            if (!string.Equals(resolutionProjectName, conflictProjectName, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            var idA = resolutionItem.GetConflictIdValue(databaseModel, tableName);
            var idB = conflictItem.GetConflictIdValue(databaseModel, tableName);

            if (idA == null || idB == null)
            {
                logger?.Debug("DefaultValidationSolver: One or both ConflictItem IDs are null.");
                return false;
            }

            if (idA == idB)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The single path requires equal table names and a whole-conflict key equal to the
        /// conflict's key. Both comparisons are case-sensitive.
        /// </summary>
        private bool IsMatchingResolution(ValidationConflict conflict, string? key, ValidationResolution? resolveConflict, Logging.Logger? logger)
        {
            if (resolveConflict.Conflict?.TableName != conflict.Conflict?.TableName
            || resolveConflict.Conflict?.GetConflictKeyValue() != key)
            {
                return false;
            }

            int selectedIndex = resolveConflict?.SelectedItemIndex ?? -1;

            // The selected index is checked against the conflict's own items, not the
            // resolution's. For example, with 3 items, index 3 or a missing index gives false.
            if (conflict.Conflict.ConflictItems == null || selectedIndex < 0 || selectedIndex >= conflict.Conflict.ConflictItems.Count)
            {
                logger?.Debug($"{nameof(DefaultValidationSolver)}: No matching resolve conflict found for context {conflict.Conflict.TableName} with key {key}, selected item index {selectedIndex} is invalid.");
                return false;
            }

            return conflict.Conflict.ConflictItems.ElementAtOrDefault(selectedIndex) != null;
        }
    }
}
