/*
 * Holds the state shared by the chain of solver handlers. The collecting handler fills
 * `ValidationErrors` and `ValidationResultConflicts` from `ValidationResults` and sets `IsSolved`
 * when nothing is left to solve. The aggregating handler reads the target model from
 * `Configuration` and replaces `RequestConflicts` with merged entries. `ValidationResolutions` and
 * `HandledAggregateConflicts` start empty and can be added to but not replaced.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectValidationSolving.Models;

public class SolvingContext
{
    public MergerConfiguration Configuration { get; init; }
    public bool? ContinueWithErrors { get; set; }
    public Dictionary<Type, ValidationResultData> ValidationErrors { get; set; }
    public Dictionary<SolvingType, List<ValidationConflict>> ValidationResultConflicts { get; set; }
    public List<ValidationConflict> RequestConflicts { get; set; }
    public List<ValidationSolverResult> UnresolvedResults { get; set; }
    public List<ValidationResolution> ValidationResolutions { get; } = new();
    public bool IsSolved { get; set; }
    public IEnumerable<ValidationResultData> ValidationResults { get; init; }
    public Logger Logger { get; init; }
    /// <summary>
    /// Compares resolutions by reference, since `ValidationResolution` defines no equality of its
    /// own.
    /// </summary>
    public HashSet<ValidationResolution> HandledAggregateConflicts { get; } = new();
    public DatabaseModel TargetDbModel { get; init; }
    public bool AutoResolveRemainingConflicts { get; set; }
    public SolvingStatistics Statistics { get; set; } = new();
}

public class SolvingStatistics
{
    public int AutoResolvedCount { get; set; }
}
