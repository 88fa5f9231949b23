/*
 * Synchronous hook given the merge configuration; held in MergerOptions.PreValidationActions.
 */
using Valvaria.Merger.Configuration;

namespace Valvaria.Merger.ProjectPreValidate;

public interface IPreValidateAction
{
    void PerformAction(MergerConfiguration configuration);
}
