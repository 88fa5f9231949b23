/*
 * Contract that narrows a sequence of validation conflicts to a list, guided by the merger
 * configuration.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IValidationConflictFilteringService
{
    List<ValidationConflict> Filter(MergerConfiguration configuration, IEnumerable<ValidationConflict> validationConflicts);
}
