/*
 * Contract for sources that turn validation result data into a list of validation conflicts,
 * asynchronously and with logging.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IValidationConflictProvider
{
    /// <summary>
    /// Each provider declares one solving type, which callers can use to pick a provider.
    /// </summary>
    SolvingType SupportedSolvingType { get; }
    Task<List<ValidationConflict>> GetConflictsAsync(MergerConfiguration configuration, ValidationResultData validationResult, Logger logger, CancellationToken cancellationToken);
}
