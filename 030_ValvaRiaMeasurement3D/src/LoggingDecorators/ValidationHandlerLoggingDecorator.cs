/*
 * Wraps an IValidationHandler. The two queries are forwarded first and then logged with their
 * outcome and out values, while ShowValidationResult is logged before it is forwarded.
 */
using System;
using TORLATIX.Core.Logs;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.LoggingDecorators
{
    /// <summary>
    /// Logs every validation request of the wizard with its outcome.
    /// </summary>
    public class ValidationHandlerLoggingDecorator : IValidationHandler
    {
        /// <summary>
        /// Shared by all instances, under the Measurement3D component.
        /// </summary>
        private static readonly Logger _logger = Logger.Get<ValidationHandlerLoggingDecorator>(VXComponent.Measurement3D);
        private readonly IValidationHandler inner;

        public ValidationHandlerLoggingDecorator(IValidationHandler inner)
        {
            this.inner = inner;
        }

        public bool CanValidationBePerformed(out string reason)
        {
            var result = inner.CanValidationBePerformed(out reason);
            // reason is logged whatever the result is; a null reason prints as empty.
            _logger.Debug($"CanValidationBePerformed() -> {result} {reason}");
            return result;
        }

        public bool Validate(Guid sectionPk, Guid inspPk, out bool hasErrors, out bool hasWarnings)
        {
            var result = inner.Validate(sectionPk, inspPk, out hasErrors, out hasWarnings);
            // The returned value and both flags go on one line, so they can be read together for
            // each section and inspection pair.
            _logger.Debug($"Validate({sectionPk}, {inspPk}) -> {result}, errors {hasErrors}, warnings {hasWarnings}");
            return result;
        }

        public void ShowValidationResult(Guid inspPk)
        {
            _logger.Debug($"ShowValidationResult({inspPk})");
            inner.ShowValidationResult(inspPk);
        }
    }
}
