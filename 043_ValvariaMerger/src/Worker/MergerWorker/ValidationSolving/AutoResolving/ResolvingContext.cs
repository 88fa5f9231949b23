/*
 * Holds the state shared by all resolvers for one conflict: the required inputs fixed at creation,
 * and the mutable decision fields that each resolver may read and overwrite. A null ResolutionType
 * means no resolver has decided yet.
 */
using System.Collections.Generic;
using Valvaria.Merger;
using ProjectMergeConflict = Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving
{
    public class ResolvingContext
    {
        public string? TableName { get; set; }

        public required SolvingContext SolvingContext { get; init; }
        public required ValidationConflict ValidationConflict { get; init; }
        public required IReadOnlyList<IValvariaProject> RelevantProjects { get; init; }

        public ProjectMergeConflict.ResolutionType? ResolutionType { get; set; }

        public int? SelectedItemIndex { get; set; }
        public bool IsResolved { get; set; }
        public Logger? Logger {get ;set; }
    }
}
