using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler
{
    /// <summary>
    /// Interface to handle validation errors.
    /// </summary>
    internal interface IValidationErrorSolver
    {
        /// <summary>
        /// Attempts to solve the validation issue.
        /// </summary>
        /// <param name="validationResult">The result of the validation.</param>
        /// <returns>
        /// <c>true</c> if recycling the step is necessary.
        /// </returns>
        bool Solve(ValidationResultData validationResult, MergerConfiguration _configuration, Logger logger);
    }
}
