/*
 * Creates the validation solver handler that callers start solving from.
 */
namespace Valvaria.Merger.ProjectValidationSolving.Interfaces;

public interface IValidationHandlerChainFactory
{
    IValidationSolverHandler Create();
}
