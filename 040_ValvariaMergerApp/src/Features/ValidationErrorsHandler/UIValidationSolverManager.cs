/*
 * Walks the validation results: valid ones are skipped and warnings are logged, while each error
 * is logged and then passed to the solver registered for its validator type. Errors that stay
 * unsolved are stored by key in _errors, which each call to HandleValidationResultsAsync clears
 * first. GetValidationErrors therefore shows only the last run, so it must be read after that
 * call.
 */
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.ProjectValidationSolving;
using Valvaria.Merger.ProjectValidators;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler
{
    /// <summary>
    /// Hands each failed validation to the dialog solver of its validator. The merge goes on only
    /// when every error was solved; warnings are logged and let through.
    /// </summary>
    internal class UIValidationSolverManager : IValidationSolverManager
    {
        /// <summary>
        /// Only ProjectTemplateValidator has a solver, so an error from any other validator stays
        /// unsolved.
        /// </summary>
        private readonly Dictionary<Type, IValidationErrorSolver> _solvers = new()
        {
            { typeof(ProjectTemplateValidator), new CatalogAndTemplateErrorSolver.CatalogAndTemplateErrorSolver() }
        };

        private readonly Dictionary<string, ValidationResultData> _errors = new();

        public Task<bool> HandleValidationResultsAsync(IEnumerable<ValidationResultData> validationResults, MergerConfiguration configuration, Logger logger, CancellationToken cancellationToken)
        {
            _errors.Clear();
            foreach (var result in validationResults ?? Enumerable.Empty<ValidationResultData>())
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (result.Result == ValidationResult.Valid)
                    continue;
                if (result.Result == ValidationResult.Warning)
                {
                    logger.Warn("{0}: {1}", result.ValidatorType?.Name, result.Message);
                    continue;
                }

                logger.Error("{0}: {1}", result.ValidatorType?.Name, result.Message);
                // Short-circuit order matters: Solve runs only for a solvable result with a
                // validator type that has a registered solver.
                bool solved = result.CanBeSolved && result.ValidatorType != null
                    && _solvers.TryGetValue(result.ValidatorType, out var solver)
                    && solver.Solve(result, configuration, logger);
                // The key is the validator name, else the message, else the current count. Two
                // unsolved errors from one validator share a key, so the later one replaces the
                // earlier.
                if (!solved)
                    _errors[result.ValidatorType?.Name ?? result.Message ?? _errors.Count.ToString()] = result;
            }

            // True when nothing is left unsolved; empty or null input gives true.
            return Task.FromResult(_errors.Count == 0);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so the next run clears it.
        /// </summary>
        public IReadOnlyDictionary<string, ValidationResultData> GetValidationErrors() => _errors;
    }
}
