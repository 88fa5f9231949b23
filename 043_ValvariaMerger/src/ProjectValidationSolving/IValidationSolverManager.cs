/*
 * Defines how validation results are handed to a solver and how errors and completion are read
 * back. The default implementation solves nothing: it reports success only when every result is
 * Valid, and its error map is always empty.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.ProjectValidationSolving.Handlers;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Merger.Seervices.Interfaces;

namespace Valvaria.Merger.ProjectValidationSolving;

public interface IValidationSolverManager
{
    Task<bool> HandleValidationResultsAsync(IEnumerable<ValidationResultData> validationResults, MergerConfiguration configuration, Logger logger, CancellationToken cancellationToken);

    IReadOnlyDictionary<string, ValidationResultData>? GetValidationErrors();

    /// <summary>
    /// Default interface member that completes at once, so implementations with no background work
    /// need not provide it; it is reachable only through the interface type.
    /// </summary>
    public Task EnsureSolversResolved(CancellationToken token) => Task.CompletedTask;
}

public class DefaultValidationSolverManager : IValidationSolverManager
{
    public Task<bool> HandleValidationResultsAsync(IEnumerable<ValidationResultData> validationResults, MergerConfiguration configuration, Logger logger, CancellationToken cancellationToken)
        => Task.FromResult(!(validationResults?.Any(x => x.Result != ValidationResult.Valid) ?? false));

    public IReadOnlyDictionary<string, ValidationResultData>? GetValidationErrors()
        => new Dictionary<string, ValidationResultData>();
}
