using System;

namespace ValvaRia.Measurement3D.Interfaces
{
    public interface IValidationHandler
    {
        /// <summary>
        /// Say if validation can be done in this state of the application.
        /// </summary>
        /// <param name="reason">If validation cant be done, will give info about why it cant be done.</param>
        /// <returns>Has validation</returns>
        bool CanValidationBePerformed(out string reason);
        /// <summary>
        /// Check if inspection is valid for given conditions
        /// </summary>
        /// <param name="sectionPk">Section primary key</param>
        /// <param name="inspPk">Inspection primary key</param>
        /// <param name="hasErrors">Does inspection has errors</param>
        /// <param name="hasWarnings">Does inspection has warnings</param>
        /// <returns>True if inspection is valid</returns>
        bool Validate(Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings);
        /// <summary>
        /// Show result of inspection validation
        /// </summary>
        /// <param name="inspPk">Primary key of inspection</param>
        void ShowValidationResult(Guid inspPk);
    }
}
