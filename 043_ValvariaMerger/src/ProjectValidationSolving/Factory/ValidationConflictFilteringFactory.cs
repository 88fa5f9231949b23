/*
 * Creates a ValidationConflictFilteringService from the ids selected for each table. It does so
 * only when the configuration has selective table merge conditions and the data selection service
 * returns at least one table. Otherwise, or when fetching the ids throws, it returns null and logs
 * the reason.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Services;

namespace Valvaria.Merger.ProjectValidationSolving.Factory;

public class ValidationConflictFilteringFactory(IProjectDataSelectionService dataSelectionProvider) : IValidationConflictFilteringServiceFactory
{
    private readonly IProjectDataSelectionService _dataSelectionProvider = dataSelectionProvider;
    private Logger _logger = null!;

    public async Task<IValidationConflictFilteringService?> CreateConflictFilterAsync(MergerConfiguration configuration,
        CancellationToken cancellationToken)
    {
        // The logger field is replaced on each call with one bound to this configuration's log
        // context.
        _logger = Logger.Get<ValidationConflictFilteringFactory>(configuration.LogContext);

        if (configuration.Options.SelectiveDataManagerTableMergeConditions == null ||
            configuration.Options.SelectiveDataManagerTableMergeConditions.Count == 0)
        {
            _logger.Debug("[CreateConflictFilterAsync] No selective data manager table merge conditions found");
            return null;
        }

        try
        {
            var tablesSelectedIds =
                await _dataSelectionProvider.GetTablesSelectedIdsAsync(configuration, cancellationToken);

            // A null or empty result yields null instead of a filter with nothing selected.
            return tablesSelectedIds is {Count: > 0}
                ? new ValidationConflictFilteringService(tablesSelectedIds)
                : null;
        }
        catch (Exception ex)
        {
            // Any exception, including cancellation, is logged as a warning and turned into null.
            _logger.Warn("Failed to create conflict filter", ex);
            return null;
        }
    }
}
