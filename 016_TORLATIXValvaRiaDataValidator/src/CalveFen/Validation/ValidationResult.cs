using System.Collections.Generic;

namespace CalveFen.Validation
{
    /// <summary>
    /// Outcome of one check. Data carries what the check was about (the rule, the checked object)
    /// under names the service documents.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResultSeverity Severity { get; set; }

        public string Message { get; set; }

        public Dictionary<string, object> Data { get; } = new Dictionary<string, object>();
    }
}
