/*
 * Runs validation solving in the background. HandleValidationResultsAsync stores a SolvingContext,
 * starts the handler chain on a thread-pool task and returns true at once; callers then await
 * EnsureSolversResolved to see completion or failure. GetValidationErrors and GetSolvingStatistics
 * read whatever context the latest call stored. A failure is logged, cancels the linked token
 * source and is rethrown to whoever awaits the task.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Merger.Seervices.Interfaces;

namespace Valvaria.Merger.ProjectValidationSolving;

public class ValidationSolverManager : IValidationSolverManager, IDisposable
{
    private readonly IValidationHandlerChainFactory _validationHandlerChainFactory;
    /// <summary>
    /// Each call to HandleValidationResultsAsync replaces this task and the context.
    /// </summary>
    private Task? _solverTask;
    private SolvingContext _solvingContext;
    private CancellationTokenSource? _cancellationTokenSource;
    private bool _disposed;

    public ValidationSolverManager(
        IValidationHandlerChainFactory validationHandlerChainFactory,
        CancellationToken cancellationToken)
    {
        _validationHandlerChainFactory = validationHandlerChainFactory;
        // Linked so it cancels when the constructor's token cancels; the failure path and Dispose
        // also cancel it.
        _cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
    }

    public CancellationToken CancellationToken { get; set; }

    public IReadOnlyDictionary<string, ValidationResultData>? GetValidationErrors() 
        => _solvingContext?.ValidationErrors?.ToDictionary(x => x.Value.ValidatorType.Name, x => x.Value);

    public Task<bool> HandleValidationResultsAsync(IEnumerable<ValidationResultData> validationResults, MergerConfiguration configuration, Logger logger, CancellationToken cancellationToken)
    {
        _solvingContext = CreateSolvingContext(configuration, validationResults, logger);
        // Passing the token to Task.Run means an already cancelled token yields a cancelled task
        // without running the chain.
        _solverTask = Task.Run(() => ExecuteValidationSolvingAsync(logger, cancellationToken), cancellationToken);
        // Always true; the real outcome is only seen by awaiting EnsureSolversResolved.
        return Task.FromResult(true);
    }

    public async Task EnsureSolversResolved(CancellationToken cancellationToken)
    {
        // The token is checked only before waiting; the await itself does not observe it.
        cancellationToken.ThrowIfCancellationRequested();

        // Rethrows any failure from the solving task, such as the ValidationException below; with
        // no task started it completes immediately.
        await (_solverTask ?? Task.CompletedTask);
    }

    public SolvingStatistics? GetSolvingStatistics()
    {
        return _solvingContext?.Statistics;
    }

    private async Task ExecuteValidationSolvingAsync(Logger logger, CancellationToken cancellationToken)
    {
        try
        {
            // Resolves to the token-only overload, which does the actual work.
            await ExecuteValidationSolvingAsync(cancellationToken);
        }
        catch (Exception ex)
        {
            logger?.Exception(nameof(ExecuteValidationSolvingAsync), ex, "An error occurred during validation solving. Cancelling the operation.");
            _cancellationTokenSource?.Cancel();
            throw;
        }
    }

    private async Task ExecuteValidationSolvingAsync(CancellationToken cancellationToken)
    {
        var validationSolverHandler = _validationHandlerChainFactory.Create();

        await validationSolverHandler.HandleAsync(_solvingContext, cancellationToken);

        // Handlers are expected to mark the context solved; if none does, the whole run fails.
        if (!_solvingContext.IsSolved)
            throw new ValidationException("Validation errors were not resolved");
    }

    private SolvingContext CreateSolvingContext(MergerConfiguration configuration, IEnumerable<ValidationResultData> validationResults, Logger logger)
    {
        return new SolvingContext
        {
            Configuration = configuration,
            Logger = logger,
            ValidationResults = validationResults,
            TargetDbModel = configuration.TargetProject.UserDatabase.Model
        };
    }


    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Makes repeated Dispose calls harmless.
        if (_disposed)
            return;

        if (disposing)
        {
            // Clean up managed resources
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            // Nulling it turns later Cancel calls in the failure path into no-ops.
            _cancellationTokenSource = null;
        }

        _disposed = true;
    }
}
