using System.Threading.Tasks;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project;
using System.Collections.Generic;
using System.Threading;

namespace Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;

/// <summary>
/// Service for providing inspection length data.
/// </summary>
public interface IAssetInspectionLengthDataProvider
{
    /// <summary>
    /// Retrieves inspection data relevant to the specified validation conflict and other parameters.
    /// </summary>
    /// <param name="validationConflict">The validation conflict to retrieve data for.</param>
    /// <param name="relevantProjects">List of relevant Valvaria projects to gather inspection data from.</param>
    /// <param name="solvingContext">Provides additional context or state influencing how inspection data is retrieved.</param>
    /// <param name="cancellationToken">A token to monitor for cancellation requests.</param>
    /// <returns>Returns a task that represents the asynchronous operation, containing a list of inspection data related to the specified conflict.</returns>
    Task<List<InspectionData>> GetRelevantInspectionDataAsync(
        ValidationConflict validationConflict,
        IReadOnlyList<IValvariaProject> relevantProjects,
        SolvingContext solvingContext,
        CancellationToken cancellationToken
    );
}
