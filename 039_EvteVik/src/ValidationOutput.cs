/*
 * Gathers validation findings into two lists. AddError records an entity, its id, the field, the
 * offending value, a code and a message, while AddWarning records the same details without a
 * value. Only errors decide IsValid, so a run that has warnings alone still counts as valid.
 */
using System.Collections.Generic;

namespace EvteVik
{
    /// <summary>
    /// Collects the errors of a validation run, and warnings for recommended fields left empty.
    /// </summary>
    public class ValidationOutput
    {
        public List<ValidationError> ValidationErrors { get; } = new List<ValidationError>();
        public List<ValidationError> ValidationWarnings { get; } = new List<ValidationError>();

        public bool IsValid
        {
            get { return ValidationErrors.Count == 0; }
        }

        public void AddError(string entity, string id, string field, string value, string code, string message)
        {
            ValidationErrors.Add(new ValidationError { Entity = entity, Id = id, Field = field, Value = value, Code = code, Message = message });
        }

        public void AddWarning(string entity, string id, string field, string code, string message)
        {
            ValidationWarnings.Add(new ValidationError { Entity = entity, Id = id, Field = field, Code = code, Message = message });
        }
    }
}
