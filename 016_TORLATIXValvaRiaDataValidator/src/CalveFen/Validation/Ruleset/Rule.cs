using System.Collections.Generic;

namespace CalveFen.Validation.Ruleset
{
    /// <summary>
    /// A geometry rule: all checks must hold for a geometry of its scope.
    /// </summary>
    public class Rule
    {
        public int Id { get; set; }

        public string Description { get; set; }

        public string FailureText { get; set; }

        public bool IsFailureError { get; set; }

        /// <summary>
        /// The checked properties, comma separated.
        /// </summary>
        public string ValidatePropertyName { get; set; }

        /// <summary>
        /// "PipelineGeometry" or "MeasurementGeometry".
        /// </summary>
        public string Scope { get; set; }

        public List<RuleCheck> Checks { get; } = new List<RuleCheck>();
    }
}
