using Valvaria.Merger.ProjectValidationSolving.Models;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Valvaria.Project;

namespace Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;

/// <summary>
/// Provides asset shapes for a given validation conflict solving context.
/// </summary>
public interface IAssetShapeProvider
{
    /// <summary>
    /// Retrieves asset shapes based on the provided conflict and solving context.
    /// </summary>
    /// <param name="items">Collection of conflict items.</param>
    /// <param name="projects">Projects which contains the assets.</param>
    /// <param name="tableName">Table Name</param>
    /// <param name="cancellationToken">Cancellation token to monitor for cancellation requests.</param>
    /// <returns>A task representing the asynchronous operation, containing a list of asset shapes.</returns>
    Task<List<string>> GetAssetShapesAsync(
        IEnumerable<ConflictItem> items, 
        IEnumerable<IValvariaProject> projects, 
        string tableName, 
        CancellationToken cancellationToken
    );
}
