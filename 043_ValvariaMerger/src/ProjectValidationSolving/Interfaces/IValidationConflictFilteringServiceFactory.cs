/*
 * Asynchronously builds a conflict filtering service from the merger configuration and can be
 * cancelled.
 */
using Valvaria.Merger.Configuration;

namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IValidationConflictFilteringServiceFactory
{
    Task<IValidationConflictFilteringService> CreateConflictFilterAsync(MergerConfiguration configuration, CancellationToken cancellationToken);
}
