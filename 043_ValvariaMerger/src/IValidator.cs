/*
 * Validation contract held in MergerOptions.Validators: it declares its table models and
 * asynchronously checks a target project against source projects.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger;

public interface IValidator
{
    IEnumerable<ValidationTableModel> ValidationTableModel { get; }
    Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token);
}
