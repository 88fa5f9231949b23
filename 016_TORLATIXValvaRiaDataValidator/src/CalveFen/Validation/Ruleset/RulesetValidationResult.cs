namespace CalveFen.Validation.Ruleset
{
    /// <summary>
    /// Outcome of one rule for one geometry. Data holds "Rule" and "PipelineGeometry" or
    /// "MeasurementGeometry".
    /// </summary>
    public class RulesetValidationResult : ValidationResult
    {
        public Rule Rule { get; set; }
    }
}
