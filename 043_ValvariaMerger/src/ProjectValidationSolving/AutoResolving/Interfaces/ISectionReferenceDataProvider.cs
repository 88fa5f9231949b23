using Valvaria.Merger.ProjectValidationSolving.Models;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Valvaria.Project;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;

namespace Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;

/// <summary>
/// Provides section reference data based on the validation conflict and solving context.
/// </summary>
public interface ISectionReferenceDataProvider
{
    /// <summary>
    /// Retrieves section reference data based on the provided conflict and solving context.
    /// </summary>
    /// <param name="items">Collection of conflict items.</param>
    /// <param name="projects">Projects which contains the sections.</param>
    /// <param name="cancellationToken">Cancellation token to monitor for cancellation requests.</param>
    /// <returns>A task representing the asynchronous operation, containing an enumerable collection of section reference data.</returns>
    Task<IEnumerable<SectionReferenceData>> GetSectionReferenceDataAsync(
        IEnumerable<ConflictItem> items, 
        IEnumerable<IValvariaProject> projects, 
        CancellationToken cancellationToken
    );
}
