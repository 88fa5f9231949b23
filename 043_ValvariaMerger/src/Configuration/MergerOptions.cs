/*
 * Settings bag for one merge run. Efficiency starts as Default (value 1, the same as
 * COPY_MISSING), and ValidationSolverManager starts as a DefaultValidationSolverManager. Every
 * list starts empty, and the table condition map starts as an empty two-level dictionary keyed by
 * strings. MergeConflicts has no setter, so callers add to that one list but cannot replace it.
 */
using System.Collections.Generic;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectPreMerge;
using Valvaria.Merger.ProjectPreValidate;
using Valvaria.Merger.ProjectValidationSolving;

namespace Valvaria.Merger.Configuration;

public class MergerOptions
{
    /// <summary>
    /// Null means no timeout value was given.
    /// </summary>
    public int? CommandTimeout { get; set; }

    public MergerEfficiency Efficiency { get; set; } = MergerEfficiency.Default;
    public bool UseAddOnlyMerging { get; set; }

    public bool IgnoreDuplicatesInSingleProject { get; set; }

    public bool SkipDefaultMergeStrategy { get; set; }

    public IList<IValidator> Validators { get; set; } = [];

    public IValidationSolverManager ValidationSolverManager { get; set; } = new DefaultValidationSolverManager();

    public IList<IPreMergeAction> PreMergeActions { get; set; } = [];

    public IList<IPreValidateAction> PreValidationActions { get; set; } = [];

    public IList<IPostMergeAction> PostMergeActions { get; set; } = [];

    public IList<IMergeStrategy> CustomMergeStrategies { get; set; } = [];

    public IDictionary<string, IDictionary<string, MergerQueryBuilder>> SelectiveDataManagerTableMergeConditions { get; set; } =
        new Dictionary<string, IDictionary<string, MergerQueryBuilder>>();

    public IList<IConflict> MergeConflicts { get; } = [];
}
