/*
 * Synchronous hook given the merge configuration; held in MergerOptions.PreMergeActions.
 */
using Valvaria.Merger.Configuration;

namespace Valvaria.Merger.ProjectPreMerge;

public interface IPreMergeAction
{
    void PerformAction(MergerConfiguration configuration);
}
