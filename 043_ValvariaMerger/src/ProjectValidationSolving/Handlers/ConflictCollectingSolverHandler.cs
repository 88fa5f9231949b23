/*
 * Picks the error results out of the validation results and stops the run when templates differ.
 * For each remaining failing validator type, it asks the registered conflict provider for
 * conflicts and stores them on the context keyed by solving type. The context is marked solved
 * when there are no errors or no conflicts. `_logger` is set at the start of each call, because
 * `GetValidationErrorsToResolve` logs through it. One filter is created per run and applied to
 * every provider's result.
 */
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.ProjectValidators;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Handlers;

    public class ConflictCollectingSolverHandler : ValidationSolverHandler
    {
        private readonly IReadOnlyDictionary<Type, IValidationConflictProvider> _validationConflictProviders;
        private readonly IValidationConflictFilteringServiceFactory _validationConflictFilteringFactory;
        /// <summary>
        /// Re-created from the configuration's log context on every handle call.
        /// </summary>
        private Logger _logger;

        public ConflictCollectingSolverHandler(ValidationSolverHandler successor, IReadOnlyDictionary<Type, IValidationConflictProvider> validationConflictProviders, IValidationConflictFilteringServiceFactory validationConflictFilteringFactory) :base(successor)
        {
            _validationConflictProviders = validationConflictProviders;
            _validationConflictFilteringFactory = validationConflictFilteringFactory;
        }

        protected override async Task HandleInternalAsync(SolvingContext solvingContext, CancellationToken cancellationToken)
        {
            _logger = Logger.Get<ConflictCollectingSolverHandler>(solvingContext.Configuration.LogContext);
            solvingContext.ValidationErrors = GetValidationErrorsToResolve(solvingContext.ValidationResults);

            if (solvingContext.ValidationErrors == null || solvingContext.ValidationErrors.Count == 0)
            {
                // With no errors, conflict collection is skipped entirely and later handlers see a
                // solved context.
                solvingContext.IsSolved = true;
                return;
            }

            solvingContext.ValidationResultConflicts = await GetSolverConflictsAsync(solvingContext, cancellationToken);

            // Errors whose validators have no provider, or whose conflicts were all filtered out,
            // leave the dictionary empty and also count as solved.
            if (solvingContext.ValidationResultConflicts == null || solvingContext.ValidationResultConflicts.Count() == 0)
            {
                solvingContext.IsSolved = true;
            }
        }

        private Dictionary<Type, ValidationResultData> GetValidationErrorsToResolve(IEnumerable<ValidationResultData> validationResults)
        {
            // Each validator type may appear only once among error results; a second error result
            // for the same type makes `ToDictionary` throw `ArgumentException`.
            var validationErrors =  validationResults?
                .Where(x => x.Result == ValidationResult.Error)
                .ToDictionary(x => x.ValidatorType, x => x);

            if (validationErrors == null || validationErrors.Count == 0)
            {
                return null;
            }

            // A template validator error is not solvable here, so it ends the run with a
            // `ValidationException` carrying that result.
            if (validationErrors.ContainsKey(typeof(ProjectTemplateValidator)))
            {
                var validationError = validationErrors[typeof(ProjectTemplateValidator)];
                _logger.Error($"Merging projects with different catalogs and templates is not supported");
                throw new ValidationException(validationError);

            }

            _logger.Info($"Validation errors found count: {validationErrors.Count} Attempting to resolve");

            return validationErrors;
        }

        private async Task<Dictionary<SolvingType, List<ValidationConflict>>> GetSolverConflictsAsync(SolvingContext solvingCotext, CancellationToken cancellationToken)
        {
            var validationResultConflicts = new Dictionary<SolvingType, List<ValidationConflict>>();

            // The filtering factory is optional; without it, provider results are stored
            // unfiltered.
            var filter = _validationConflictFilteringFactory != null
                ? await _validationConflictFilteringFactory.CreateConflictFilterAsync(solvingCotext.Configuration, cancellationToken)
                : null;

            foreach (var validationResult in solvingCotext.ValidationErrors.Values)
            {
                var validatorType = validationResult.ValidatorType;

                // Validators with no registered provider are skipped, so their errors add no
                // conflicts.
                var conflictProvider = _validationConflictProviders.GetValueOrDefault(validatorType);

                if (conflictProvider != null)
                {
                    var result = await conflictProvider.GetConflictsAsync(solvingCotext.Configuration, validationResult, solvingCotext.Logger, cancellationToken);

                    if (filter != null)
                    {
                        result = filter.Filter(solvingCotext.Configuration, result);
                    }

                    if (result != null && result.Count > 0)
                    {
                        // Results are keyed by the provider's solving type, so if two providers
                        // report the same type, the later one replaces the earlier.
                        validationResultConflicts[conflictProvider.SupportedSolvingType] = result;
                    }
                }
            }

            return validationResultConflicts;
        }
    }
